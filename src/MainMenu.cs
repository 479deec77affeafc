/*
 * Starts the next scene on a click over this object or on Space, Enter or Return: fades to black,
 * then switches scenes three seconds later.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public Collider col;

	private bool mouseOver = false;
	public Texture2D buttonDown;
	/// <summary>
	/// Set after the first trigger, so later clicks or held keys never start a second fade or
	/// Change.
	/// </summary>
	private bool once = false;

	private void OnMouseEnter() {
		mouseOver = true;
	}

	private void OnMouseExit() {
		mouseOver = false;
	}
	
	// Update is called once per frame
	void Update () {


		if (mouseOver == true) {
			if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)) {

				renderer.material.mainTexture = buttonDown;
				NextScene();
				once = true; 
			}

		}

		if (Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.KeypadEnter) || Input.GetKey(KeyCode.Return)) {
			NextScene();
			once = true; 
		}
	}

	void NextScene() {
		if (once == false) {
			Invoke("Change", 3.0f);
			GameObject.Find ("Static Objects").GetComponent<FadeToBlack>().FadeToB();
			Screen.lockCursor = true;
		}
	}

	void Change() {
		GameObject.Find ("Static Objects").GetComponent<SceneManager>().NextScene();
	}


}
