/*
 * Play picks a random line whose inclusive limits contain the current eaten-food percentage and
 * NPC perceived weight. It fills in the text, publishes the phase event and has the speaker say
 * it. It may also show a thought. DoneSpeaking advances the scenario stored by Play, so Play must
 * run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorviVia.NaturalLanguage;

[Serializable]
public class DialoguePhase
{
    public string phaseType;
    public Npc speaker;
    public List<Dialogue> dialogueLines = new List<Dialogue>();
    public List<string> thoughts = new List<string>();
    public Events eventToSend;

    /// <summary>
    /// Set in Play; DoneSpeaking needs it.
    /// </summary>
    Scenario scenario;

    public void Play(Scenario scenario)
    {
        this.scenario = scenario;
        String textToSend = String.Empty;
        Dialogue selectedDialogue = dialogueLines
            .Where(line => PlayerStats.FoodPercentageEaten >= line.eatenFoodPercentageLowerLimit
                        && PlayerStats.FoodPercentageEaten <= line.eatenFoodPercentageUpperLimit
						&& PersistentPlayerStats.NpcPerceivedWeight >= line.npcPerceptionLowerLimit
						&& PersistentPlayerStats.NpcPerceivedWeight <= line.npcPerceptionUpperLimit)
            .ToList()
            .RandomElement();

        if (selectedDialogue.textOptions.Count > 0)
        {
            // text works as a format string, and {0} gets a random option.
            textToSend = String.Format(selectedDialogue.text, selectedDialogue.textOptions.RandomElement());
        }
        else textToSend = selectedDialogue.text;

        if (eventToSend != Events.none)
            EventRouter.Publish(eventToSend);

        speaker.Speak(textToSend, selectedDialogue.secondsOnScreen, selectedDialogue.secondsUntilNextDialogue, this);

        // Thoughts only appear when perceived weight is below 50, with a chance of
        // (100-weight)*0.5 percent. For example, weight 20 gives 40% and weight 49 gives 25.5%.
        if (thoughts.Count > 0 && PersistentPlayerStats.PlayerPerceivedWeight < 50 && UnityEngine.Random.Range(0f, 100f) < (100 - PersistentPlayerStats.PlayerPerceivedWeight) * 0.5f)
            speaker.Think(thoughts.RandomElement(), selectedDialogue.secondsOnScreen);
	}

    public void DoneSpeaking()
    {
        scenario.Advance();
    }
}
