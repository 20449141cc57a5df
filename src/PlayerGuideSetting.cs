/*
 * Drives a profile setup panel for gender, avatar and name. Each change is sent through NetQueue,
 * and its callback updates StaticInfo.Setting.pn, saves the profile and refreshes the top bar and
 * this panel. tempSex and tempPhotoIndex hold the pending choice until its reply arrives. Saving
 * the name closes the panel. When a PlayerGuide object exists, it first flags the guide's network
 * component and calls UPLoadStep, so CheckGuide reruns after a successful upload.
 */
using System;
using UnityEngine;

public class PlayerGuideSetting : MonoBehaviour
{
    private const int STATE_OPEN = 0;

    private const int STATE_CLOSE = 1;
	
	private const int defaultGrilPhoto = 3;
	
	/// <summary>
	/// Avatar index applied by SaveAlter when the profile still has avatar 0.
	/// </summary>
	private const int defaultBoyPhoto = 1;

    public UIInput name;

    #region 选择性别
    public GameObject btnEnter;

    public UISprite sprPhoto;

    public SettingCommonBtn[] btnSex;

    /// <summary>
    /// Button for the gender the server has accepted; tempSex holds the clicked button until
    /// EditSexCallback confirms it.
    /// </summary>
    private GameObject currentSex;

    private GameObject tempSex;
    #endregion

    public SelectPhotoFrame photoFrame;
    public GameObject tipPoint;

    private UIDialogBehaviour warnFrame;
    //修改名字
    public GameObject enterName;

    public int tempPhotoIndex;

    public void Start()
    {
        foreach (SettingCommonBtn btn in btnSex)
        {
            btn.SetCallBack(SexCallBack);
        }

        sprPhoto.spriteName = UITool.GetAvatarString(StaticInfo.Setting.pn.avatar);
        name.value = RandomNameManager.DiceName;
        // Gender is converted to bool, so 0 lights btnSex[0] and any nonzero value lights
        // btnSex[1].
        SetBtnStyle(btnSex, currentSex, Convert.ToBoolean(StaticInfo.Setting.pn.gender));
        UIEventListener.Get(sprPhoto.gameObject).onClick = EditSex;
        UIEventListener.Get(enterName).onClick = SaveAlter;
        photoFrame.enterCallback = EditPhoto;
    }

    /// <summary>
    /// 随机名字
    /// </summary>
    /// <param name="go"></param>
    public void RandomName(GameObject go)
    {
        name.value = RandomNameManager.DiceName;
    }
    #region 性别按钮
    private void SetBtnStyle(SettingCommonBtn[] btns, GameObject curObj, bool isOpen)
    {
        // Index 1 stands for a nonzero gender and index 0 for zero, so the array needs at least
        // two buttons.
        btns[1].SetState = isOpen;
        btns[0].SetState = !isOpen;

        // Records the active gender button in the currentSex field.
        curObj = isOpen ? btns[1].gameObject : btns[0].gameObject;
        currentSex = curObj;
    }
    /// <summary>
    /// 修改性别回调方法
    /// </summary>
    /// <param name="data"></param>
    public void EditSexCallback(object data)
    {
        HResult rr = (HResult)data;
        if (rr.result == 0)
        {
            // The choice is committed only on success, so a failed request leaves the previous
            // button shown.
            currentSex = tempSex;

            StaticInfo.Setting.pn.gender = NetWorkTool.GetSexInt(currentSex.name);

            FileOperation.SaveProfile();

            SetBtnStyle(btnSex, currentSex, Convert.ToBoolean(StaticInfo.Setting.pn.gender));
            SetTip("性别修改成功！");

            // Also switches the avatar locally to the new gender's default, the same avatar that
            // SexCallBack sent with the request.
            EditPhotoWin(DialogueStatic.GetDefaultAvatar(StaticInfo.Setting.pn.gender));
        }
        else
        {
            SetTip("性别设置失败！");
        }

    }
    /// <summary>
    /// 修改性别后自动修改头像
    /// </summary>
    /// <param name="index">图片ID</param>
    public void EditPhotoWin(int index)
    {
        StaticInfo.Setting.pn.avatar = index;
        FileOperation.SaveProfile();
        TopMessageControl MessageControl = GameObject.Find("TopMessage/Script/TopMessageControl").GetComponent<TopMessageControl>();
        MessageControl.userIconSetting(UITool.GetAvatarString(index));
        sprPhoto.spriteName = UITool.GetAvatarString(index);
    }
    /// <summary>
    /// 点击修改性别方法
    /// </summary>
    /// <param name="obj"></param>
    public void SexCallBack(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);

