using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a fresh engine, fresh PlayerPrefs and the game's statics back to their
/// first values, the game started through the example's host, and what it prints captured.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	readonly string prefsFile = Path.GetTempFileName();

	/// <summary>The game's static fields as they stand before any test ran.</summary>
	static readonly Dictionary<FieldInfo, object> firstValues = new Dictionary<FieldInfo, object>();

	static GameTest()
	{
		foreach (Type T in typeof(GameController).Assembly.GetTypes())
			foreach (FieldInfo F in T.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!F.IsLiteral && !F.IsInitOnly && !T.IsGenericTypeDefinition)
					firstValues[F] = F.GetValue(null);
	}

	protected GameTest()
	{
		Engine.Reset();
		foreach (var F in firstValues)
			F.Key.SetValue(null, F.Value);
		PlayerPrefs.Load(prefsFile);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Console.SetOut(output);
	}

	/// <summary>Starts the game at the main menu with these saved ints.</summary>
	protected void Launch(params (string key, int value)[] prefs)
	{
		foreach (var P in prefs)
			PlayerPrefs.SetInt(P.key, P.value);
		PlayerPrefs.Save();
		Host.Start(prefsFile);
	}

	/// <summary>Types each command as a player would.</summary>
	protected void Do(params string[] commands)
	{
		foreach (string C in commands)
			Host.Command(C);
	}

	/// <summary>Opens the quests panel on the right tab and starts that quest.</summary>
	protected void Quest(string quest)
	{
		Do("click quests", quest.EndsWith("S") ? "click squest" : "click mquest", "click " + quest);
	}

	/// <summary>Hits prefix+from .. prefix+to as the shooter asset would: woods, bottles or enemies.</summary>
	protected void Hit(string prefix, int from, int to)
	{
		for (int i = from; i <= to; i++)
			Do("send " + prefix + i + (prefix == "Wood" ? " activateMovingWoodRigidbody" : prefix == "Bottle" ? " destroy_Me" : " SendDeathMessageToController"));
	}

	protected string Printed => output.ToString();
	protected string Scene => SceneManager.GetActiveScene().name;
	protected static GameObject Obj(string name) => Engine.FindInScene(name);
	protected static bool Shown(string name) => Obj(name).activeInHierarchy;
	protected static int Pref(string key) => PlayerPrefs.GetInt(key);
	protected static string Text(string name) => Obj(name).GetComponent<Text>().text;
	protected static T Get<T>(string name) where T : Component => Obj(name).GetComponent<T>();

	/// <summary>From the menu through the cutscene into gameplay, with its Start run.</summary>
	protected void ToGameplay()
	{
		Do("click play", "click skip", "wait 0.1");
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefsFile);
	}
}
