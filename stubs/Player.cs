// Stand-in for the Unity player (the host program): it loads the scenes that Scenes.cs builds, runs frames
// of 0.1 s and turns typed commands into the clicks, slider moves and trigger contacts of a person's play.
// The commands are in README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	static List<(GameObject a, GameObject b)> touching = new List<(GameObject, GameObject)>();

	public static void Main (string[] args)
	{
		Boot();
		foreach (var line in args.Length > 0 ? args.SelectMany(File.ReadLines) : StandardInput())
			Run(line);
	}

	static IEnumerable<string> StandardInput ()
	{
		for (string line; (line = Console.ReadLine()) != null; )
			yield return line;
	}

	// A new run: no objects, no saved prefs, the ad object, then the MainMenu.
	public static void Boot ()
	{
		GameObject.all.Clear();
		MonoBehaviour.invokes.Clear();
		PlayerPrefs.ints.Clear();
		touching.Clear();
		Time.time = 0;
		Time.timeScale = 1;
		new GameObject("AdInitializer", null) { keep = true }.AddComponent(typeof(AdInitializer));
		Application.LoadLevel("MainMenu");
		LoadRequestedScene();
	}

	public static void Run (string line)
	{
		var word = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0 || word[0].StartsWith("#"))
			return;
		try
		{
			StartComponents();
			switch (word[0])
			{
			case "send":
				var receiver = Named(word[1]);
				if (!receiver.activeInHierarchy)
					Console.WriteLine(word[1] + " is hidden: it takes no clicks");
				else if (word.Length > 3)
					receiver.SendMessage(word[2], Argument(word[3]));
				else
					receiver.SendMessage(word[2]);
				break;
			case "set":
				var member = Member(Named(word[1]), word[2]);
				member.set(member.type == typeof(Vector3) ? ParseVector(word[3]) : Convert.ChangeType(word[3], member.type, CultureInfo.InvariantCulture));
				break;
			case "enter":
			case "exit":
				var pair = (a: Named(word[1]), b: Named(word[2]));
				if (word[0] == "enter")
					touching.Add(pair);
				else
					touching.Remove(pair);
				Trigger(pair.a, word[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", pair.b);
				break;
			case "wait":
				// Frames have a fixed 0.1 s length, unlike Unity's varying ones, so a wait runs a
				// rounded whole number of them.
				for (int frames = (int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) / Time.frame); frames > 0; frames--)
					Frame();
				break;
			case "show":
				Console.WriteLine(Show(Named(word[1]), word.ElementAtOrDefault(2)));
				break;
			default:
				Console.WriteLine("unknown command " + word[0] + ": send, set, enter, exit, wait or show");
				break;
			}
			LoadRequestedScene();
		}
		catch (Exception e)
		{
			Console.WriteLine("cannot do \"" + line.Trim() + "\": " + (e.InnerException ?? e).Message);
		}
	}

	// One frame: Start, Update, OnTriggerStay, the due Invokes, then the scene asked for.
	static void Frame ()
	{
		// No FixedUpdate, LateUpdate or physics step is run here, unlike a Unity frame.
		Time.time += Time.deltaTime;
		StartComponents();
		foreach (var behaviour in Running())
			if (behaviour.started)
				MonoBehaviour.Call(behaviour, "Update");
		foreach (var (a, b) in touching.ToArray())
			if (a.activeInHierarchy && b.activeInHierarchy)
				Trigger(a, "OnTriggerStay", b);
		foreach (var due in MonoBehaviour.invokes.Where(i => i.time <= Time.time + 1e-6).OrderBy(i => i.time).ToList())
		{
			MonoBehaviour.invokes.Remove(due);
			MonoBehaviour.Call(due.target, due.method);
		}
		LoadRequestedScene();
	}

	// The enabled behaviours of active objects, looked at one object at a time as the frame goes on.
	static IEnumerable<MonoBehaviour> Running () =>
		GameObject.all.ToArray().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToArray());

	static void StartComponents ()
	{
		for (bool started = true; started; )
		{
			started = false;
			foreach (var behaviour in Running())
				if (!behaviour.started)
				{
					started = behaviour.started = true;
					MonoBehaviour.Call(behaviour, "Start");
				}
		}
	}

	static void LoadRequestedScene ()
	{
		string scene = Application.levelToLoad;
		if (scene == null)
			return;
		Application.levelToLoad = null;
		// Objects of the old scene are only dropped from the list, with no OnDestroy call as Unity
		// makes on a scene load.
		GameObject.all.RemoveAll(o => !o.keep);
		MonoBehaviour.invokes.RemoveAll(i => !i.target.gameObject.keep);
		touching.Clear();
		Scenes.Build(scene);
		Console.WriteLine("Scene " + scene);
	}

	static void Trigger (GameObject a, string message, GameObject b)
	{
		// Unity sends trigger messages only between colliders; here a Collider is added to b when
		// it has none, so the contact still arrives.
		var collider = b.GetComponent<Collider>() ?? (Collider)b.AddComponent(typeof(Collider));
		foreach (var component in a.components.ToArray())
			MonoBehaviour.Call(component, message, collider);
	}

	static GameObject Named (string name) =>
		GameObject.all.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object named " + name);

	// A public field or property of one of the object's components, as the inspector shows it.
	static (Type type, Func<object> get, Action<object> set) Member (GameObject o, string name)
	{
		foreach (var component in o.components)
		{
			var field = component.GetType().GetField(name);
			if (field != null)
				return (field.FieldType, () => field.GetValue(component), value => field.SetValue(component, value));
			var property = component.GetType().GetProperty(name);
			if (property != null)
				return (property.PropertyType, () => property.GetValue(component), value => property.SetValue(component, value));
		}
		throw new ArgumentException(o.name + " has no member " + name);
	}

	static string Show (GameObject o, string memberName)
	{
		if (memberName != null)
			return o.name + "." + memberName + " = " + Member(o, memberName).get();
		var text = o.GetComponent<Text>();
		return o.name + ": " + (o.activeInHierarchy ? "shown" : "hidden") + (text ? " \"" + text.text.Replace("\n", "\\n") + "\"" : "");
	}

	static object Argument (string word) =>
		int.TryParse(word, out int whole) ? whole : float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number) ? number : (object)word;

	static Vector3 ParseVector (string text)
	{
		var part = text.Split(',').Select(p => float.Parse(p, CultureInfo.InvariantCulture)).ToArray();
		return new Vector3(part[0], part[1], part[2]);
	}
}
