// Stands in for the NGUI UI toolkit: UIViewport, which fits a camera's view to a screen area seen
// by sourceCamera; nothing is drawn, so it holds the camera.
using UnityEngine;

public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
}
