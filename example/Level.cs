// Builds the level in code, as the loaded scene would hold it: the camera with the shoot script and
// every object that it reads, and each wave of deer in front of the camera stand it is shot from.
using System.Linq;
using UnityEngine;

public static class Level
{
	/// <summary>
	/// Returns the camera's shoot behaviour with every field it reads filled in; its Awake and
	/// Start run only in the next Engine.Frame, so callers run a frame after loading.
	/// </summary>
	public static shoot Load ()
	{
		// Clearing first keeps a replay's new objects from sitting beside the old ones, since
		// raycasts, Find and the tag searches all scan the whole scene.
		Engine.Clear ();
		Screen.SetResolution (800, 600, true);
		GameObject cam = new GameObject ("Main Camera");
		cam.transform.position = new Vector3 (0, 3.5f, -10);
		cam.AddComponent<Camera> ().fieldOfView = 40;
		cam.AddComponent<Animation> ();
		cam.AddComponent<AudioSource> ();
		shoot level = cam.AddComponent<shoot> ();
		// The clips and the panel buttons' textures are named after their fields.
		foreach (var field in typeof (shoot).GetFields ().Where (f => f.FieldType == typeof (AudioClip)))
			field.SetValue (level, new AudioClip { name = field.Name });
		// The GUI stub records a texture by its name, so these names are what the screen and the
		// tests show.
		foreach (var field in typeof (shoot).GetFields ().Where (f => f.FieldType == typeof (Texture)))
			field.SetValue (level, new Texture { name = field.Name });
		// Six styles, the sixth named pause, because the GUI stub records a button with empty text
		// by its style's name.
		level.mySkin = new GUISkin { customStyles = Enumerable.Range (0, 6).Select (i => new GUIStyle ()).ToArray () };
		level.mySkin.customStyles [5].name = "pause";
		// Only the first wave starts active; the other waves and the bonus start hidden.
		level.levelobject1 = Wave (1, true, new Vector3 (-4, 1, 10), new Vector3 (0, 1, 15), new Vector3 (5, 1, 12));
		level.levelobject2 = Wave (2, false, new Vector3 (25, 1, -8), new Vector3 (27, 1, -3), new Vector3 (30, 1, 2), new Vector3 (26, 1, 6), new Vector3 (24, 1, 10));
		level.levelobject3 = Wave (3, false, new Vector3 (-12, 1, -6), new Vector3 (-15, 1, -2), new Vector3 (-18, 1, 3), new Vector3 (-14, 1, 7), new Vector3 (-10, 1, 10));
		level.levelobject4 = Wave (4, false, new Vector3 (18, 1, 22), new Vector3 (22, 1, 18), new Vector3 (26, 1, 14), new Vector3 (30, 1, 12), new Vector3 (34, 1, 8));
		level.bonusBullets = Target ("bonusBullets", "bonus", new Vector3 (20, 1, -14), false);
		level.pistol = new GameObject ("pistol");
		level.pistol.AddComponent<Animation> ();
		level.sniperGun = new GameObject ("sniperGun");
		level.sniperGun.AddComponent<Animation> ();
		level.Ragdoll = new GameObject ("Ragdoll");
		// The ragdoll and blood originals stay inactive so no shot can hit them; Instantiate's
		// clones of them start active.
		level.Ragdoll.SetActive (false);
		level.bloodPrefab = new GameObject ("blood");
		level.bloodPrefab.SetActive (false);
		level.bgMusic = Sound ("bgMusic");
		level.LvlFailSound = Sound ("LvlFailSound");
		level.timerSound = Sound ("timerSound");
		level.light1 = new GameObject ("light1").AddComponent<Light> ();
		level.light2 = new GameObject ("light2").AddComponent<Light> ();
		level.light1.color = level.light2.color = new Color (1, 0.6f, 0.4f, 1);
		level.otherSkybox = new Material { name = "otherSkybox" };
		return level;
	}
	static GameObject[] Wave (int number, bool active, params Vector3[] places)
	{
		// Names count from one within each wave, so wave 2's five places give deer2.1 to deer2.5.
		return places.Select ((place, i) => Target ("deer" + number + "." + (i + 1), "target", place, active)).ToArray ();
	}
	static GameObject Target (string name, string tag, Vector3 place, bool active)
	{
		GameObject target = new GameObject (name) { tag = tag };
		target.transform.position = place;
		// A radius of 1, not the stub's default 0.5, is how close a shot's ray has to pass to the
		// target's position.
		target.AddComponent<SphereCollider> ().radius = 1;
		target.SetActive (active);
		return target;
	}
	static GameObject Sound (string name)
	{
		GameObject sound = new GameObject (name);
		sound.AddComponent<AudioSource> ();
		return sound;
	}
}
