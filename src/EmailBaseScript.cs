/*
 * Base for a mail entry: Init stores the mail, hooks the open button to OpenEmail, shows the body
 * and shows the unread marker only while the mail is unchecked. OpenEmail shows the wait overlay
 * and sends a read request whose reply goes to the subclass's CallBack.
 */
using System;
using static ANetworkData;
using UnityEngine;

public abstract class EmailBaseScript : MonoBehaviour {
    //保存邮件协议数据
    protected SystemMail email;
    //邮件内容
    public UILabel lblContent;
    //小红点
    public GameObject newPoint;
    //打开邮件后的回调
    public Action OpenEamilCallBack;
    //打开邮件
    public UIButton btnOpen;

    public void OpenCallBack() {
        if (OpenEamilCallBack != null) {
            OpenEamilCallBack();
        }
    }

    public virtual void OpenEmail() {
        NetworkMono.StartWait();
        TheNet.CreateTheNet(CallBack).ReadMail(StaticInfo.Setting.Uid, email.mid);
    }

    public virtual void Init(SystemMail sm) {
        EventDelegate.Add(btnOpen.onClick, OpenEmail);
        email = sm;
        lblContent.text = sm.body;
        newPoint.SetActive(!sm.isCheck);
    }

    //用于接收网络返回的数据
    protected abstract void CallBack(short cmd, NetState code, object data);

    protected virtual void Start () {
	
    }
}
