// Stands in for the Unity engine's player loop. Engine is the stand-in's own class, not a Unity
// member: the host (the example or a test) builds the scene, gives the input and runs the frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		static readonly List<(IEnumerator routine, float until)> waiting = new List<(IEnumerator, float)> ();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static bool clickUsed;
		/// <summary>What the last frame's GUI drew: "texture", "label" or "button", the texture's name or the text, and where.</summary>
		public static readonly List<(string kind, string what, Rect rect)> draws = new List<(string, string, Rect)> ();
		/// <summary>The level that Application.LoadLevel asked for, till the host loads it.</summary>
		public static int? requestedLevel;

		/// <summary>Empties the scene, as loading another level does.</summary>
		public static void Clear ()
		{
			scene.Clear ();
			waiting.Clear ();
			started.Clear ();
			requestedLevel = null;
		}
		/// <summary>Presses the mouse in the next frame at x, y in GUI coordinates (origin top left).</summary>
		public static void Click (float x, float y)
		{
			Input.mousePosition = new Vector3 (x, Screen.height - y, 0);
			Input.mouseDown = true;
		}
		public static void Press (KeyCode key)
		{
			Input.keyDown = key;
		}
		/// <summary>One frame of the given seconds: Awake and Start of new behaviours, Update, the
		/// coroutines whose wait is over, then OnGUI; the frame's key press and click end with it.</summary>
		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = scene.Where (o => o.activeSelf).SelectMany (o => o.behaviours).ToList ();
			List<MonoBehaviour> fresh = behaviours.Where (started.Add).ToList ();
			fresh.ForEach (b => b.Call ("Awake"));
			fresh.ForEach (b => b.Call ("Start"));
			behaviours.ForEach (b => b.Call ("Update"));
			foreach (var routine in waiting.Where (w => w.until <= Time.time).ToList ())
			{
				waiting.Remove (routine);
				Run (routine.routine);
			}
			draws.Clear ();
			clickUsed = false;
			behaviours.ForEach (b => b.Call ("OnGUI"));
			Input.keyDown = KeyCode.None;
			Input.mouseDown = false;
		}
		/// <summary>Runs a coroutine up to its next yield; a WaitForSeconds counts scaled time.</summary>
		internal static void Run (IEnumerator routine)
		{
			if (routine.MoveNext ())
				waiting.Add ((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
		/// <summary>The first button of the frame that holds the click takes it; the others don't see it.</summary>
		internal static bool Button (string what, Rect rect)
		{
			draws.Add (("button", what, rect));
			if (clickUsed || !Input.mouseDown || !rect.Contains (new Vector3 (Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0)))
				return false;
			return clickUsed = true;
		}
	}
}
