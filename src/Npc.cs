/*
 * Shows a speaker's lines and thoughts on its two TextMesh fields, each through a coroutine that
 * later clears the text; only speech reports back, calling the phase's DoneSpeaking once the line
 * and the pause after it have passed.
 */
using UnityEngine;
using System.Collections;

public class Npc : MonoBehaviour {
	public TextMesh speechText;
	public TextMesh thoughtText;

	/// <summary>
	/// Shows the line for secondsOnScreen, clears it, waits secondsUntilNextDialogue, then tells the phase.
	/// </summary>
	public void Speak(string text, float secondsOnScreen, float secondsUntilNextDialogue, DialoguePhase phase) {
		StartCoroutine(SpeakRoutine(text, secondsOnScreen, secondsUntilNextDialogue, phase));
	}

	public void Think(string thought, float secondsOnScreen) {
		StartCoroutine(ThinkRoutine(thought, secondsOnScreen));
	}

	IEnumerator SpeakRoutine(string text, float secondsOnScreen, float secondsUntilNextDialogue, DialoguePhase phase) {
		speechText.text = text;
		yield return new WaitForSeconds(secondsOnScreen);
		speechText.text = "";
		yield return new WaitForSeconds(secondsUntilNextDialogue);
		// Example: 8 s on screen and a 2 s pause reach this 10 s after Speak.
		phase.DoneSpeaking();
	}

	IEnumerator ThinkRoutine(string thought, float secondsOnScreen) {
		thoughtText.text = thought;
		yield return new WaitForSeconds(secondsOnScreen);
		thoughtText.text = "";
	}
}
