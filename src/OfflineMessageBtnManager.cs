/*
 * Offline message dialog: confirming logs an error and exits through OfflineMsgManager, and an
 * optional label shows error code text.
 */
using UnityEngine;

public class OfflineMessageBtnManager : MonoBehaviour {
    public UILabel errorCodeLabel;

	public void OnClickComfirm()
    {
        Debug.LogError("OfflineMessageBtnManager OnClickComfirm 退出游戏!");
        OfflineMsgManager.Instance.Exit();
    }

    public void SetErrorCodeInfo(string info)
    {
        if (errorCodeLabel != null)
        {
            errorCodeLabel.text = info;
            errorCodeLabel.gameObject.SetActive(true);
        }
    }

}
