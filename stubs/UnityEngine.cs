// Plain stand-in of the Unity engine (not rebuilt): only the members this project's scripts and its
// host call, with public fields where Unity has properties. FrameLoop is not Unity's API: it does the
// engine's part of calling Start, Update and the coroutines, frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		public override string ToString() { return name; }
	}

	public class GameObject : Object {
		public RectTransform transform;
		public List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<RectTransform>();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// Awake runs at once, as Unity calls it when a component is added.
		public Component AddComponent(Type type) {
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			if (component is MonoBehaviour behaviour) FrameLoop.behaviours.Add(behaviour);
			FrameLoop.Call(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component component in components) if (component is T found) return found;
			return null;
		}

		public void SendMessage(string methodName, object value) {
			foreach (Component component in components) FrameLoop.Call(component, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public RectTransform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
	}

	public class RectTransform : Transform {
		public enum Axis { Horizontal, Vertical }
		public Vector2 anchoredPosition, sizeDelta;

		public void SetSizeWithCurrentAnchors(Axis axis, float size) {
			if (axis == Axis.Vertical) sizeDelta.y = size; else sizeDelta.x = size;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(string methodName, params object[] args) {
			StartCoroutine((IEnumerator)FrameLoop.Call(this, methodName, args));
		}

		/// The first step runs at once; the next when its WaitForSeconds ends, or on the next frame.
		public void StartCoroutine(IEnumerator routine) { FrameLoop.Step(routine); }
	}

	/// Starts hidden: the host's scene shows what starts shown.
	public class CanvasGroup : Component {
		public float alpha;
		public bool interactable, blocksRaycasts;
	}

	public class Sprite : Object { }

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float time, deltaTime = 1 / 60f;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs {
		/// Kept in memory; the host lists them.
		public static Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out int value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Resources {
		/// A T of that name when Resources/ beside the program holds a file of that name, else null.
		public static T Load<T>(string path) where T : Object, new() {
			if (Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").Length == 0) return null;
			return new T { name = path };
		}
	}

	public static class FrameLoop {
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<KeyValuePair<IEnumerator, float>> routines = new List<KeyValuePair<IEnumerator, float>>();

		internal static object Call(object target, string methodName, params object[] args) {
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method == null ? null : method.Invoke(target, args);
		}

		internal static void Step(IEnumerator routine) {
			if (routine.MoveNext()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add(new KeyValuePair<IEnumerator, float>(routine, Time.time + (wait == null ? 0 : wait.seconds)));
			}
		}

		/// Frames of Time.deltaTime: Start once before a behaviour's first Update, Update on the
		/// enabled ones, then the coroutine steps that were due when the frame began.
		public static void Run(float seconds) {
			for (int frame = 0; frame < seconds / Time.deltaTime; frame ++) {
				Time.time += Time.deltaTime;
				List<KeyValuePair<IEnumerator, float>> due = routines.FindAll(r => r.Value <= Time.time);
				foreach (MonoBehaviour behaviour in behaviours.ToArray()) {
					if (!behaviour.started) { behaviour.started = true; Call(behaviour, "Start"); }
				}
				foreach (MonoBehaviour behaviour in behaviours.ToArray()) {
					if (behaviour.enabled) Call(behaviour, "Update");
				}
				foreach (KeyValuePair<IEnumerator, float> routine in due) {
					routines.Remove(routine);
					Step(routine.Key);
				}
			}
		}

		/// Empties the scene, the clock and PlayerPrefs, so each run starts fresh.
		public static void Clear() {
			behaviours.Clear();
			routines.Clear();
			PlayerPrefs.values.Clear();
			Time.time = 0;
		}
	}
}
