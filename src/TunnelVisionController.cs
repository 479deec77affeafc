/*
 * Shows the effect and plays its FadeIn event only when actual weight is 30 or less;
 * FadeInComplete then starts FadeLoop.
 */
using UnityEngine;

public class TunnelVisionController : MonoBehaviour {
	// Use this for initialization
	void Start () {
		renderer.enabled = false;
		if(PersistentPlayerStats.PlayerActualWeight <= 30) {
			renderer.enabled = true;
			iTweenEvent.GetEvent(gameObject, "FadeIn").Play();
		}
	}

	public void FadeInComplete() {
		iTweenEvent.GetEvent(gameObject, "FadeLoop").Play();
	}
}
