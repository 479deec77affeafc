// The start: does Unity's part and no more. It loads the build's first level, reads the player's
// input from standard input, one command a line, and steps frames; see README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Game {
	/// <summary>Controls that the loaded level wires to a public handler, as its buttons would.</summary>
	public static readonly Dictionary<GameObject, Action> wired = new Dictionary<GameObject, Action>();

	public static void Start() {
		Engine.Reset();
		UnityEngine.Random.seed = 1;
		Engine.levels = Levels.Names;
		Engine.buildLevel = Levels.Build;
		Engine.Load(0);
	}

	public static void Do(string line) {
		var words = line.Trim().Split(new[] { ' ' }, 2);
		var arg = words.Length > 1 ? words[1] : "";
		if (words[0] == "" || words[0].StartsWith("#")) return;
		Engine.Print("> " + line.Trim());
		switch (words[0]) {
		case "wait": Engine.Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
		case "key": Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), arg)); break;
		case "point":
			var target = Engine.Named(arg);
			if (target == null) Engine.Print("nothing shown is named " + arg);
			Engine.Point(target);
			break;
		case "click":
			var under = Engine.Under();
			Engine.Click(arg == "1" ? 1 : 0);
			Action handler;
			if (under != null && wired.TryGetValue(under.gameObject, out handler)) handler();
			break;
		case "look": Engine.Look(); break;
		default: Engine.Print("commands: wait SECONDS, key NAME, point NAME, click [1], look"); break;
		}
	}

	static void Main() {
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Do(line);
	}
}
