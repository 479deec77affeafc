/*
 * Tints this object while the mouse is over it, restores the color it had at Start on exit, and
 * quits the application when clicked.
 */
using UnityEngine;

public class QuitApplicationOnClick : MonoBehaviour 
{
    public Color mouseoverColor = Color.yellow;
    private Color regularColor;
    private void Start() {
        regularColor = renderer.material.color;
    }

    private void OnMouseEnter() {
        renderer.material.color = mouseoverColor;
    }

    // when mouse exits
    private void OnMouseExit() {
        renderer.material.color = regularColor;
    }
    // when clicked
    private void OnMouseDown() {
        Application.Quit();
    }
}
