/*
 * Mail entry with an attachment, claimed in two requests. A successful read hides the unread
 * marker, marks the mail checked and at once requests the attachment. A successful claim hides the
 * open button, lists the attachment contents in a gift tip and runs the open callback. Both
 * replies arrive in CallBack, which closes the wait overlay before it checks the result.
 */
using System.Collections;
using static ANetworkData;
using UnityEngine;

public class FullEmail : EmailBaseScript
{
    public GameObject RewardPoint;

    public override void Init(SystemMail sm) {
        base.Init(sm);
        // A mail already marked checked gets no open button.
        if (sm.isCheck) {
            btnOpen.gameObject.SetActive(false);
        }
    }

    public void CreateRewardItem(string spriteName, string content) {
        GameObject obj = UITool.createPanel(RewardPoint, "UI/Email/Reward", "Reward", Vector3.one);
        obj.GetComponent<RewardScript>().SetRewardInfo(content, spriteName, null, null);
        RewardPoint.GetComponent<UIGrid>().Reposition();
    }

    public void GetAward() {
        NetworkMono.StartWait();
        TheNet.CreateTheNet(CallBack).MailAward(StaticInfo.Setting.Uid, email.mid, email.attached.attachid);
    }

    protected override void CallBack(short cmd, NetState code, object data) {
        NetworkMono.CloseWait();
        // Connection states other than success only close the overlay.
        if (NetState.ConnectionSuccess == code) {
            switch (cmd) {
                case CMD.CMD_READMAILOFMY: { //阅读邮件
                        HResult mailResult = (HResult)data;
                        if (mailResult.result == 0) {
                            newPoint.SetActive(false);
                            email.isCheck = true;
                            GetAward();//领取附件
                        }
                    } break;
                case CMD.CMD_MAILAWARD: { //领取附件
                        NET_MAILAWARD mailAward = (NET_MAILAWARD)data;
                        if (mailAward.result == 0) {
                            btnOpen.gameObject.SetActive(false);
                            ShowAwardMessage(GetRewardItem(email.attached));
                            OpenCallBack();    //打开邮件后的回调
                        }
                        else {
                            NetworkMono.Show("确定", "领取失败，请稍候再试！", null);
                        }
                        
                    }
                    break;
            }
        }
    }
    public void ShowAwardMessage(System.Collections.ArrayList AwardList){
        GiftBagScript tip=CreateTip();
        // vcontent is static, so each tip replaces the text list shared by every GiftBagScript.
        GiftBagScript.vcontent= new string[AwardList.Count];
        for(int i=0;i<AwardList.Count;i++){
            GiftBagScript.vcontent[i]= AwardList[i].ToString();
        }
        StartCoroutine(tip.CreateTips());
    }
    public GiftBagScript CreateTip(){
        // The tip is parented to the object named "EmailWindow" at its scale and drawn at depth
        // 10; a new tip is created on every call.
        GameObject parent=GameObject.Find("EmailWindow");
        GameObject Tip = UITool.createPanel(parent,"UI/GiftBag/GiftBagTip","GiftBagTip",Vector3.zero,parent.transform.localScale);
        Tip.GetComponent<UIPanel>().depth=10;
        GiftBagScript.parent = parent;
        return Tip.GetComponent<GiftBagScript>();
    }

    //获得附件列表
    private System.Collections.ArrayList GetRewardItem(Attachment attach) {
        System.Collections.ArrayList AwardList = new System.Collections.ArrayList();
        

        if (attach.girls != null && attach.girls.Length > 0) {
            for (int i = 0; i < attach.girls.Length; i++) {
                // A girl reward reads as name + "X" + OtherID*3 + "天", so OtherID 2 gives
                // "...X6天". Null or empty arrays are skipped, and the list keeps the order girls,
                // cars, cards.
                AwardList.Add(attach.girls[i].GirlName + "X" + (attach.girls[i].OtherID * 3) + "天");
            }
        }
        if (attach.pcars != null && attach.pcars.Length > 0) {
            for (int i = 0; i < attach.pcars.Length; i++) {
                // Cars always show a fixed three-day duration.
                AwardList.Add(attach.pcars[i].VehicleName + "X 3 天");
            }
        }
        //卡牌
        if (attach.cards != null && attach.cards.Length > 0) {
            for (int i = 0; i < attach.cards.Length; i++) {
                AwardList.Add(attach.cards[i].FileName + " X " + attach.cards[i].StarNum + "星");
            }
        }
        return AwardList;
    }
}