        // Clicking the button that is already active sends nothing.
        if (currentSex != obj)
        {
            tempSex = obj;
            NetQueue.GetNetQueue(EditSexCallback, tn => tn.ChangePhotoGender(StaticInfo.Setting.pn.uid, NetWorkTool.GetSexInt(obj.name), DialogueStatic.GetDefaultAvatar(NetWorkTool.GetSexInt(obj.name))));
        }
    }
    #endregion
    #region 头像按钮
    /// <summary>
    /// 选择头像窗口
    /// </summary>
    /// <param name="go"></param>
    public void EditSex(GameObject go)
    {
        PhotoManager photo = NetWorkTool.CreateFactory<PhotoManager>("UI/Setting/ShowFrame", gameObject);
        photo.callback = EditPhoto;
    }

    /// <summary>
    /// 在选定头像后调用
    /// </summary>
    public void EditPhoto(int strPhoto)
    {
        // Kept for EditPhotoCallBack, whose reply carries only a result code.
        tempPhotoIndex = strPhoto;
        
            NetQueue.GetNetQueue(EditPhotoCallBack, tn => tn.ChangeAvatar(StaticInfo.Setting.pn.uid,strPhoto));
        
    }
    /// <summary>
    /// 从选中头像回调
    /// </summary>
    /// <param name="data"></param>
    public void EditPhotoCallBack(object data)
    {
        NET_CHANGE_AVATAR da = (NET_CHANGE_AVATAR)data;
        // A failed reply shows no tip and leaves the avatar unchanged.
        if (da.result == 0)
        {
            SetTip("头像修改成功");

            EditPhotoWin(tempPhotoIndex);
        }
    }
    /// <summary>
    /// 输出信息
    /// </summary>
    /// <param name="text"></param>
    private void SetTip(string text)
    {
        BalloonTipContainer b = new BalloonTipContainer(this.tipPoint);
        b.AddBalloon(text);
        b.Open();
        NGUITools.SetLayer(GameObject.Find("BallonTipContainer(Clone)"), 30);
    }
    #endregion
    #region 验证名字

    private UIDialogBehaviour getWarnFrame
    {
        get
        {
            // The dialog is created once and reused. It goes on the Guide layer while a
            // PlayerGuide object exists, otherwise on option, and its panel depth is raised by 30.
            if (warnFrame == null)
            {
                warnFrame = UIDialogFactory.CreateDialog(UIDialogFactory.DIALOG_WARN, gameObject);
                if (GameObject.Find("PlayerGuide") != null)
                {
                    warnFrame.SetLayer("Guide");
                }
                else
                {
                    warnFrame.SetLayer("option");
                }
                warnFrame.gameObject.GetComponent<UIPanel>().depth += 30;
            }
            return warnFrame;
        }
    }
    /// <summary>
    /// 修改名字
    /// </summary>
    /// <param name="go"></param>
    public void SaveAlter(GameObject go)
    {
        // With no avatar yet, pressing save only sets the default avatar and returns; the name is
        // saved on a later press.
        if (StaticInfo.Setting.pn.avatar == 0)
        {
			tempPhotoIndex = defaultBoyPhoto;
            NetQueue.GetNetQueue(EditPhotoCallBack, tn => tn.ChangeAvatar(StaticInfo.Setting.pn.uid, defaultBoyPhoto));
            return;
        }
        // An unchanged name skips the server call but still hands off to the guide and closes the
        // panel.
        if (name.value.Trim() == StaticInfo.Setting.pn.nickName)
        {
            if (GameObject.Find("PlayerGuide") != null)
            {
                //需要修改名字锁，订阅
                GameObject.Find("PlayerGuide/Script").GetComponent<PlayerGuideManage_mainTask>().playerguideNet.isEditName = true;
                GameObject.Find("PlayerGuide/Script").GetComponent<PlayerGuideManage_mainTask>().playerguideNet.UPLoadStep();
            }
            Destroy(gameObject);
            return;
        }
        // Empty text or the placeholder text shows a warning and keeps the panel open.
        if (String.IsNullOrEmpty(name.value)||name.value=="请点击修改")
        {
            getWarnFrame.Init("姓名不能为空哦！", "返回", null, warnFrame.Close);
            return;
        }
        // Length is checked before trimming, so at most six characters pass: "abcdef" is sent,
        // "abcdefg" is refused.
        if (name.value.Length < 7)
        {
            NetQueue.GetNetQueue(SaveNameCallback, tn => tn.SetName(StaticInfo.Setting.pn.uid, name.value.Trim()));
            return;
        }
        else
        {
            getWarnFrame.Init("名字太长了哦！", "返回", null, getWarnFrame.Close);
        }
    }
    public void SaveNameCallback(object data)
    {
        NET_SETNAME sn = (NET_SETNAME)data;

        if (sn.result == 0)
        {
            StaticInfo.Setting.pn.nickName = name.value;
            FileOperation.SaveProfile();
            TopMessageControl MessageControl = GameObject.Find("TopMessage/Script/TopMessageControl").GetComponent<TopMessageControl>();
            MessageControl.userNameSetting(StaticInfo.Setting.pn.nickName);
            SetTip("名字修改成功");
            // Same guide hand-off as the unchanged-name path in SaveAlter, run only after the
            // server accepts the name.
            if (GameObject.Find("PlayerGuide") != null)
            {
                //需要修改名字锁，订阅
                GameObject.Find("PlayerGuide/Script").GetComponent<PlayerGuideManage_mainTask>().playerguideNet.isEditName = true;
                GameObject.Find("PlayerGuide/Script").GetComponent<PlayerGuideManage_mainTask>().playerguideNet.UPLoadStep();
            }
            Destroy(gameObject);
        }
        else
        {
            // A nonzero result is passed to CommonConfirm, and the panel stays open for another
            // try.
            CommonConfirm.ShowWindow(sn.result, gameObject);
        }
    }
}
#endregion
