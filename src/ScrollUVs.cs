/*
 * Shifts the texture offset by the speeds every frame, so scrolling speed follows the frame rate.
 */
using UnityEngine;

public class ScrollUVs : MonoBehaviour 
{
    public float xSpeed = -0.025f;
    public float ySpeed = 0.0f;

    void Update () 
    {
        Vector2 offset = new Vector2(renderer.material.mainTextureOffset.x + xSpeed, renderer.material.mainTextureOffset.y + ySpeed);
        renderer.material.mainTextureOffset = offset;
    }
}
