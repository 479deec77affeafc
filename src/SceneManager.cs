/*
 * Persists across scene loads and steps through a fixed list of levels per day, replacing the
 * Scenario entry with the level of a randomly chosen scenario type; other methods jump to the
 * pass-out scene, restart a day, or reload or pick a level, each starting a fade.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TorviVia.NaturalLanguage;

public class SceneManager : MonoBehaviour {
	[SerializeField] private FadeToBlack f;
	public List<int> Scenes = new List<int>();

	public List<string> dailyLevelNames = new List<string>() { 
		"MirrorRoom_Base",
		"TrainScene",
		"Scenario",
		"TrainSceneBack",
		"MirrorRoom_After",
		"EndOfDay",
	};
	
	public Dictionary<ScenarioType, string> scenarioLevelNames = new Dictionary<ScenarioType, string>();

	public ScenarioType currentScenarioType;

	public int currentDay;
	/// <summary>
	/// Starts at -1 so the first NextScene loads index 0, MirrorRoom_Base.
	/// </summary>
	private int dayIndex = -1;
	
	void Start () {
		scenarioLevelNames.Add(ScenarioType.BlindDate, "DateScene");
		DontDestroyOnLoad (this);
		if (f == null) {
			f = GetComponent<FadeToBlack>();
		}
	}
	
	public void NextScene() {
		dayIndex++;

		// After EndOfDay, index 6 equals the list's count, so the day advances, a new scenario is
		// drawn and index returns to 0.
		if (dayIndex >= dailyLevelNames.Count) {
			currentDay++;
			currentScenarioType = scenarioLevelNames.Keys.ToList().RandomElement ();
			dayIndex = 0;
		}

		var levelName = dailyLevelNames[dayIndex];
		if (levelName == "Scenario") {
			levelName = scenarioLevelNames [currentScenarioType];
		}

		Application.LoadLevel (levelName);
		f.FadeToB ();
	}
	
	public void GoToPassOutScene() {
		Application.LoadLevel ("PassedOut");
		f.FadeToB ();
	}

	public void AdvanceToNextDay() {
		currentDay++;
		currentScenarioType = scenarioLevelNames.Keys.ToList().RandomElement ();
		dayIndex = 0;
		
		var levelName = dailyLevelNames[dayIndex];
		if (levelName == "Scenario") {
			levelName = scenarioLevelNames [currentScenarioType];
		}
		
		Application.LoadLevel (levelName);
		f.FadeToB ();
	}

	public void ReloadScene() {
		Application.LoadLevel (Application.loadedLevel);
		f.FadeToB ();
	}
	
	public void ChangeScene(int scene) {
		Application.LoadLevel (scene);
		f.FadeToB ();
		
	}
}
