using UnityEngine;

/// <summary>
/// Scrolls the main texture of its renderer's material by scrollSpeed_X / scrollSpeed_Y per
/// second (the speed lines).
/// </summary>
public class ScrollUv : MonoBehaviour
{
    public float scrollSpeed_X;
    public float scrollSpeed_Y;

    private Vector2 offset = Vector2.zero;

    void Update()
    {
        offset.x = (offset.x + scrollSpeed_X * Time.deltaTime) % 1f;
        offset.y = (offset.y + scrollSpeed_Y * Time.deltaTime) % 1f;
        Renderer r = GetComponent<Renderer>();
        if (r != null && r.material != null)
        {
            r.material.mainTextureOffset = offset;
        }
    }
}
