/*
 * Tab for friend strength gifts. The static Power list is filled from message packets and keeps
 * only STRENGTH_GIFT entries. When type is set and MessageManger.isShow is true, entries are also
 * queued for AddPushItem to turn into rows later. Init builds the rows and wires the take-all
 * button. Single and take-all claims go through NetQueue, whose callbacks remove entries and
 * refresh the counter. The static isRefreshNubmer flag makes Update run the base update once after
 * new data arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MessagePower : MessageItemBase
{

    /// <summary>
    /// pushListPower is created inside the Power getter. AddPowerItem calls Power.Add before
    /// pushListPower.Add, so the queue exists before it is first used.
    /// </summary>
    private static List<Messages> listPower = null;
    public static List<Messages> Power
    {
        get
        {
            if (null == listPower)
            {
                listPower = new List<Messages>();
                pushListPower = new List<Messages>();
            }
            return listPower;
        }
    }

    private static List<Messages> pushListPower;

    public GameObject allGiveBtn;

    protected static bool isRefreshNubmer = false;


    /// <summary>
    /// A null messageList means the packet is itself a single message, which
    /// NetWorkTool.CreateMesage converts.
    /// </summary>
    public static void AddPower(NET_GETMSG tempList, bool type)
    {
        if (null == tempList)
        {
            return;
        }

        if (null == tempList.messageList)
        {
            AddPowerItem(NetWorkTool.CreateMesage(tempList), type);
        }
        else
        {
            for (int i = 0; i < tempList.messageList.Length; i++)
            {
                AddPowerItem(tempList.messageList[i], type);
            }
        }
        isRefreshNubmer = true;

        StaticInfo.Setting.IsPuchEmail = true;
    }

    /// <summary>
    /// Entries of any other type are dropped without notice.
    /// </summary>
    public static void AddPowerItem(Messages ms, bool type)
    {
        if (ms.type == MESSAGE_TYPE.STRENGTH_GIFT.ToString())
        {
            Power.Add(ms);

            if (type && MessageManger.isShow)
            {
                pushListPower.Add(ms);
            }
        }
    }

    public override void Init()
    {
        CreateItem(Power);
        UIEventListener.Get(allGiveBtn).onClick = GetAllPower;
        RefreshNumber();
    }

    public void CreateItem(List<Messages> tempList)
    {
        // Loads newest-last in reverse. The refresh runs once every load has finished.
        int remaining = tempList.Count;
        for (int i = tempList.Count - 1; i >= 0; i--)
        {
            NetWorkTool.LoadPrefab<MessageItemChild>("MessageItem", grid.gameObject, delegate(MessageItemChild mic, object[] array)
            {
                Count--;
                mic.name = "power:" + Count;
                // The row index comes back in array[0], because LoadPrefab is given i as its extra
                // argument. tempList is captured by the callback, so it must not change while
                // loads are pending.
                mic.SetPower(tempList[(int)array[0]], this);

                remaining--;
                if (remaining == 0)
                {
                    grid.Reposition();
                    RefreshNumber();
                }
            }, i);
        }
    }

    public override void AddPushItem()
    {
        // Passes a copy, so clearing pushListPower right after does not empty the list that
        // pending loads read.
        CreateItem(new List<Messages>(pushListPower));
        pushListPower.Clear();
    }

    public override void RefreshNumber()
    {
        // Caps the shown count at 99. For example, 150 gifts show "99".
        messageNumber.text = Power.Count > 99 ? 99.ToString() : Power.Count.ToString();

        if (Power.Count <= 0)
        {
            title.SetActive(true);
            messageNumber.gameObject.SetActive(false);
            allGiveBtn.SetActive(false);
        }
        else
        {
            title.SetActive(false);
            messageNumber.gameObject.SetActive(true);
            allGiveBtn.SetActive(true);
        }

        base.RefreshNumber();
    }

    public override void Open(MessageItemChild mc)
    {
        currentItem = mc;
        // The request is queued through NetQueue, and GiveCallback receives the reply.
        NetQueue.GetNetQueue(GiveCallback, delegate(TheNet tn)
        {
            tn.GetFriendPower(StaticInfo.Setting.Uid, mc.pw.mid);
        });
    }

    public void GetAllPower(GameObject go)
    {
        NetQueue.GetNetQueue(GiveAllCallBack, delegate(TheNet tn)
        {
            tn.GetAllFriendPower(StaticInfo.Setting.Uid);
        });
    }

    public void GiveCallback(object data)
    {
        HResult hr = (HResult)data;

        if (hr.result == NetWorkTool.SUCCESS_RESULT_CODE)
        {
            // Reads the strength from currentItem before DestoryItem removes it.
            NetWorkTool.AddCommonTip(tipParent, "你领取了" + currentItem.pw.strength + "体力");
            DestoryItem();
        }
        else
        {
            CommonConfirm.ShowWindow(hr.result, tipParent);
        }
    }

    private UIDialogBehaviour warnFrame;
    /// <summary>
    /// Creates the dialog lazily on the "email" layer and raises its panel depth by 30 over the
    /// value the factory gave it.
    /// </summary>
    private UIDialogBehaviour getWarnFrame
    {
        get
        {
            if (null == warnFrame)
            {
                warnFrame = UIDialogFactory.CreateDialog(0, gameObject);
                warnFrame.SetLayer("email");
                warnFrame.gameObject.GetComponent<UIPanel>().depth += 30;
            }
            return warnFrame;
        }
    }

    public void GiveAllCallBack(object data)
    {
        HResult hr = (HResult)data;
        if (hr.result == NetWorkTool.SUCCESS_RESULT_CODE)
        {
            // AddAllPower must run before Power.Clear, or the sum would be 0.
            NetWorkTool.AddCommonTip(tipParent, "你领取了" + AddAllPower() + "点体力");
            NetWorkTool.DestoryChild(grid.transform);
            Power.Clear();
            RefreshNumber();
        }
        else
        {
            CommonConfirm.ShowWindow(hr.result, tipParent);
        }
    }

    public int AddAllPower()
    {
        // For example, three gifts of 5 strength each give 15.
        int _power = 0;
        foreach (Messages item in Power)
        {
            _power += item.strength;
        }
        return _power;
    }

    /// <summary>
    /// The flag is static, so one data arrival triggers the base update once, in whichever instance
    /// updates first.
    /// </summary>
    public override void Update()
    {
        if (isRefreshNubmer)
        {
            base.Update();
            isRefreshNubmer = false;
        }
    }

    private void DestoryItem()
    {
        // Uses the backing field directly. It is non-null here because Init has already read
        // Power.
        listPower.Remove(currentItem.pw);
        RefreshNumber();
        StartCoroutine(currentItem.DestoryGO());
    }

    public void CrateTip(string str)
    {
        // Looks up "EmailPanelTip" by name on every call, which needs that object to be active in
        // the scene.
        BalloonTipContainer btc = new BalloonTipContainer(GameObject.Find("EmailPanelTip"));
        btc.AddBalloon(str);
        btc.Open();
    }
}
