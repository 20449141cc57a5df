using UnityEngine;

/// <summary>
/// Writes each drag delta and press state it receives to Unity's error log.
/// </summary>
public class MusicMove : MonoBehaviour {

    public void OnDrag(Vector2 delta)
    {
        Debug.LogError(delta);
    }

    public void OnPress(bool isPressed)
    {

        Debug.LogError(isPressed);
    }
}
