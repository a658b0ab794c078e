// Runs the example host's commands in this process, each test from a fresh start: the game's and the
// stand-ins' static fields go back to what they held before the first test.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	static readonly List<(FieldInfo field, object value)> statics = new[] { typeof(HighwayMenu).Assembly, typeof(GameObject).Assembly }
		.SelectMany(a => a.GetTypes()).Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, Copy(f.GetValue(null)))).ToList();
	static StringWriter output;

	static object Copy(object value)
	{
		return value is Array a ? a.Clone() : value is IList list && value.GetType().IsGenericType ? Activator.CreateInstance(value.GetType(), list) : value;
	}

	/// <summary>A fresh start on the scene, with the PlayerPrefs file if one is named.</summary>
	public static void Start(string scene = "Menu", string prefs = null)
	{
		foreach (var (field, value) in statics) field.SetValue(null, Copy(value));
		output = new StringWriter();
		Console.SetOut(output);
		Commands.Start(prefs, scene);
	}

	/// <summary>Runs the commands, one a line, and returns what they printed.</summary>
	public static string Run(string commands)
	{
		output.GetStringBuilder().Clear();
		foreach (var line in commands.Split('\n')) Commands.Run(line);
		return output.ToString();
	}

	/// <summary>A new PlayerPrefs file holding the given lines: key, tab, i or s, tab, value.</summary>
	public static string Prefs(params string[] lines)
	{
		string file = Path.GetTempFileName();
		File.WriteAllLines(file, lines);
		return file;
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static GameObject Hero { get { return GameObject.FindGameObjectWithTag("Player"); } }
}
