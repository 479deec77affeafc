// Stand-in for iTween's iTweenEvent (an outside editor asset), not iTween: an event that the scene
// names on an object. Play prints that it plays and, when its time is up, sends the completion
// message that the scene gave it; one with none (a loop) goes on.
using System.Linq;
using UnityEngine;

public class iTweenEvent : MonoBehaviour {
	public string tweenName;
	public float time = 1f;
	public string onComplete;

	public static iTweenEvent GetEvent(GameObject obj, string name) {
		return obj.GetComponents<iTweenEvent>().FirstOrDefault(e => e.tweenName == name);
	}

	public void Play() {
		Engine.Print("tween " + tweenName + " plays on " + gameObject.name);
		if (!string.IsNullOrEmpty(onComplete)) Invoke("Complete", time);
	}

	void Complete() {
		gameObject.SendMessage(onComplete);
	}
}
