/*
 * Base for the game's tests; xUnit constructs it before each test. The constructor clears
 * BANNER_URL and restores every static field of the game's assembly and the engine classes'
 * assembly that is neither const nor readonly, then registers the example levels. Its helpers feed
 * script lines to the host and simulate pointer frames. Tests run one at a time because they share
 * these statics.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with fresh statics (the game's state, PlayerPrefs, the stand-ins') and the example host's levels.</summary>
public abstract class GameTest
{
	static Dictionary<FieldInfo, object> initial;

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("BANNER_URL", null);
		initial ??= new[] { typeof(thegame), typeof(GameObject) }.SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.ContainsGenericParameters)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral && !f.IsInitOnly)
			.ToDictionary(f => f, f => f.GetValue(null));
		// Values are captured once, at the first test. A collection gets a fresh empty instance of
		// its field's type, because the captured reference is the same object an earlier test
		// filled.
		foreach (var (field, value) in initial)
			field.SetValue(null, value is ICollection ? Activator.CreateInstance(field.FieldType) : value);
		Levels.Register();
	}

	protected static void Run(params string[] lines)
	{
		foreach (var line in lines)
			Host.Run(line);
	}

	protected static GameObject Obj(string name) => Engine.live.First(g => g.name == name);

	protected static T Get<T>(string name) => Obj(name).GetComponent<T>();

	/// <summary>One frame with the pointer pressed on the object, held afterwards.</summary>
	protected static void Press(string name)
	{
		Input.mousePosition = Camera.main.WorldToScreenPoint(Obj(name).transform.position);
		Input.down = Input.held = true;
		Engine.Frame();
	}

	protected static void Release()
	{
		Input.held = false;
		Input.up = true;
		Engine.Frame();
	}
}
