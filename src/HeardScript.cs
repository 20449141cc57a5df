/*
 * Each avatar cell in the picker records its sprite name in AcoountHeaderControl.HeardIcon and
 * moves the shared SpriteIcon marker onto its point. This needs AcoountHeaderControl.Start to have
 * set SpriteIcon. Locked cells show a "not yet open" notice.
 */
using UnityEngine;

public class HeardScript : MonoBehaviour
{
    public UISprite CurrentHeard;
    public GameObject CurrentPoint;
    public void SetHeardIcon()
    {
        AcoountHeaderControl.HeardIcon = CurrentHeard.spriteName;
        AcoountHeaderControl.SpriteIcon.transform.localPosition = CurrentPoint.transform.localPosition;
    }

    public void LockHeader()
    {
        NetTip.DelegateButtonClick callback = null;
        NetworkMono.Show("确定", "功能暂未开启！", callback);
    }
}
