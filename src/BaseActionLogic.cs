/*
 * Holds the CarControl that a per-car effect component acts on and gives subclasses a per-frame
 * check, called at the start of FixedUpdate, that says whether to skip their logic.
 */
using UnityEngine;

/// <summary>
/// Base action logic. ResetAction()->ReturnGame()->UpdateStatistcs()->ControlLogic()->Action()->UpdateUI()
/// </summary>
public class BaseActionLogic : MonoBehaviour  {

	public CarControl carControl;
    # region 公共方法
    /// <summary>
    /// 设置CarControl.
    /// </summary>
    /// <param name="ctrl">Ctrl.</param>
    public void SetCarControl (CarControl ctrl)
    {
        // A null argument leaves the current carControl unchanged.
        if (ctrl == null)
        {
            return;
        }
        carControl = ctrl;
    }
    # endregion

    # region Private

    /// <summary>
    /// Base Return logic.
    /// </summary>
    protected bool BaseReturnGame ()
    {
        // Returns true to skip this frame: no car, game paused, operation not begun or not in
        // operation, or car status Die; false only when every check passes.
        if (carControl == null)
        {
            return true;
        }

        if (StaticInfo.IsPauseGame)
        {
            return true;
        }

        if (!StaticInfo.IsBeginOperationStatus && carControl.brain.isOperationGame)
        {
            return true;
        }

        if (!StaticInfo.IsBeginOperationStatus || !carControl.brain.isOperationGame)
        {
            return true;
        }

        if (carControl.carStatus.curStatus == (int)CarStatus.status.Die)
        {
            return true;
        }

        return false;
    }
    # endregion
}
