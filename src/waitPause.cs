/*
 * Hides the shared wait sprite through a newly added Wait component.
 */
using UnityEngine;

public class waitPause : MonoBehaviour {

    public void HideWaitting()
    {
        gameObject.AddComponent<Wait>().HideWaitting();
    }
}
