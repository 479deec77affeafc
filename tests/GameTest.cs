using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine's and the game's state is static: each test starts from a clean engine and fresh stats.
/// </summary>
public abstract class GameTest {
	protected GameTest() {
		Engine.Reset();
		PersistentPlayerStats.PlayerPerceivedWeight = PersistentPlayerStats.NpcPerceivedWeight = PersistentPlayerStats.PlayerActualWeight = 50;
		PersistentPlayerStats.timesPassedOut = PlayerStats.eatenFoodUnits = 0;
		EventRouter.Clear();
	}

	protected static string Level { get { return Levels.Names[Engine.loadedLevel]; } }
	protected static SceneManager Scenes { get { return GameObject.Find("Static Objects").GetComponent<SceneManager>(); } }
	protected static GameObject Shown(string name) { return Engine.Named(name); }
	protected static int Saw(string text) { return Engine.printed.Count(line => line.Contains(text)); }

	protected static void Run(params string[] commands) {
		foreach (var command in commands) Game.Do(command);
	}

	/// <summary>Starts the game and goes through the day's levels to this one.</summary>
	protected static void StartAt(string level) {
		Game.Start();
		Engine.Step();
		while (Level != level) {
			Scenes.NextScene();
			Engine.Step();
		}
	}
}
