// Test helper: a fresh game per test, played through the start's own scene list and commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Game : IDisposable
{
	/// <summary>
	/// Collects each line that Runtime.output receives once the constructor has hooked it up, so
	/// anything printed during GamePlayer.Boot is not in it; Logged searches it by substring.
	/// </summary>
	public readonly List<string> Log = new List<string>();
	/// <summary>
	/// Each instance writes its save to its own temp file named with a new Guid, so two Game
	/// objects alive in one test do not share a save; Dispose deletes it.
	/// </summary>
	readonly string save = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid() + ".save.txt");

	/// <summary>
	/// Snapshot taken once, when the Game type is first initialized, before any test has changed a
	/// static; every constructor restores from it.
	/// </summary>
	static readonly Dictionary<FieldInfo, object> initial = Statics();

	static Dictionary<FieldInfo, object> Statics()
	{
		// Open generic types are skipped because their static fields cannot be read without type
		// arguments. Running every class constructor first makes the captured values the ones the
		// static initializers set.
		var types = new[] { typeof(UIGameStart).Assembly, typeof(Runtime).Assembly }.SelectMany(a => a.GetTypes()).Where(t => !t.ContainsGenericParameters).ToList();
		foreach (var t in types) System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
		// Const fields have no storage and readonly fields are not reassigned, so only the
		// remaining static fields are recorded and later reset.
		return types.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
	}

	/// <summary>Starts as a new process would: every static at its initial value (empty collections anew), then the start's boot.</summary>
	public Game(params string[] savedLines)
	{
		// Non-array collections get a fresh empty instance of the same type rather than the
		// recorded object, so items added by an earlier test are gone. Arrays and other references
		// are restored as the same recorded object. Creating the new collection needs a
		// parameterless constructor.
		foreach (var (field, value) in initial)
			field.SetValue(null, value is System.Collections.ICollection && !(value is Array) ? Activator.CreateInstance(value.GetType()) : value);
		// The save is written before Boot is given its path; no arguments give an empty file.
		File.WriteAllLines(save, savedLines);
		GamePlayer.Boot(save);
		Runtime.output = Log.Add;
	}

	/// <summary>
	/// Commands run in the given order; returning this lets a test chain Run after the constructor
	/// or ToLevel.
	/// </summary>
	public Game Run(params string[] commands)
	{
		foreach (var c in commands) GamePlayer.Run(c);
		return this;
	}

	public GameObject Obj(string name) => GamePlayer.Named(name, true);
	public T Get<T>(string name) where T : Component => Obj(name).GetComponent<T>();
	public string Text(string name) => Get<Text>(name).text;
	public bool Shown(string name) => Runtime.ActiveObjects().Any(g => g.name == name);
	public int Count(string name) => Runtime.ActiveObjects().Count(g => g.name == name);
	/// <summary>
	/// int.MinValue as the default lets a test tell a missing key apart from one stored as 0.
	/// </summary>
	public int Pref(string key) => PlayerPrefs.GetInt(key, int.MinValue);
	public string Scene => Application.loadedLevelName;
	public bool Logged(string text) => Log.Any(l => l.Contains(text));

	/// <summary>From the title screen into a level scene through the level map.</summary>
	public Game ToLevel(int level)
	{
		Run("click UIGameStart button_play");
		// With the guide done, Play leads to the garage rather than the map, so the helper goes on
		// from there to the map.
		if (Scene == "GameUpgrade") Run("click UIGameUpgrade button_goSelectLevel");
		// The map tests use the same wait before the level entries are counted or clicked.
		Run("wait 1.5");
		// A locked level (negative key) is opened to 0, because clicking a locked entry leaves the
		// game on the map.
		if (PlayerPrefs.GetInt("levelkey" + level) < 0) PlayerPrefs.SetInt("levelkey" + level, 0);
		return Run($"click Level#{level} button_levelclick", "wait 0.1");
	}

	/// <summary>
	/// Only the save file is removed here; statics are reset by the next constructor.
	/// </summary>
	public void Dispose() => File.Delete(save);
}
