// Starts the game as the start program does, in a fresh save folder, and types its commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	/// <summary>A first start with an empty save folder; random numbers fixed, so each test repeats.</summary>
	public static void NewGame()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Prime31.AdMobAndroid.Reset();
		Prime31.PlayGameServices.signOut();
		UnityEngine.Random.InitState(1);
		Restart();
	}

	/// <summary>A new game whose saved data the setup changes, loaded by a fresh start.</summary>
	public static void SavedGame(Action<GameData> setup)
	{
		NewGame();
		setup(Data);
		DataManager.Instance.SaveData();
		Restart();
	}

	/// <summary>A saved game at the given player level (and what more sets), loaded by a fresh start.</summary>
	public static void SavedGame(int level, Action<GameData> more = null)
	{
		SavedGame(d => { d.playerLevel = level; if (more != null) more(d); });
	}

	/// <summary>Starts the player again on the same save folder.</summary>
	public static void Restart() { Program.Start(); }

	public static string Run(string commands)
	{
		string output = "";
		foreach (var line in commands.Split('\n')) output += Program.Run(line.Trim());
		return output;
	}

	public static GameScript_Main Main { get { return GameScript_Main.instance; } }
	public static GameData Data { get { return DataManager.Instance.gameData; } }
}
