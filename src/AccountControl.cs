/*
 * Drives the account settings panel, showing the avatar, account, nickname and gender from
 * StaticInfo.Setting.pn. It rebuilds the area under listRoot for the selected ACCOUNT_TYPE.
 * Gender, icon and name edits go through PlayerInfoSet, whose success callbacks update the UI and
 * pop a balloon tip. Name editing toggles between a label/Alter pair and an input/Save pair, and
 * both name callbacks return to the label pair. A lazily found static Instance lets other panels
 * switch it back to the main view. A separate CommonTip popup is hidden by FixedUpdate after about
 * two seconds.
 */
using UnityEngine;

public class AccountControl : MonoBehaviour
{
    private const int Gold = 1000;
    /// <summary>
    /// Cached by the Instance getter on first access and reused afterwards.
    /// </summary>
    private static AccountControl mInstance = null;
    public GameObject inputObj;
    public GameObject listRoot;
    public UILabel curEmail;
    public UISprite boyBg;
    public UISprite girlBg;

    public UISprite header;
    public GameObject OldName;
    public GameObject AlterButton;
    public GameObject SaveButton;

    public GameObject CommonTip;
    /// <summary>
    /// True while CommonTip is visible; FixedUpdate only counts down while this is set.
    /// </summary>
    private bool isShowTip = false;
    private ACCOUNT_TYPE accountType;
    private string headerSpriteName;

    /// <summary>
    /// Seconds left before CommonTip hides; set back to 2 when the tip is shown and when it is
    /// hidden.
    /// </summary>
    private float getShowTime = 2.0f;



