// The example host: plays Unity's part for the game's scripts. It registers the levels (Levels.cs), starts at
// level 0 and runs commands, one a line, from the file named as its argument or else from standard input.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	public static void Main(string[] args)
	{
		Levels.Register();
		Run("load 0");
		var input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		for (string line; !Engine.quit && (line = input.ReadLine()) != null;)
			Run(line);
	}

	public static void Run(string line)
	{
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#"))
			return;
		Console.WriteLine("> " + line);
		var g = w.Length > 1 ? Engine.live.FirstOrDefault(o => o.name == w[1]) : null;
		if (g == null && new[] { "tap", "hold", "send", "on", "off" }.Contains(w[0]))
		{
			Console.WriteLine("unknown object: " + line);
			return;
		}
		try
		{
			switch (w[0])
			{
				case "load":
					Engine.Load(int.TryParse(w[1], out int level) ? level : Engine.Index(w[1]));
					Engine.Frame();
					break;
				case "tap": Press(Position(g), default, 0); break;
				case "hold": Press(Position(g), default, Number(w[2])); break;
				case "drag": Press(new Vector3(Screen.width / 2f, Screen.height / 2f), new Vector3(Number(w[1]), Number(w[2])), Number(w[3])); break;
				case "tilt": Input.acceleration = new Vector3(Number(w[1]), Number(w[2])); break;
				case "key": Input.key = Enum.Parse<KeyCode>(w[1]); Engine.Frame(); break;
				case "send": g.SendMessage(w[2], w.Length > 3 ? w[3] : null); break;
				case "on": case "off": g.SetActive(w[0] == "on"); break;
				case "permission": AndroidJavaObject.cameraPermission = bool.Parse(w[1]); break;
				case "wait": Wait(Number(w[1])); break;
				case "show": Show(w[1], g); break;
				case "set":
					var field = Static(w[1]).GetField(w[2]);
					field.SetValue(null, Convert.ChangeType(w[3], field.FieldType, CultureInfo.InvariantCulture));
					break;
				default: Console.WriteLine("unknown command: " + line); break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("cannot run '" + line + "': " + e.Message);
		}
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	static Vector3 Position(GameObject g) => Camera.main.WorldToScreenPoint(g.transform.position);

	/// <summary>Presses at a screen point for a frame, moves the pointer, holds it, then releases it for a frame.</summary>
	static void Press(Vector3 at, Vector3 move, float seconds)
	{
		Input.mousePosition = at;
		Input.down = Input.held = true;
		Engine.Frame();
		Input.mousePosition = at + move;
		Wait(seconds);
		Input.held = false;
		Input.up = true;
		Engine.Frame();
	}

	static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Engine.FrameTime) && !Engine.quit; i++)
			Engine.Frame();
	}

	static Type Static(string name) =>
		typeof(thegame).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name);

	/// <summary>Prints the object of that name and its components, and the static fields of the class of that name.</summary>
	static void Show(string name, GameObject g)
	{
		if (g != null)
		{
			Console.WriteLine(g.name + " active=" + g.activeInHierarchy + " position=" + g.transform.position + " rotation=" + g.transform.rotation.eulerAngles + " children=" + g.transform.childCount);
			foreach (var c in g.components.Where(c => !(c is Transform)))
				Console.WriteLine("  " + c);
		}
		var type = Static(name);
		if (g == null && type == null)
			Console.WriteLine("no object or class named " + name);
		foreach (var f in type?.GetFields(BindingFlags.Static | BindingFlags.Public) ?? new FieldInfo[0])
		{
			var value = f.GetValue(null);
			Console.WriteLine(name + "." + f.Name + " = " + (value is IEnumerable list && !(value is string) ? string.Join(", ", list.Cast<object>()) : value));
		}
	}
}
