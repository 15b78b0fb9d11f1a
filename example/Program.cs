// Plays the engine's part for the level: stores what the level menu would have stored, builds the
// level, runs its frames on typed input, one command a line, and prints the screen when it changes.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	static shoot level;
	static string lastScreen;

	public static void Main (string[] args)
	{
		PlayerPrefs.SetInt ("mytimer", args.Length > 0 ? int.Parse (args [0]) : 60);
		PlayerPrefs.SetString ("MusicOn", args.Length > 1 ? args [1] : "True");
		Console.WriteLine ("commands: click X Y | esc | aim X Y Z | wait SECONDS");
		level = Level.Load ();
		Engine.Frame (0.1f);
		Show ();
		string line;
		while ((line = Console.ReadLine ()) != null)
		{
			if (!Run (line.Split (' ', StringSplitOptions.RemoveEmptyEntries)))
				Console.WriteLine ("can't read: " + line);
			if (Engine.requestedLevel == 0)
			{
				Console.WriteLine ("the menu (level 0) is not part of this project");
				return;
			}
			if (Engine.requestedLevel == 1)
			{
				level = Level.Load ();
				Engine.Frame (0.1f);
			}
			Show ();
		}
	}
	static bool Run (string[] words)
	{
		float[] n = new float[words.Length];
		for (int i = 1; i < words.Length; i++)
			if (!float.TryParse (words [i], NumberStyles.Float, CultureInfo.InvariantCulture, out n [i]))
				return false;
		switch (words.Length == 0 ? "" : words [0] + " " + (words.Length - 1))
		{
		case "click 2":
			Engine.Click (n [1], n [2]);
			Engine.Frame (0.1f);
			return true;
		case "esc 0":
			Engine.Press (KeyCode.Escape);
			Engine.Frame (0.1f);
			return true;
		case "aim 3":
			level.transform.LookAt (new Vector3 (n [1], n [2], n [3]));
			return true;
		case "wait 1":
			for (int i = 0; i < Math.Round (n [1] * 10); i++)
				Engine.Frame (0.1f);
			return true;
		}
		return false;
	}
	/// <summary>Repaints with a frame of no time, so that the screen shows what the last command did.</summary>
	static void Show ()
	{
		Engine.Frame (0);
		string screen = string.Concat (Engine.draws.Select (d => string.Format (CultureInfo.InvariantCulture, "\n{0} {1} at {2:0} {3:0}, size {4:0} x {5:0}", d.kind, d.what, d.rect.x, d.rect.y, d.rect.width, d.rect.height)))
			+ "\nfield of view " + level.camera.fieldOfView + "; sounds on: " + string.Join (", ", new[] { level.bgMusic, level.timerSound, level.LvlFailSound }.Where (o => o.activeSelf).Select (o => o.name))
			+ string.Concat (GameObject.FindGameObjectsWithTag ("target").Concat (GameObject.FindGameObjectsWithTag ("bonus")).Select (o => "\n" + o.tag + " " + o.name + " at " + o.transform.position));
		if (screen != lastScreen)
			Console.WriteLine ("--- screen ---" + screen);
		lastScreen = screen;
	}
}
