// Stands in for the Unity engine: objects, components and the calls on them that shoot.cs, the
// example and the tests make, and no more.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Unlike Unity, which copies the whole object with its components and active state, this
		/// makes a bare active object with only the name, the tag, the position and the rotation.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject (original.name + "(Clone)") { tag = ((GameObject)original).tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
		public static void Destroy (Object obj, float t)
		{
			Engine.Run (DestroyAfter ((GameObject)obj, t));
		}
		static IEnumerator DestroyAfter (GameObject obj, float t)
		{
			yield return new WaitForSeconds (t);
			Engine.scene.Remove (obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		bool active = true;
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.scene.Add (this);
		}
		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return GetComponent<Transform> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public bool activeSelf { get { return active; } }
		internal IEnumerable<MonoBehaviour> behaviours { get { return components.OfType<MonoBehaviour> (); } }

		public void SetActive (bool value)
		{
			active = value;
		}
		/// <summary>
		/// Unity calls Awake as soon as a behaviour is added to an active object; here Awake and
		/// Start wait for the next Engine.Frame.
		/// </summary>
		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}
		public static GameObject Find (string name)
		{
			return Engine.scene.FirstOrDefault (o => o.active && o.name == name);
		}
		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.scene.Where (o => o.active && o.tag == tag).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Camera camera { get { return gameObject.GetComponent<Camera> (); } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource> (); } }

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			foreach (MonoBehaviour behaviour in gameObject.behaviours)
				behaviour.Call (methodName);
		}
	}

	public enum SendMessageOptions { DontRequireReceiver }

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			double toDegrees = 180 / Math.PI;
			rotation = Quaternion.Euler ((float)(-Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z)) * toDegrees), (float)(Math.Atan2 (d.x, d.z) * toDegrees), 0);
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Engine.Run (routine);
			return new Coroutine ();
		}
		public static void print (object message)
		{
			Console.WriteLine (message);
		}
		/// <summary>Calls the behaviour's own method of that name, as the engine's messages do.</summary>
		internal void Call (string methodName)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
			if (method != null)
				method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public sealed class Coroutine { }

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class Animation : Behaviour
	{
		readonly HashSet<string> playing = new HashSet<string> ();
		public bool Play (string animation)
		{
			playing.Add (animation);
			return true;
		}
		public void Stop (string name)
		{
			playing.Remove (name);
		}
		public bool IsPlaying (string name)
		{
			return playing.Contains (name);
		}
	}

	/// <summary>Stands in for the speaker: each sound is written to the console.</summary>
	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip)
		{
			Console.WriteLine ("sound: " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Light : Behaviour
	{
		public Color color;
	}

	public class Collider : Component { }

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class AudioClip : Object { }
	public class AnimationClip : Object { }
	public class Material : Object { }
	public class Texture : Object { }

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class Application
	{
		public static void LoadLevel (int index)
		{
			Engine.requestedLevel = index;
		}
	}

	public static class Resources
	{
		/// <summary>Finds the named art in the Resources folder beside the build.</summary>
		public static Object Load (string path, Type systemTypeInstance)
		{
			return File.Exists (Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture { name = path } : null;
		}
	}

	public static class Debug
	{
		public static void DrawLine (Vector3 start, Vector3 end) { }
	}
}
