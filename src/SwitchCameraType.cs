/*
 * Shows the sprite "rank-(i+1)" for a zero-based index, e.g. 0 selects "rank-1".
 */
using UnityEngine;

public class SwitchCameraType : MonoBehaviour {
    public UISprite Type;

    public void SetType(int i) {
        Type.spriteName = string.Format("rank-{0}", (i+1).ToString());
    }
}
