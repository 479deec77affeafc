/*
 * Plays the pass-out sequence chosen by how many times the player has passed out, then resets
 * actual weight to 15 and raises the count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PassoutController : MonoBehaviour {
	public List<GameObject> firstTimeTextBlocks;
	public List<GameObject> secondTimeTextBlocks;
	public GameObject closeButton;
	public AudioSource ambulence;
	public AudioSource crowd;

	IEnumerator Start () {
		if(PersistentPlayerStats.timesPassedOut == 2) {
			crowd.Play();
			yield return new WaitForSeconds(3.5f);
			ambulence.Play();
			yield return new WaitForSeconds(4.5f);
			closeButton.SetActive(true);
		} else if (PersistentPlayerStats.timesPassedOut == 1) {
			// Each block appears three seconds after the previous one.
			foreach(var block in secondTimeTextBlocks) {
				yield return new WaitForSeconds(3f);
				block.SetActive(true);
			}
		} else if (PersistentPlayerStats.timesPassedOut == 0) {
			foreach(var block in firstTimeTextBlocks) {
				yield return new WaitForSeconds(3f);
				block.SetActive(true);
			}
		}
		// Runs only after the chosen sequence's waits end; 15 sits above the weight of 10 that
		// sends the player here.
		PersistentPlayerStats.PlayerActualWeight = 15;
		PersistentPlayerStats.timesPassedOut++;
	}

	public void ChangeScene() {
		GameObject.Find("Static Objects").GetComponent<SceneManager>().AdvanceToNextDay();
	}
}
