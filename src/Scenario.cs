using System;
using System.Collections.Generic;

public enum ScenarioType {
	BlindDate,
}

[Serializable]
public class Scenario
{
	public ScenarioType scenarioType;
	public float scenarioStartDelay;
	public List<DialoguePhase> phases = new List<DialoguePhase>();

	DialogueManager manager;
	int phaseIndex;

	public void Play(DialogueManager manager)
	{
		this.manager = manager;
		phaseIndex = 0;
		phases[phaseIndex].Play(this);
	}

	/// <summary>
	/// Plays the next phase; after the last one the scenario is complete.
	/// </summary>
	public void Advance()
	{
		phaseIndex++;
		if (phaseIndex < phases.Count)
			phases[phaseIndex].Play(this);
		else
			manager.CompleteScenario();
	}
}
