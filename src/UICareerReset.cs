/*
 * Paid revive dialog with a draining countdown bar. SetInit shows the price and icon parsed by
 * GiftHandler, fills the bar and starts CountDown. The bar drains in 100 steps, and when it is
 * empty the failure action runs. The button stops the countdown and sends a revive request: 2904
 * in hurricane state, otherwise 2701. Success runs the success action and destroys the dialog. An
 * error shows a result window and resumes the countdown from where it stopped. _isClick blocks
 * clicks before Start and while a request is in flight.
 */
using UnityEngine;

public class UICareerReset : MonoBehaviour {

    public GameObject RightBtn;
    public UISprite SprBg;
    public UISprite SprPayIcon;
    public UILabel LabPayValue;

    [HideInInspector]
    public int State;

    public Transform TranMark;
    public UILabel LabCount;

    private System.Action _resetSuccess;
    private System.Action _resetFailure;

    private float _speed;

    private bool _isClick = false;
	// Use this for initialization
	void Start () {
	    // Covers the screen behind the dialog, then enables the revive button.
	    new CommonCover(gameObject).OpenNotAlpha();
	    _isClick = true;
	}
	
    public void SetInit(string cost) {
        GiftHandler gh = new GiftHandler();
        gh.Init(cost);
        LabPayValue.text = gh.Count;
        SprPayIcon.spriteName = gh.GetGift().PropIConName;
        SprBg.fillAmount = 1;
        // The marker starts half the bar width from the bar's position; e.g. width 200 puts it 100
        // units to the right.
        TranMark.localPosition = SprBg.transform.localPosition + new Vector3(SprBg.width >> 1, 0, 0);
        // One hundredth of the width per tick, so 100 ticks move the marker across the full bar;
        // width 200 gives 2 units per tick.
        _speed = SprBg.width*0.01f;
        // Displays ceil(fill*5): fill 1 shows "5" and fill 0.41 shows ceil(2.05) = "3".
        LabCount.text = Mathf.CeilToInt(SprBg.fillAmount*5).ToString();
        // Ticks begin after 1 second and repeat every 0.03 seconds, so the 100 ticks take about
        // three more seconds.
        InvokeRepeating("CountDown", 1f, 0.03f);
        BtnCallBack.SetCallBack(RightBtn, ResetBtnCallBack);
        
    }

    public void SetResetEventHandle(System.Action resetSuccess, System.Action resetFailure) {
        _resetSuccess = resetSuccess;
        _resetFailure = resetFailure;
    }

    private void ResetBtnCallBack(GameObject obj) {
        if (_isClick)
        {
            _isClick = false;
            CancelInvoke("CountDown");

            // State is only set by GameReset on the hurricane path; otherwise it stays 0 and the
            // 2701 request is used.
            if (State == GameResetConfig.STARE_HURRICANE)
            {
                //复活
                NetWorkGaming.DefaultCenter()
						.NetWorkingNew(2904, ReviveByHurricane);

            }
            else
            {
                //复活
                NetWorkGaming.DefaultCenter()
						.NetWorkingNew(2701, ReviveByEndless);
            }
        }
        
    }

    private void ReviveByEndless(object obj)
    {
        HResult hr = obj as HResult;

        if (hr.result == 0)
        {
            if (_resetSuccess != null)
            {
                _resetSuccess();
            }
            
            Destroy(gameObject);
        }
        else
        {
            // On failure the result window opens and the countdown resumes at the current fill
            // rather than restarting.
            CommonConfirm.ShowWindowForGameReset(hr.result, GameObject.Find("WindownAnchor"));
            InvokeRepeating("CountDown", 1f, 0.03f);
        }
        // Clicks are enabled again after either answer.
        _isClick = true;
    }

    private void ReviveByHurricane(object obj)
    {
        SpeedRespone response = obj as SpeedRespone;
        if (response.result.result == 0)
        {
            if (_resetSuccess != null)
            {
                _resetSuccess();
            }
            Destroy(gameObject);

        }
        else
        {
            CommonConfirm.ShowWindowForGameReset(response.result.result, GameObject.Find("WindownAnchor"));
            InvokeRepeating("CountDown", 1f, 0.03f);
        }
        _isClick = true;
    }
    
    /// <summary>
    /// The check runs before the subtraction, so the failure action fires on the tick after fill
    /// reaches zero, and that tick still subtracts and moves the marker once more.
    /// </summary>
    private void CountDown() {
        if (SprBg.fillAmount <= 0)
        {
            CancelInvoke("CountDown");
            if (_resetFailure != null)
            {
                _resetFailure();
            }
        }
        SprBg.fillAmount -= 0.01f;
        LabCount.text = Mathf.CeilToInt(SprBg.fillAmount*5).ToString();
        TranMark.localPosition -= new Vector3(_speed, 0, 0);
    }
    
}
