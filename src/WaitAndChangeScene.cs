/*
 * Waits the set scene length, starts a fade to black, and asks the SceneManager for the next scene
 * three seconds later.
 */
using UnityEngine;
using System.Collections;

public class WaitAndChangeScene : MonoBehaviour {
	public float sceneLengthInSeconds;
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(sceneLengthInSeconds);
		Invoke("NextScene", 3.0f);
		GameObject.Find ("Static Objects").GetComponent<FadeToBlack>().FadeToB();
	}

	void NextScene() {
		GameObject.Find ("Static Objects").GetComponent<SceneManager>().NextScene();
	}
}
