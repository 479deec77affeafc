/*
 * Start picks a random scenario that matches the scene manager's current type, waits for its start
 * delay, then plays it. CompleteScenario starts a fade to black and advances the scene three
 * seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TorviVia.NaturalLanguage;

public class DialogueManager : MonoBehaviour
{
	private SceneManager sceneManager;
	public List<Scenario> scenarios = new List<Scenario>();

	IEnumerator Start()
	{
		sceneManager = GameObject.Find("Static Objects").GetComponent<SceneManager>();
		Scenario currentScenario = scenarios.Where(s => s.scenarioType == sceneManager.currentScenarioType).ToList().RandomElement();

		yield return new WaitForSeconds(currentScenario.scenarioStartDelay);
		currentScenario.Play(this);
	}

	public void CompleteScenario()
    {
        Debug.Log("scenario has ended yo");
        // Invoke looks up the method by name, so renaming NextScene breaks this call.
        Invoke("NextScene", 3f);
        GameObject.Find("Static Objects").GetComponent<FadeToBlack>().FadeToB();
	}

    void NextScene()
    {
        sceneManager.NextScene();
    }
}
