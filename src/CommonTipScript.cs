using UnityEngine;

/// <summary>
/// A common tip: its text label and the background that takes the full-screen collider.
/// </summary>
public class CommonTipScript : MonoBehaviour
{
    public UILabel content;
    public GameObject Background;
}
