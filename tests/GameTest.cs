using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is global state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as the program does, fresh, on the main menu, and plays through typed commands.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.LogTo = TextWriter.Null;
		Program.Start();
	}

	protected static void Do(params string[] commands)
	{
		foreach (var command in commands) Assert.DoesNotContain("no active object", Program.Run(command));
	}

	/// <summary>Loads a scene as the scripts do, and runs its first frame.</summary>
	protected static void Open(int level)
	{
		Application.LoadLevel(level);
		Engine.Frame();
	}

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static bool Shown(string name) => Find(name) != null;
	protected static bool Logged(string text) => Engine.Log.Any(line => line.Contains(text));
	protected static bool Drawn(string text) => Engine.LastGUI.Any(drawn => drawn.Contains(text));
	protected static int Pref(string key) => PlayerPrefs.GetInt(key);
	protected static GamePlayScript Level => Find("Main Camera").GetComponent<GamePlayScript>();
	protected static GameTimer Timer => Find("GameTimer(Clone)").GetComponent<GameTimer>();

	/// <summary>In a level: stops beside group i's stop and waits for the pickup's walk to end.</summary>
	protected static void PickUp(int group) => Do("move car1 0 -500 " + (50 + 200 * (group - 1)), "wait 2.5");

	/// <summary>In a level: stops beside group i's ending point and waits for the drop-off's walk to end.</summary>
	protected static void DropOff(int group) => Do("move car1 0 -500 " + (150 + 200 * (group - 1)), "wait 1.5");
}
