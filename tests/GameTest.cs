using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps one static scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected GameTest() => Engine.Reset();

	protected static void Frame() => Engine.Frame(Screens.FrameTime);

	protected static string Scene => SceneManager.GetActiveScene().name;

	protected static GameObject Find(string name) => GameObject.Find(name);

	// A level as the start builds it, with the given players joined, after its first frame.
	protected static GameController Level(params int[] joined)
	{
		foreach (int n in joined)
			PlayerPrefs.SetInt("PLAYER_" + n + "_SELECTED", 1);
		Screens.Open("LevelRenvevik");
		Frame();
		return UnityEngine.Object.FindObjectOfType<GameController>();
	}

	protected static string Logged(Action action)
	{
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}
}
