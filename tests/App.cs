using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// GlobalVariables is static: the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts the app afresh through the Host, as a new process would, and types commands into it.
static class App
{
	public const string ToSelect = "wait 5.1\nclick Start\nwait 0.5\n";
	public const string ToPaint = ToSelect + "click Go\nclick Go\ntap HelpBoard\n";

	static StringWriter _output;
	/// <summary>
	/// Constants are left out, since SetValue cannot change them.
	/// </summary>
	static readonly FieldInfo[] _globals = typeof(GlobalVariables).GetFields (BindingFlags.Static | BindingFlags.Public).Where (f => !f.IsLiteral).ToArray ();
	/// <summary>
	/// Arrays are cloned so a test writing into gvIsUnlocked does not change the saved starting
	/// values.
	/// </summary>
	static readonly object[] _initial = _globals.Select (f => Copy (f.GetValue (null))).ToArray ();

	static object Copy (object value)
	{
		return value is Array array ? array.Clone () : value;
	}

	public static string Play (string commands, string lang = "en_US.UTF-8")
	{
		// Static state outlives each run, so every global is set back before booting.
		for (int i = 0; i < _globals.Length; i++)
			_globals [i].SetValue (null, Copy (_initial [i]));
		Environment.SetEnvironmentVariable ("LANG", lang);
		// Output of earlier tests is dropped; Type returns only what this run printed.
		Console.SetOut (_output = new StringWriter ());
		Host.Boot ();
		return Type (commands);
	}

	// Runs more commands; returns all that the Host printed since Play.
	public static string Type (string commands)
	{
		foreach (string line in commands.Split ('\n'))
			Host.Run (line);
		return _output.ToString ();
	}

	public static GameObject Find (string name)
	{
		return GameObject.Find (name);
	}

	public static string[] Children (string name)
	{
		return Find (name).transform.Cast<Transform> ().Select (t => t.gameObject.name).ToArray ();
	}

	// The active child's name.
	public static string Shown (string name)
	{
		// Single throws unless exactly one child is active.
		return Find (name).transform.Cast<Transform> ().Single (t => t.gameObject.activeSelf).gameObject.name;
	}

	public static string Sprite (string name)
	{
		return Find (name).GetComponent<UnityEngine.UI.Image> ().sprite?.name;
	}
}
