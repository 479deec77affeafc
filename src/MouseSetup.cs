/*
 * Sets the custom cursor in Start and again 0.1 seconds later, with the hotspot at the texture's
 * top-left corner.
 */
using UnityEngine;

public class MouseSetup : MonoBehaviour {
	[SerializeField] private Texture2D mouseCursor;
	private readonly Vector2 hotSpot = Vector2.zero;
	const CursorMode mode = CursorMode.Auto;
	// Use this for initialization

	void Start() {
		Invoke ("SetMouse", 0.1f);
		Cursor.SetCursor(mouseCursor, hotSpot, mode);
	}

	void SetMouse() {
		Cursor.SetCursor(mouseCursor, hotSpot, mode);
	}
}