    /// <summary>
    /// The zero check runs before the subtraction, so the tip hides on the first step after the
    /// counter has reached zero or gone below it. Because the counter is reset to 2 and then
    /// decremented in that same step, SucceedTip resets it to 2 again before the next showing.
    /// </summary>
    void FixedUpdate()
    {
        if (isShowTip)
        {
            if (getShowTime <= 0)
            {
                isShowTip = false;
                CommonTip.SetActive(false);
                getShowTime = 2.0f;
            }
            getShowTime -= Time.deltaTime;
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Shows CommonTip with the given text and restarts the two-second countdown. A new TweenScale
    /// is added on every call and plays a 0.1 second pop from zero scale to full scale.
    /// </summary>
    public void SucceedTip(string content)
    {
        CommonTip.SetActive(true);
        isShowTip = true;
        getShowTime = 2.0f;
        UILabel Label = CommonTip.GetComponentInChildren<UILabel>();
        Label.text = content;
        TweenScale scale = CommonTip.GetComponent<TweenScale>();
        scale = CommonTip.AddComponent<TweenScale>();
        scale.from = Vector3.zero;
        scale.to = Vector3.one;
        scale.duration = 0.1f;
        scale.PlayForward();
    }

    /// <summary>
    /// Lazily looks up the scene's AccountControl through FindObjectOfType and keeps it. It returns
    /// null while none exists in the scene.
    /// </summary>
    public static AccountControl Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType(typeof(AccountControl)) as AccountControl;
            }

            return mInstance;
        }
    }
    // Use this for initialization
    void Start()
    {
        // The panel always opens on the main info view.
        accountType = ACCOUNT_TYPE.MAIN;
        setPanel();
    }

    /// <summary>
    /// 初始化玩家信息
    /// </summary>
    private void initPlayerInfor()
    {
        // The stored avatar id is turned into a sprite name by UITool.GetAvatarString; the account
        // and nickname labels follow.
        header.spriteName = UITool.GetAvatarString(StaticInfo.Setting.pn.avatar);
        //设置账号

        curEmail.text = "当前账号：" + StaticInfo.Setting.AccountNumber;
        //设置姓名
        OldName.GetComponent<UILabel>().text = StaticInfo.Setting.pn.nickName;
        //设置男/女
        if (StaticInfo.Setting.pn.gender == 1)
        {
            // Gender 1 highlights the boy background and 0 the girl background; any other value
            // leaves both sprites as they were.
            boyBg.spriteName = "selectsex";
            girlBg.spriteName = "unselectsex";
        }
        else if (StaticInfo.Setting.pn.gender == 0)
        {
            boyBg.spriteName = "unselectsex";
            girlBg.spriteName = "selectsex";
        }
    }

    /// <summary>
    /// Public entry used by the header picker and by SetIconSuccessCallBack to return to a given
    /// view.
    /// </summary>
    public void controlSetPanel(ACCOUNT_TYPE type)
    {
        accountType = type;
        setPanel();
    }

    /// <summary>
    /// 设置面板
    /// </summary>
    private void setPanel()
    {
        // listRoot is cleared first so that switching views never stacks panels. Only HEADER adds
        // a child afterwards. MAIN refreshes existing widgets, and PASSWORD, EMAIL and ACCOUNT
        // leave the area empty.
        UITool.clearListRootChild(listRoot);
        switch (accountType)
        {
            case ACCOUNT_TYPE.MAIN:
                initPlayerInfor();
                break;
            case ACCOUNT_TYPE.PASSWORD:
                break;
            case ACCOUNT_TYPE.EMAIL:
                break;
            case ACCOUNT_TYPE.ACCOUNT:
                break;
            case ACCOUNT_TYPE.HEADER:
                UITool.createPanel(listRoot, "UI/Setting/Account/HeaderPanel", "HeaderPanel");
                break;
        }
    }

    /// <summary>
    /// Logout is handled entirely by PlayerInfoSet.SetLogout.
    /// </summary>
    public void logoutBtn()
    {
        PlayerInfoSet.SetLogout();
    }

    public void sexBoy()
    {
        // The sprites switch before the request is sent, and the callback only shows a balloon.
        // The highlighted gender is therefore not tied to the server's answer.
        boyBg.spriteName = "selectsex";
        girlBg.spriteName = "unselectsex";
        // Code 1 is boy and 0 is girl, matching the mapping in initPlayerInfor.
        PlayerInfoSet.SetGender(SetGenderSuccessCallBack, listRoot, 1);
    }

    public void sexGirl()
    {
        boyBg.spriteName = "unselectsex";
        girlBg.spriteName = "selectsex";
        PlayerInfoSet.SetGender(SetGenderSuccessCallBack, listRoot, 0);
    }

    private void SetGenderSuccessCallBack()
    {
        BalloonTipContainer container = new BalloonTipContainer(listRoot);
        container.AddBalloon("性别修改成功！");
        container.Open();
    }

    public void headerTexture()
    {
        DebugWrapper.Log("> AccountControl,sexBoy < --- > headerTexture <");
        // Opens the avatar picker panel under listRoot.
        accountType = ACCOUNT_TYPE.HEADER;
        setPanel();
    }

    public void saveHeader(string spriteName)
    {
        // The name is kept so that the success callback can apply it once the server accepts the
        // change.
        headerSpriteName = spriteName;
        PlayerInfoSet.SetIcon(SetIconSuccessCallBack, listRoot, spriteName);
    }

    private void SetIconSuccessCallBack()
    {
        // controlSetPanel(MAIN) then runs initPlayerInfor, which sets header.spriteName again from
        // StaticInfo.Setting.pn.avatar. The sprite finally shown is whatever that stored avatar
        // maps to.
        header.spriteName = headerSpriteName;
        controlSetPanel(ACCOUNT_TYPE.MAIN);

        BalloonTipContainer container = new BalloonTipContainer(listRoot);
        container.AddBalloon("头像修改成功！");
        container.Open();
    }

    public void alter()
    {
        // Swaps the read-only label and Alter button for the input field and Save button.
        inputObj.SetActive(true);
        OldName.SetActive(false);
        SaveButton.SetActive(true);
        AlterButton.SetActive(false);
    }

    public void SaveAlter()
    {
        
        // Empty input and the placeholder text "请点击修改" are both rejected with a warning dialog.
        string inputType = inputObj.GetComponent<UIInput>().value;
        if (string.IsNullOrEmpty(inputType) || inputType == "请点击修改")
        {
            StaticInfo.UIMusicSource.PlayEffect(57);
            UIDialogBehaviour dialog = UIDialogFactory.CreateDialog(0, listRoot);
            dialog.SetLayer("option");
            dialog.Init("姓名不能为空哦！", "返回", null, new UIEventListener.VoidDelegate[] { dialog.Close });

            // The panel depth is raised by 30 so that the dialog draws above the settings panel.
            dialog.gameObject.GetComponent<UIPanel>().depth += 30;
            return;

        }
        int currentLength = inputObj.GetComponent<UIInput>().value.Length;

        // Empty text has already returned above, so the accepted lengths are 1 to 6 characters.
        // For example, a 7-character name falls through to the "too long" dialog.
        if (currentLength <= 6 && currentLength >= 0)
        {
            PlayerInfoSet.SetName(SetNameSuccessCallBack, SetNameFailureCallBack, listRoot,
                inputObj.GetComponent<UIInput>().value);
        }
        else
        {
            StaticInfo.UIMusicSource.PlayEffect(57);
            UIDialogBehaviour dialog = UIDialogFactory.CreateDialog(0, listRoot);
            dialog.SetLayer("option");
            dialog.Init("名字太长了哦！", "返回", null, new UIEventListener.VoidDelegate[] { dialog.Close });

            dialog.gameObject.GetComponent<UIPanel>().depth += 30;
        }
    }

    private void SetNameSuccessCallBack()
    {
        // Reuses the failure handler to leave edit mode and reload the label before showing the
        // success balloon.
        SetNameFailureCallBack();
        BalloonTipContainer container = new BalloonTipContainer(listRoot);
        container.AddBalloon("名字修改成功！");
        container.Open();
    }

    private void SetNameFailureCallBack()
    {
        // Deselects the input and shows StaticInfo.Setting.pn.nickName again, then restores the
        // label/Alter view.
        inputObj.GetComponent<UIInput>().isSelected = false;
        OldName.GetComponent<UILabel>().text = StaticInfo.Setting.pn.nickName;
        inputObj.SetActive(false);
        SaveButton.SetActive(false);
        AlterButton.SetActive(true);
        OldName.SetActive(true);
    }
}
