using UnityEngine;

/// <summary>
/// Scrolls the main texture of its renderer's material sideways by scrollSpeed_X per second (the
/// speed lines).
/// </summary>
public class ScrollUv : MonoBehaviour
{
    public float scrollSpeed_X;

    private Vector2 offset = Vector2.zero;

    void Update()
    {
        offset.x = (offset.x + scrollSpeed_X * Time.deltaTime) % 1f;
        Renderer r = GetComponent<Renderer>();
        if (r != null && r.material != null)
        {
            r.material.mainTextureOffset = offset;
        }
    }
}
