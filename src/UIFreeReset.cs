/*
 * Free revive prompt. SetCount shows the remaining free count through RESET_FREE_TIP and wires the
 * confirm and back buttons. Confirm sends revive request 2701. Success runs the success action and
 * destroys the prompt. An error shows a result window and then takes the same path as back, which
 * runs the failure action and destroys the prompt. SetResetEventHandle must be called for either
 * action to run.
 */
using UnityEngine;

public class UIFreeReset : MonoBehaviour 
{

    public GameObject BtnBack;
    public GameObject BtnConfirm;
    public GameObject MainViewObj;

    public UILabel LabCount;

    private System.Action _resetSuccess;
    private System.Action _resetFailure;
    // Use this for initialization
	public void SetCount(int count) {
        LabCount.text = string.Format(GameResetConfig.RESET_FREE_TIP, count);
        BtnCallBack.SetCallBack(BtnConfirm, ResetBtnCallBack);
        BtnCallBack.SetCallBack(BtnBack, CanenlBtnCallBack);
    }

    public void SetResetEventHandle(System.Action resetSuccess, System.Action resetFailure) {
        _resetSuccess = resetSuccess;
        _resetFailure = resetFailure;
    }

    private void ResetBtnCallBack(GameObject obj) {
		// Nothing stops a second request from being sent while the first is still pending.
		NetWorkGaming.DefaultCenter().NetWorkingNew(2701, ReviveByTypeCallBack);
    }

    private void CanenlBtnCallBack(GameObject obj) {
        if (_resetFailure != null) {
            _resetFailure();
        }
        Destroy(gameObject);
    }

    private void ReviveByTypeCallBack(object obj) {
        // A direct cast, so a response that is not an HResult throws InvalidCastException.
        HResult hresult = (HResult)obj;
        if (hresult.result == 0) {
            if (_resetSuccess != null) {
                _resetSuccess();
            }
            Destroy(gameObject);
        } else {
            CommonConfirm.ShowWindowForGameReset(hresult.result, GameObject.Find("WindownAnchor"));
            // Passing null reuses the back-button path, which reports failure and removes the
            // prompt.
            CanenlBtnCallBack(null);
        }
    }
}
