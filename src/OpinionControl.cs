/*
 * Feedback form that keeps a live "n/70" character counter through the input's onChange event.
 * Confirm requires at least five characters and otherwise shows a warning dialog. On success it
 * shows a thank-you balloon, refills the input with the placeholder and zeroes the counted length.
 * The shown code sends nothing; confirm only checks the length and updates the UI.
 */
using UnityEngine;

public class OpinionControl : MonoBehaviour {
    public UIInput M_UIInput;
    public UILabel LabProgress;
    public GameObject BtnConfirm;

    private int _curLenght; 
	// Use this for initialization
	void Start () {
        EventDelegate.Add(M_UIInput.onChange, SetProgress);
        BtnCallBack.SetCallBack(BtnConfirm, ConfirmCallBack);
	}

    private void SetProgress()
    {
        // _curLenght is only refreshed through onChange, so ConfirmCallBack sees the length from
        // the last change event.
        _curLenght = M_UIInput.value.Length;
        LabProgress.text = string.Format("{0}/70", _curLenght);
    }

    private void ConfirmCallBack(GameObject obj) {
        StaticInfo.UIMusicSource.PlayEffect(49);
        // Example: four characters trigger the "not enough words" dialog, and five are accepted.
        if (_curLenght < 5)
        {
            StaticInfo.UIMusicSource.PlayEffect(57);
             
            UIDialogBehaviour dialog = UIDialogFactory.CreateDialog(0, gameObject);
            dialog.SetLayer("option");
            dialog.Init("输入字数不够哟，请再详细一点吧！", "返回", null, new UIEventListener.VoidDelegate[] { dialog.Close });

            // The depth is raised by 20 so that the dialog draws above the form.
            dialog.gameObject.GetComponent<UIPanel>().depth += 20;
        }
        else 
        {
            BalloonTipContainer container = new BalloonTipContainer(gameObject);
            container.AddBalloon("提交成功，感谢您的支持！");
            container.SetLayer("option");
            container.Open();

            M_UIInput.value = "请输入Bug或者建议...";
            // Zeroed so that the next confirm fails the five-character check until the player
            // types again.
            _curLenght = 0;
        }
        
    }
}
