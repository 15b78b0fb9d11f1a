// Stands in for the Unity engine: the immediate-mode GUI, the screen, time, input and the saved
// preferences that shoot.cs, the example and the tests use.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
	}

	/// <summary>Each draw is recorded in Engine.draws; a button with no text is known by its style's name.</summary>
	public static class GUI
	{
		public static GUISkin skin;

		public static void DrawTexture (Rect position, Texture image)
		{
			Engine.draws.Add (("texture", image?.name, position));
		}
		public static void Label (Rect position, string text, GUIStyle style)
		{
			Engine.draws.Add (("label", text, position));
		}
		public static bool Button (Rect position, Texture image, GUIStyle style)
		{
			return Engine.Button (image?.name, position);
		}
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			return Engine.Button (text == "" ? style.name : text, position);
		}
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static int sleepTimeout;

		public static void SetResolution (int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static KeyCode keyDown;
		internal static bool mouseDown;
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown (KeyCode key)
		{
			return key == keyDown;
		}
		public static bool GetMouseButton (int button)
		{
			return button == 0 && mouseDown;
		}
	}

	/// <summary>Kept in memory; Save writes them to a file in the working folder, read back when the program starts.</summary>
	public static class PlayerPrefs
	{
		const string file = "playerprefs.txt";
		static readonly Dictionary<string, string> values = File.Exists (file) ? File.ReadAllLines (file).Select (line => line.Split ('\t')).ToDictionary (pair => pair [0], pair => pair [1]) : new Dictionary<string, string> ();

		public static int GetInt (string key)
		{
			int value;
			return int.TryParse (GetString (key), out value) ? value : 0;
		}
		public static void SetInt (string key, int value)
		{
			values [key] = value.ToString ();
		}
		public static string GetString (string key)
		{
			string value;
			return values.TryGetValue (key, out value) ? value : "";
		}
		public static void SetString (string key, string value)
		{
			values [key] = value;
		}
		public static void DeleteAll ()
		{
			values.Clear ();
		}
		public static void Save ()
		{
			File.WriteAllLines (file, values.Select (pair => pair.Key + "\t" + pair.Value));
		}
	}
}
