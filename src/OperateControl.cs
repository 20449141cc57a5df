/*
 * Lets the player pick one of two in-game control layouts, indexed by
 * StaticInfo.Setting.gamingButtonState. The SelectObj marker is reparented under the chosen
 * button. Picking the current layout does nothing. A new choice is saved through
 * GameSet.SetControlStyle and confirmed with a balloon that names the index, e.g. "操作1修改成功！". Only
 * the middle button plays the click effect.
 */
using UnityEngine;
public class OperateControl : MonoBehaviour
{
    public GameObject SelectObj;
    public GameObject[] BtnObjs;


    void Start()
    {
        // The stored state is used directly as an index, so it must be 0 or 1.
        UITool.SetParent(SelectObj, BtnObjs[StaticInfo.Setting.gamingButtonState]);

        BtnCallBack.SetCallBack(BtnObjs[0], OperateMiddleCallBack);
        BtnCallBack.SetCallBack(BtnObjs[1], OperateBottomCallBack);
    }

    private void OperateMiddleCallBack(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        SetSelect(0);
    }

    private void OperateBottomCallBack(GameObject obj)
    {
        SetSelect(1);
    }

    /// <summary>
    /// Compared with the stored setting, which GameSet.SetControlStyle is expected to update for
    /// the next comparison.
    /// </summary>
    private void SetSelect(int state) {
        if (StaticInfo.Setting.gamingButtonState == state)
            return;

        UITool.SetParent(SelectObj, BtnObjs[state]);
        GameSet.SetControlStyle(state);

        BalloonTipContainer container = new BalloonTipContainer(gameObject);
        container.AddBalloon(string.Format("操作{0}修改成功！", state));
        container.Open();
    }
}
