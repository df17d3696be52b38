// A plain stand-in for the Unity engine: only the members that the scripts and the player call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode { P, L }

	public record struct Vector3 (float x, float y, float z);

	public class Transform { public Vector3 localEulerAngles; }

	public class GameObject
	{
		public string tag;
		public bool activeSelf = true;
		public Transform transform = new ();
		readonly List<Component> components = new ();

		public void SetActive (bool value) { activeSelf = value; }
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T AddComponent<T> () where T : Component, new ()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		// Calls the method by name on each component, private ones included.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (var component in components.ToArray ())
				Call (component, methodName, value);
		}

		internal static void Call (object target, string methodName, object value = null)
		{
			var method = target.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// A name that no component has is skipped silently, while Unity's SendMessage by
			// default logs an error when nothing receives it.
			method?.Invoke (target, value == null ? null : new [] { value });
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public string tag => gameObject.tag;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class MonoBehaviour : Component
	{
		internal static readonly List<(float time, MonoBehaviour target, string methodName)> pending = new ();

		public void Invoke (string methodName, float time) { pending.Add ((Time.time + time, this, methodName)); }

		// Run by the host after each step: each due invoke runs once.
		public static void RunDueInvokes ()
		{
			var due = pending.Where (p => p.time <= Time.time).ToList ();
			pending.RemoveAll (due.Contains);
			foreach (var p in due)
				GameObject.Call (p.target, p.methodName);
		}
	}

	public class Collider : Component { }
	public class GUISkin { }
	public class AudioClip { public string name; }

	public class AudioSource : Component
	{
		public void PlayOneShot (AudioClip clip) { Console.WriteLine ("[sound] " + clip.name); }
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> bools = new ();
		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) => bools.GetValueOrDefault (name);
	}

	public class Camera { public static Camera main = new (); public float aspect; }

	public static class Input
	{
		public static readonly HashSet<KeyCode> held = new ();
		public static bool GetKey (KeyCode key) => held.Contains (key);
	}

	/// <summary>
	/// deltaTime is fixed at 0.02, and time moves only when the host adds to it; in Unity both come
	/// from the frame clock.
	/// </summary>
	public static class Time { public static float time, deltaTime = 0.02f; }

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine ("[log] " + message); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new ();
		public static void SetInt (string key, int value) { values [key] = value; }
		public static int GetInt (string key) => values.GetValueOrDefault (key);
	}

	public static class Application
	{
		static readonly string[] levels = Enumerable.Range (0, 21).Select (n => n == 0 ? "Menu" : "" + n).ToArray ();
		public static int loadedLevel;
		public static string loadedLevelName;
		// Set by the host: builds the loaded level's scene.
		public static Action<string> sceneLoader;

		public static void LoadLevel (int index) { LoadLevel (levels [index]); }
		public static void LoadLevel (string name)
		{
			loadedLevel = Array.IndexOf (levels, name);
			loadedLevelName = name;
			MonoBehaviour.pending.Clear ();
			// The scene is built before LoadLevel returns, while Unity switches levels on a later
			// frame.
			sceneLoader (name);
		}
	}
}

namespace UnityEngine.UI
{
	public class Slider : Component { public float value; }
	public class Text : Component { public string text; }
}
