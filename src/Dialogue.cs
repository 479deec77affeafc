/*
 * Serializable dialogue line with timings. The food-percentage and NPC-perception limits choose
 * when it can be picked, and their defaults leave the ranges open.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class Dialogue
{
	public string text;
	public List<string> textOptions = new List<string>();
	public float secondsOnScreen = 3f;
	public float secondsUntilNextDialogue = 1f;
	public float eatenFoodPercentageLowerLimit = -1f;
	public float eatenFoodPercentageUpperLimit = float.PositiveInfinity;
	public float npcPerceptionLowerLimit = -1f;
	public float npcPerceptionUpperLimit = float.PositiveInfinity;
}
