using UnityEngine;

/// <summary>
/// A black screen in front of the camera. Each FadeToB call turns the fade: from clear the screen
/// goes black over fadeSeconds, from black the level comes back into view.
/// </summary>
public class FadeToBlack : MonoBehaviour {
	public float fadeSeconds = 3f;
	private bool toBlack = false;
	private float alpha = 0f;

	public void FadeToB() {
		toBlack = !toBlack;
	}

	void Update () {
		alpha = Mathf.MoveTowards(alpha, toBlack ? 1f : 0f, Time.deltaTime / fadeSeconds);
		renderer.material.color = new Color(0f, 0f, 0f, alpha);
	}
}
