/*
 * Runs the guide window where the player picks a nickname, a sex and an avatar, pushes the changes
 * to the server, and mirrors confirmed values into the saved profile and the top bar. Start
 * registers the window for socket messages, wires the buttons and builds the avatar grid. Clicks
 * only change the local selection held in sex and tempPhoto. SaveAlter validates the name and
 * sends the sex/avatar request and the rename request. Process handles the replies and destroys
 * the window once the rename succeeds, and OnDestroy removes the registration.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
public class PlayerGuideSettingPhoto :MonoBehaviour, INetworkProcessor {
    const int STATE_OPEN = 0; //
    const int STATE_CLOSE = 1; //关闭窗口
    public UnityEngine.Transform selectFrame;
    /// <summary>
    /// Avatar id currently chosen in the window; it is sent to the server on submit and saved
    /// locally only after the server confirms.
    /// </summary>
    private int tempPhoto;
    public UIGrid grid;
    private PhotoItem pi;
    /// <summary>
    /// The sex button object that is currently selected. Init and the submit path read its name
    /// through NetWorkTool.GetSexInt, so it must be set before Init runs.
    /// </summary>
    private GameObject sex;
    private GameObject tempCurrentSex;
    public GameObject tipPoint;
    public SettingCommonBtn[] btnSex;
    public UIInput name;
    /// <summary>
    /// The getter returns true every time, and assignments are ignored.
    /// </summary>
    public bool Enabled {
        get { return true; }
        set {}
    }	
    public bool Process(CSocketMsg msg) {
        switch(msg.Header.Cmd) {
        case CMD.CMD_SETNAME:	
            NET_SETNAME setName = msg.ToObject<NET_SETNAME>();
            // Result 0 is success: the typed name is saved and shown, the guide step is reported
            // when a PlayerGuide object exists, and the window is destroyed.
            if(setName.result==0) {
                EditNameWin(name.value);
                NetWorkTool.AddCommonTip(tipPoint,"名字修改成功",30);
                if(GameObject.Find("PlayerGuide")!=null) {
                    StaticInfo.playerguideManage.playerguideNet.isEditName = true;
                    StaticInfo.playerguideManage.playerguideNet.UPLoadStep();
                }

                GameObject.Destroy(this.gameObject);
            
            } else {
                // Result 169 means the name is taken. The window stays open for another try, and
                // false is returned here, the same value as for commands this method does not
                // handle.
                if(setName.result==169) {
                    NetWorkTool.AddCommonTip(tipPoint,"名称已存在！",30);
                    return false;
                }
                else
                    CommonConfirm.ShowWindow(setName.result,tipPoint);
            }
            return true;
        
        // The combined sex-and-avatar reply is handed to EditSexCallback.
        case CMD.CMD_CHANGE_SEXAVATAR:							
            HResult sexResult = msg.ToObject<HResult>();
			EditSexCallback(sexResult);
            return true;
        
        case CMD.CMD_CHANGE_AVATAR:	
            NET_CHANGE_AVATAR changePhoto = msg.ToObject<NET_CHANGE_AVATAR>();
            if (changePhoto.result == 0) {
                NetWorkTool.AddCommonTip(tipPoint, "头像修改成功", 30);
                // tempPhoto still holds the avatar picked before submitting, so that id becomes
                // the saved avatar.
                EditPhotoWin(tempPhoto);
            }
            return true;
        }
        return false;
    }
    void OnDestroy() {
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
    }

    void Start() {
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);

        foreach (var item in btnSex)
            item.SetCallBack(SexOnClick);

        // The dice button refills the name box with a random name; the submit button runs
        // SaveAlter.
        UIEventListener.Get(transform.Find("BtnDice").gameObject).onClick=RandomName;
        UIEventListener.Get(transform.Find("SubmitButton").gameObject).onClick=SaveAlter;
        // The saved gender picks the initial sex button: nonzero selects btnSex[1], zero selects
        // btnSex[0]. This sets sex before Init needs it.
        SetBtnStyle(btnSex,ref sex,Convert.ToBoolean(StaticInfo.Setting.pn.gender));
        tempPhoto=StaticInfo.Setting.pn.avatar;
       
        Init();
        // Stores "我" as the profile nickname and shows it in the top bar, so SaveAlter treats the
        // input as unchanged only when it equals "我".
        EditNameWin("我");
        name.value=RandomNameManager.DiceName;
    }

    /// <summary>
    /// 随机昵称
    /// </summary>
    /// <param name="go"></param>
    public void RandomName(GameObject go) {
        StaticInfo.UIMusicSource.PlayEffect(49);
        name.value=RandomNameManager.DiceName;
    }

    /// <summary>
    /// Hides the selection frame and moves it under the window before the grid is emptied, since it
    /// may sit under an old PhotoItem that CreatePhotoItem destroys. It then restyles the sex
    /// buttons and rebuilds the grid for the selected sex at VIP level 0.
    /// </summary>
    public void Init() {
        selectFrame.gameObject.SetActive(false);
        selectFrame.transform.parent=transform;
        SetBtnStyle(btnSex,ref sex,Convert.ToBoolean(NetWorkTool.GetSexInt(sex.name))); 
        StartCoroutine(CreatePhotoItem(grid,0,tempPhoto,NetWorkTool.GetSexInt(sex.name),SetSelectFramePosition,PhotoItemOnClick,selectFrame));
    }



    /// <summary>
    /// Moves the selection frame onto the given avatar item, centred, and shows it.
    /// </summary>
    public void SetSelectFramePosition(GameObject go) {
        selectFrame.transform.parent=go.transform;
        selectFrame.transform.localPosition=Vector3.zero;
        selectFrame.gameObject.SetActive(true);

    }
    /// <summary>
    /// 创建头像item
    /// </summary>
    /// <returns>The photo item.</returns>
    /// <param name="tfParent">UIgrid</param>
    /// <param name="vipLevel">用户的vip等级</param>
    /// <param name="avatar">默认选择的头像</param>
    /// <param name="sex">性别</param>
    /// <param name="findCallback">找到标记头像默认位置回调</param>
    /// <param name="callback">头像点击回调</param>
    /// <param name="tf">光标</param>
    public static IEnumerator CreatePhotoItem(UIGrid tfParent,int vipLevel,int avatar,int sex,Action<GameObject> findCallback,Action<PhotoItem> callback,Transform tf=null) {
        // Clears the old items, then waits for the end of the frame and yields once more before
        // reading configs, giving the pending destruction of the old items time to complete.
        NetWorkTool.DestoryChild(tfParent.transform);
        yield return new WaitForEndOfFrame();
        yield return 1;
        NPCProperty photoConfigList=DialogueStatic.GetNpcProperty;
        for(int i=0;i<photoConfigList.modelUserAvatar.Count;i++) {
            DIALOGUENPCCONFIG config=photoConfigList.modelUserAvatar[i];
            // Only avatars of the requested sex with vipLevel no higher than the given level are
            // shown; Init passes 0.
            if(config.sex==sex&&config.vipLevel<=vipLevel) {
                Debug.LogError(config.sex+"   "+sex+"   "+config.id);
                // Each match loads a PhotoItem under the grid, with the config carried in the
                // object array and read back as array[0]. The grid is repositioned after every
                // item, and the item whose id equals avatar is passed to findCallback, which
                // places the selection frame.
                NetWorkTool.LoadPrefab<PhotoItem>("PhotoItem",tfParent.gameObject,(pi,array)=> {
                    NGUITools.SetLayer(pi.gameObject,30);
                    pi.Init((DIALOGUENPCCONFIG)array[0],callback);
                    tfParent.Reposition();
                    if(pi.photoConfig.id==avatar) {
                        findCallback(pi.gameObject);
                    }
                },new object[]{config});
            }
        }
    }


    /// <summary>
    /// Accepts a non-empty name whose UTF-16 size is at most 14 bytes, that is, seven UTF-16 code
    /// units: seven Chinese characters pass, eight are rejected as too long.
    /// </summary>
    public static bool IsName(string name, GameObject tfPosition,int layer) {
        if(string.IsNullOrEmpty(name)) {
            NetWorkTool.AddCommonTip(tfPosition,"姓名不能为空哦！",layer);
            return false;
        }
        if(Encoding.Unicode.GetByteCount(name)>14) {
            NetWorkTool.AddCommonTip(tfPosition,"名字太长了哦！",layer);
            return false;
        }
        return true;
    }

    /// <returns><c>true</c> if this instance check name the specified name tfPosition layer; otherwise, <c>false</c>.</returns>
    /// <param name="name">Name.</param>
    /// <param name="tfPosition">Tf position.</param>
    /// <param name="layer">Layer.</param>
    public static bool CheckName(string name, GameObject tfPosition,int layer) {
        // Only the exact empty string is caught here; a name made of spaces goes on and fails
        // every pattern below.
        if(name==string.Empty) {
            NetWorkTool.AddCommonTip(tfPosition,"名称不能为空！",layer);
            return false;
        }
        Debug.LogError(name+"  "+Regex.IsMatch(name,"^[0-9]*$"));
        Debug.LogError(name.Length);
        //数字
        if(Regex.IsMatch(name,"^[0-9]*$")) {
            if(name.Length>2&&name.Length<8) {
                return true;
            }
            NetWorkTool.AddCommonTip(tfPosition,"纯数字长度应在3-7！",layer);
            return false;
        }
        //字母
        if(Regex.IsMatch(name,"^[A-Za-z]+$")) {
            if(name.Length>1&&name.Length<15) {
                return true;
            }
            NetWorkTool.AddCommonTip(tfPosition,"纯英文长度应在2-14！",layer);
            return false;
        }
        //汉字
        if(Regex.IsMatch(name,"^[\u4e00-\u9fa5]+$")) {
            if(name.Length>1&&name.Length<8) {
                return true;
            }
            NetWorkTool.AddCommonTip(tfPosition,"纯中文长度应在2-7！",layer);
            return false;
        }
        NetWorkTool.AddCommonTip(tfPosition,"昵称只能是纯中文、纯英文或纯数字哦！",layer);
        return false;
    }

    /// <summary>
    /// 保存设置
    /// </summary>
    /// <param name="go"></param>
    public void SaveAlter(GameObject go) {
        StaticInfo.UIMusicSource.PlayEffect(50);
        // The trimmed input is compared with the saved nickname. When they are equal, the guide
        // step is reported and the window closes without sending any sex or avatar request.
        if(name.value.Trim()==StaticInfo.Setting.pn.nickName) {    //未更改昵称
            if(GameObject.Find("PlayerGuide")!=null) {
                StaticInfo.playerguideManage.playerguideNet.isEditName = true;
                StaticInfo.playerguideManage.playerguideNet.UPLoadStep();
            }
            GameObject.Destroy(this.gameObject);
        } else {
            if(CheckName(name.value,tipPoint,30)) {
                // The sex/avatar request is sent first, then the rename with the trimmed name.
                SexCallBack(null);
                SetName(StaticInfo.Setting.pn.uid,name.value.Trim());
            }
        }
    }
    /// <summary>
    /// Handles a rename reply already decoded to NET_SETNAME, in the same way as the CMD_SETNAME
    /// branch of Process.
    /// </summary>
    public void EditNameCallback(object data) {
        NET_SETNAME setName=(NET_SETNAME)data;
        if(setName.result==0) {
            EditNameWin(name.value);
            NetWorkTool.AddCommonTip(tipPoint,"名字修改成功",30);
            if(GameObject.Find("PlayerGuide")!=null) {
                StaticInfo.playerguideManage.playerguideNet.isEditName=true;
                StaticInfo.playerguideManage.playerguideNet.UPLoadStep();
            }
            GameObject.Destroy(this.gameObject);
            
        } else {
            if(setName.result==169)
                NetWorkTool.AddCommonTip(tipPoint,"名称已存在！",30);
            else
                CommonConfirm.ShowWindow(setName.result,tipPoint);
        }
    }

    /// <summary>
    /// 选择头像回调 修改光标位置
    /// </summary>
    /// <param name="pi"></param>
    public void PhotoItemOnClick(PhotoItem pi) {
        StaticInfo.UIMusicSource.PlayEffect(49);
        SetSelectFramePosition(pi.gameObject);
        // Only the local choice changes here: the id is derived from the item's sprite name and is
        // sent on submit.
        tempPhoto=UITool.GetAvatarInt(pi.sprPhoto.spriteName);

    }
    /// <summary>
    /// 更改头像回调
    /// </summary>
    /// <param name="data"></param>
    public void EditPhotoCallback(object data) {
        NET_CHANGE_AVATAR changePhoto=(NET_CHANGE_AVATAR)data;
        if(changePhoto.result==0) {
            NetWorkTool.AddCommonTip(tipPoint,"头像修改成功",30);
            EditPhotoWin(tempPhoto);
        } 
    }


    /// <summary>
    /// Saves the nickname to the profile and updates the top bar; the object
    /// TopMessage/Script/TopMessageControl must exist when this is called.
    /// </summary>
    public static void EditNameWin(string name) {
        StaticInfo.Setting.pn.nickName=name;
        FileOperation.SaveProfile(); //设置存储
        TopMessageControl message=GameObject.Find("TopMessage/Script/TopMessageControl").GetComponent<TopMessageControl>();
        message.userNameSetting(StaticInfo.Setting.pn.nickName);  //名称初始化

    }

    public static void EditPhotoWin(int index) {
        StaticInfo.Setting.pn.avatar=index;
        FileOperation.SaveProfile(); //设置存储
        TopMessageControl message=GameObject.Find("TopMessage/Script/TopMessageControl").GetComponent<TopMessageControl>();
        message.userIconSetting(UITool.GetAvatarString(index));

    }
    /// <summary>
    /// Saves the gender, then sets and saves that gender's default avatar through EditPhotoWin.
    /// </summary>
    public static void EditSexWin(int gender) {
        StaticInfo.Setting.pn.gender=gender;
        FileOperation.SaveProfile(); //设置存储
        EditPhotoWin(DialogueStatic.GetDefaultAvatar(StaticInfo.Setting.pn.gender));
    }

    public void EditSexCallback(object data) {
        HResult share=(HResult)data;
        if(share.result==0) {
            // EditSexWin installs the default avatar for the new sex, and the next call replaces
            // it with the chosen tempPhoto, so the chosen avatar is the one that stays saved.
            EditSexWin(NetWorkTool.GetSexInt(sex.name));
            
            EditPhotoWin(tempPhoto);
            

        } else {
            NetWorkTool.AddCommonTip(tipPoint,"性别修改失败",30);
        }
    }

    /// <summary>
    /// Needs at least two buttons. isOpen true turns btns[1] on and btns[0] off and points curObj
    /// at btns[1]; false does the reverse.
    /// </summary>
    private void SetBtnStyle(SettingCommonBtn[] btns,ref GameObject curObj,bool isOpen) {
        btns[1].SetState=isOpen;
        btns[0].SetState=!isOpen;
        curObj=isOpen? btns[1].gameObject : btns[0].gameObject;
    }
    public void SexOnClick(GameObject obj) {
       StaticInfo.UIMusicSource.PlayEffect(49);
        // Clicking the sex that is already selected only plays the sound. A new sex resets
        // tempPhoto to that sex's default avatar and rebuilds the grid.
        if(sex!=obj) {
            sex=obj;
            tempPhoto=DialogueStatic.GetDefaultAvatar(NetWorkTool.GetSexInt(obj.name));
            Init();
        }       
    }
    /// <summary>
    /// Sends at most one request. A combined sex-and-avatar change goes out when the selected sex
    /// differs from the saved gender; otherwise an avatar change goes out when tempPhoto differs
    /// from the saved avatar; otherwise nothing is sent.
    /// </summary>
    public void SexCallBack(GameObject obj) {
        //修改性别 先更改性别 再更改头像
        if(NetWorkTool.GetSexInt(sex.name)!=StaticInfo.Setting.pn.gender)
            ChangePhotoGender(StaticInfo.Setting.pn.uid,NetWorkTool.GetSexInt(sex.name),tempPhoto);
        //修改头像
        else if(StaticInfo.Setting.pn.avatar!=tempPhoto)
            ChangeAvatar(StaticInfo.Setting.pn.uid,tempPhoto);
    }
    /// <summary>
    /// Each sender builds its request for the given uid and hands it to the shared socket; the
    /// returned true does not depend on the send.
    /// </summary>
    public bool SetName(string uid,string newNickName) {
        NET_SETNAME request=new NET_SETNAME();
        request.uid=uid;
        request.newNickName=newNickName;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_SETNAME,request);
        return true;

    }
    public bool ChangePhotoGender(string uid,int gender,int avatar) {
        NET_CHANGE_AVATARSEX request=new NET_CHANGE_AVATARSEX();
        request.uid=uid;
        request.gender=gender;
        request.avatar=avatar;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_CHANGE_SEXAVATAR,request);
        return true;
    }

    public bool ChangeAvatar(string uid,int avatar) {
        NET_CHANGE_AVATAR request=new NET_CHANGE_AVATAR();
        request.uid=uid;
        request.avatar=avatar;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_CHANGE_AVATAR,request);
        return true;
    }
}
