// Plays Unity's part for the game on the stand-in engine: registers the scenes in build order, loads
// scene 0, runs frames and carries out the commands read from standard input, one a line (see README).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public partial class Host {
	public static void Main () {
		var host = new Host();
		string line;
		while ((line = Console.ReadLine()) != null && host.Do(line)) {
		}
		PlayerPrefs.Save();
	}

	public Host () {
		Engine.Reset();
		Engine.scenes.Add(new KeyValuePair<string, Action>("Splash", Splash));
		Engine.scenes.Add(new KeyValuePair<string, Action>("MainMenu", MainMenu));
		Engine.scenes.Add(new KeyValuePair<string, Action>("GamePlay", GamePlay));
		Prefabs();
		Application.LoadLevel(0);
		Engine.Frame();
	}

	// Carries out one command; false once the game has ended.
	public bool Do (string line) {
		Console.WriteLine("> " + line);
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (word.FirstOrDefault()) {
			case "wait":
				for (int frames = (int)Math.Round(float.Parse(word[1]) / 0.02f); frames > 0 && !Engine.quit; frames--)
					Engine.Frame();
				break;
			case "click":
				GameObject target = GameObject.Find(word[1]);
				Engine.Call(target.components.OfType<MonoBehaviour>().First(b => b.GetType().GetMethod(word[2]) != null), word[2]);
				break;
			case "key":
				Input.held.Add(Enum.Parse<KeyCode>(word[1]));
				Engine.Frame();
				Input.held.Clear();
				break;
			case "move":
				Find(word[1]).transform.position = word.Length > 3
					? new Vector3(float.Parse(word[2]), float.Parse(word[3]), float.Parse(word[4]))
					: Find(word[2]).transform.position;
				break;
			case "show":
				foreach (string name in word.Skip(1))
					Console.WriteLine("{0} {1}", name, Find(name)?.activeSelf switch { true => "active", false => "inactive", null => "missing" });
				break;
			case "get":
				Console.WriteLine("{0} {1} = {2}", word[1], word[2], Get(word[1], word[2]) ?? "null");
				break;
			case "prefs":
				foreach (var pref in PlayerPrefs.all.OrderBy(p => p.Key))
					Console.WriteLine("{0} = {1}", pref.Key, pref.Value);
				break;
			case "gizmos":
				Engine.DrawGizmos();
				break;
			case "quit":
				return false;
			}
		} catch (Exception e) {
			Console.WriteLine("error: " + e.Message);
		}
		return !Engine.quit;
	}

	// A scene object by name, active or not.
	static GameObject Find (string name) {
		return Engine.objects.FirstOrDefault(o => o.name == name);
	}

	// A field or property of the object or one of its components (the path may name the component's
	// class first), or else a static one of the class so named, followed along the dots of the path.
	static object Get (string name, string path) {
		string[] parts = path.Split('.');
		GameObject go = Find(name);
		object value = go == null ? null : new object[] { go }.Concat(go.components).FirstOrDefault(o => Member(o.GetType(), parts[0]) != null) ?? go;
		Type type = go == null ? typeof(Host).Assembly.GetTypes().First(t => t.Name == name) : value.GetType();
		foreach (string part in parts) {
			MemberInfo member = Member(type, part);
			if (member == null && value is GameObject owner)
				value = owner.components.First(c => c.GetType().Name == part);
			else
				value = member is FieldInfo field ? field.GetValue(value) : ((PropertyInfo)member).GetValue(value);
			type = value?.GetType();
		}
		return value;
	}

	static MemberInfo Member (Type type, string name) {
		const BindingFlags any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
		return type.GetMember(name, any).FirstOrDefault(m => m is FieldInfo || m is PropertyInfo);
	}
}
