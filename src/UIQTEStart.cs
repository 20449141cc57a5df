using UnityEngine;

//Boss战，QTE按扭脚本

public class UIQTEStart : MonoBehaviour
{
    /// <summary>
    /// Kept for the two Init overloads: the int overload drives the tap-and-cooldown mode, the
    /// parameterless one the long-press mode.
    /// </summary>
    public UISprite SprCover;
    public UISprite SprTip;
    public UILabel LabCDTime;
    public BoxCollider Collider;
    private int _time;
    private int _preTime;
    private bool _isPass;
    private bool _isClick = true;

    private void OnDisable()
    {
        // Stops the 0.02 s long-press repeat when the object is disabled, so no boss logic keeps
        // running from a hidden button.
        CancelInvoke("OnPassDoing");
    }

    private void OnDestroy()
    {
        CancelInvoke("CDTiming");
        CancelInvoke("OnPassDoing");
    }

    /// <summary>
    /// 初始化点击按扭
    /// </summary>
    /// <param name="time">冷却时间</param>
    public void Init(int time)
    {
        // _preTime keeps the cooldown length so CDTiming can reset _time to it once a cycle ends.
        _time = _preTime = time;
        LabCDTime.text = _time.ToString();
        BtnCallBack.SetCallBack(gameObject, ClickCallback);
    }

    public void Init()
    {
        SprTip.gameObject.SetActive(true);
        BtnCallBack.SetOnPressCallBack(gameObject, LongPassCallback);
    }

    /// <summary>
    /// 开始冷却计时
    /// </summary>
    public void Timing()
    {
        LabCDTime.gameObject.SetActive(true);
        SprCover.gameObject.SetActive(true);
        // Ticks once a second starting now, so the first tick already shows one less than the
        // cooldown; a cooldown of 5 shows 4,3,2,1,0.
        InvokeRepeating("CDTiming", 0, 1);
    }

    /// <summary>
    /// 计时器
    /// </summary>
    private void CDTiming()
    {
        _time--;
        LabCDTime.text = _time.ToString();
        // At zero the counter is reset to the full cooldown and the button made clickable again
        // before the repeat is cancelled.
        if (_time <= 0)
        {
            _time = _preTime;
            Collider.enabled = true;
            LabCDTime.gameObject.SetActive(false);
            SprCover.gameObject.SetActive(false);
            LabCDTime.text = _time.ToString();
            _isClick = true;
            CancelInvoke("CDTiming");
        }
    }

    /// <summary>
    /// 是否正在CD CD时：true , 经过CD时：false
    /// </summary>
    /// <returns></returns>
    public bool IsCD()
    {
        // _time is reset to _preTime at the end of every cycle, so the running countdown itself
        // tells whether the button is in cooldown.
        return IsInvoking("CDTiming") ? true : false;
    }

    /// <summary>
    /// 关闭长按脚本
    /// </summary>
    public void CloseLongPass()
    {
        CancelInvoke("OnPassDoing");
    }

    /// <summary>
    /// 一般回调方法
    /// </summary>
    /// <param name="obj"></param>
    private void ClickCallback(GameObject obj)
    {
        if (_isClick == true)
        {
            _isClick = false;
            // Any running Invoke on this component, or anger below 100, refuses the tap and
            // restores _isClick so a later tap can try again.
            if (IsInvoking() == true || StaticInfo.brain.carContorl.bossPlay.anger < 100)
            {
                _isClick = true;
                return;
            }
            StaticInfo.brain.bossControl.StartSpecialStageInAngerStat();
            // The collider stays off until CDTiming re-enables it when the cooldown reaches zero.
            Collider.enabled = false;
        }
    }

    /// <summary>
    /// 长按回调方法
    /// </summary>
    /// <param name="obj">游戏物体</param>
    /// <param name="isPass">是否按下</param>
    private void LongPassCallback(GameObject obj, bool isPass)
    {
        _isPass = isPass;
        if (_isPass == true)
        {
            // Calls the long-press logic every 0.02 s for as long as the press is held; release
            // cancels it.
            InvokeRepeating("OnPassDoing", 0, 0.02f);
        }
        else
        {
            CancelInvoke("OnPassDoing");
        }
    }

    /// <summary>
    /// 游戏中点击方法
    /// </summary>
    private void OnPassDoing()
    {
        StaticInfo.brain.bossControl.LongClickQTETimeLogic();
    }
}
