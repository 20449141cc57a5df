/*
 * A two-state settings button whose background can be dragged sideways like a switch. SetState
 * uses the first sprite of each pair for true and the second for false. When no background pair is
 * set, it only shows or hides the background.
 */
using UnityEngine;

public class SettingCommonBtn : UICommonBtn {

    private float maxDistance = 116;
    public string[] sprBgArray;
    public string[] sprTextArray;

    private bool isPressed;
    private float tempDistance;
    public System.Action<SettingCommonBtn> moveCallback;
    public bool isDrag;
    public bool isDirection;

    public bool SetState {
        set {
            if (sprTextArray != null && sprTextArray.Length >= 2) {
                SprText.spriteName = value ? sprTextArray[0] : sprTextArray[1];
            }
            if (sprBgArray != null && sprBgArray.Length >= 2) {
                SprBg.spriteName = value ? sprBgArray[0] : sprBgArray[1];
                if (BtnBG != null) {
                    BtnBG.normalSprite = value ? sprBgArray[0] : sprBgArray[1];
                }
            } else {
                SprBg.gameObject.SetActive(value);
            }
        }
    }

    /// <summary>
    /// Drags are ignored unless isDrag is set. With isDirection true the background slides between
    /// 0 and maxDistance (116); otherwise it slides between -116 and 0.
    /// </summary>
    public void OnDrag(Vector2 delta) {
        if (isDrag) {
            if (isDirection) {
                SprBg.transform.localPosition += new Vector3(delta.x, 0, 0);
                if (SprBg.transform.localPosition.x > maxDistance) {
                    SprBg.transform.localPosition = new Vector3(maxDistance, 0, 0);
                }
                if (SprBg.transform.localPosition.x <= 0) {
                    SprBg.transform.localPosition = Vector3.zero;
                }
            } else {
                SprBg.transform.localPosition += new Vector3(delta.x, 0, 0);
                if (SprBg.transform.localPosition.x < -maxDistance) {
                    SprBg.transform.localPosition = new Vector3(-maxDistance, 0, 0);
                }
                if (SprBg.transform.localPosition.x >= 0) {
                    SprBg.transform.localPosition = Vector3.zero;
                }
            }
        }
    }
    public void OnPress(bool isPressed) {
        if (isPressed) {
            tempDistance = SprBg.transform.localPosition.x;
        } else {
            // On release the background always snaps back to zero. moveCallback fires only if it
            // moved more than half of maxDistance, 58, during the press: a move from 0 to 70 fires
            // it, and a move from 0 to 40 does not.
            if (Mathf.Abs(tempDistance - SprBg.transform.localPosition.x) > Mathf.Abs(maxDistance / 2)) {
                SprBg.transform.localPosition = Vector3.zero;
                moveCallback(this);
            } else {
                SprBg.transform.localPosition = Vector3.zero;
            }
        }
    }
}
