// The host: does Unity's part for the scripts in src/. It builds the scene, runs the frames that call
// Start, then takes one tap a line from standard input, `OBJECT METHOD [ARG ...]` or
// `PlayerPrefs SetInt KEY N`, runs 2 simulated seconds and prints each public field and saved var
// that changed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {

	static List<KeyValuePair<string, GameObject>> objects = new List<KeyValuePair<string, GameObject>>();

	public static void Main() {
		Build();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Dictionary<string, string> before = Snapshot();
			try {
				Tap(line);
			} catch (Exception e) {
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
			foreach (KeyValuePair<string, string> value in Snapshot()) {
				before.TryGetValue(value.Key, out string old);
				if (old != value.Value) Console.WriteLine(value.Key + " " + (old ?? "none") + " -> " + value.Value);
			}
		}
	}

	/// <summary>
	/// A root object per controller, named after its class, and the lock screen's CodeDots; every
	/// empty public field of a Component type gets a child object named after the field.
	/// </summary>
	public static void Build() {
		FrameLoop.Clear();
		objects.Clear();
		foreach (Type type in typeof(Program).Assembly.GetTypes()) {
			if (type.GetField("me") != null) Add(type.Name, type);
		}
		Add("PassCodeDots", typeof(CodeDots));
		LawPadControl.me.LawButtons = new[] { 1, 2, 3 }.Select(n => (LawListButton)Add("LawPadControl/LawButton" + n, typeof(LawListButton))).ToArray();
		// What the scene starts with: the lock screen and the apps' pass code panels shown, the pad
		// and the album lock below the screen, the message area at full height.
		foreach (CanvasGroup shown in new[] { GraphicController.me.PassCodeCV, FacebookAppControl.me.PassCodeCV, TwitterAppControl.me.PassCodeCV }) {
			shown.alpha = 1;
			shown.interactable = true;
			shown.blocksRaycasts = true;
		}
		KeyPadControl.me.transform.localPosition = new Vector3(0, -122, 0);
		KeyPadControl.me.LockBack.transform.localPosition = new Vector3(0, 324.5f, 0);
		KeyPadControl.me.MessageDetailRect.sizeDelta = new Vector2(0, 241);
		FrameLoop.Run(Time.deltaTime);
	}

	static Component Add(string path, Type type) {
		GameObject gameObject = new GameObject(path.Split('/').Last());
		objects.Add(new KeyValuePair<string, GameObject>(path, gameObject));
		Component component = type == typeof(RectTransform) ? gameObject.transform : gameObject.AddComponent(type);
		foreach (FieldInfo field in type.GetFields()) {
			if (field.GetValue(component) != null) continue;
			if (typeof(Component).IsAssignableFrom(field.FieldType)) field.SetValue(component, Add(path + "/" + field.Name, field.FieldType));
			if (field.FieldType == typeof(Sprite) && component is MonoBehaviour) field.SetValue(component, new Sprite { name = field.Name });
		}
		return component;
	}

	/// <summary>
	/// Calls a public method of a component of the object of that name, as a button would, or sets a
	/// saved-game var; then runs 2 simulated seconds of frames.
	/// </summary>
	public static void Tap(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words[0] == "PlayerPrefs") {
			PlayerPrefs.SetInt(words[2], int.Parse(words[3]));
		} else {
			Call(words);
		}
		FrameLoop.Run(2);
	}

	public static GameObject Find(string name) {
		return objects.FirstOrDefault(o => o.Key == name || o.Value.name == name).Value;
	}

	static void Call(string[] words) {
		GameObject target = Find(words[0]);
		foreach (Component component in target == null ? new List<Component>() : target.components) {
			MethodInfo method = component.GetType().GetMethod(words[1]);
			if (method == null || method.GetParameters().Length != words.Length - 2) continue;
			object[] args = method.GetParameters().Select((p, i) => Convert.ChangeType(words[i + 2], p.ParameterType)).ToArray();
			if (method.Invoke(component, args) is IEnumerator routine) ((MonoBehaviour)component).StartCoroutine(routine);
			return;
		}
		throw new ArgumentException("no " + words[0] + " with " + words[1] + " taking " + (words.Length - 2) + " values");
	}

	static Dictionary<string, string> Snapshot() {
		Dictionary<string, string> values = new Dictionary<string, string>();
		foreach (KeyValuePair<string, GameObject> named in objects) {
			foreach (Component component in named.Value.components) {
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					values[named.Key + ": " + component.GetType().Name + "." + field.Name] = Show(field.GetValue(component));
				}
			}
		}
		foreach (KeyValuePair<string, int> pref in PlayerPrefs.values) values["PlayerPrefs: " + pref.Key] = pref.Value.ToString();
		return values;
	}

	static string Show(object value) {
		if (value == null) return "null";
		if (value is string) return "\"" + value + "\"";
		if (value is ICollection collection) return collection.Count + " items";
		return value.ToString();
	}

}
