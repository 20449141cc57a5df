/*
 * Self-contained mail entry with an attachment. Start hooks RewardBtn to OpenEmail, which sends a
 * read request only for an unchecked mail. A successful read marks the mail checked and requests
 * the award using systemID and attachID. A successful claim finds the matching attachment in
 * StaticInfo.Setting.Emails, shows its items in a cached gift tip and then calls the refresh
 * delegate, while failed connections offer a retry of the request that failed.
 */
using static ANetworkData;
using UnityEngine;

public class FullEmailScript : MonoBehaviour
{

    public GameObject EmailContent;
    public GameObject RewardPoint;
    public GameObject NewEmail;
    public GameObject RewardBtn;
    /// <summary>
    /// GetAward sends this and attachID rather than email.mid, and it sends nothing if either is
    /// empty.
    /// </summary>
    public string systemID;
    public string attachID;
    //用于刷新邮件列表
    public FullEmailDelegate fullEmailScript;
    public SystemMail email;

    /// <summary>
    /// Filled by getRewardItem just before getAward reads it; getAward needs it to be set.
    /// </summary>
    public System.Collections.ArrayList AwardList;
    public delegate void FullEmailDelegate();
    public GameObject GiftBagTip;

    public int getGold;
    public int getDiamond;
    void Start()
    {
        EventDelegate.Add(RewardBtn.GetComponent<UIButton>().onClick, OpenEmail);

    }

    public void InitialFullEmail(string content, bool isNew, SystemMail email)
    {
        this.email = email;
        // isNew drives both the new marker and the reward button, so a read mail shows neither.
        NewEmail.SetActive(isNew);
        RewardBtn.SetActive(isNew);
        EmailContent.GetComponent<UILabel>().text = content;
    }

    public void CreateRewardItem()
    {
        // Adds a reward entry from the prefab without filling in its contents.
        UITool.createPanel(RewardPoint, "UI/Email/Reward", "Reward", Vector3.one);
        RewardPoint.GetComponent<UIGrid>().Reposition();
    }

    public void CreateRewardItem(string spriteName, string content)
    {
        GameObject obj = UITool.createPanel(RewardPoint, "UI/Email/Reward", "Reward", Vector3.one);
        obj.GetComponent<RewardScript>().SetRewardInfo(content, spriteName, null, null);
        RewardPoint.GetComponent<UIGrid>().Reposition();
    }

    public void OpenEmail()
    {

        // A checked mail sends nothing, so pressing the button again does not repeat the read.
        if (!email.isCheck)
        {
            NetworkMono.StartWait();
            TheNet.CreateTheNet(CallBack).ReadMail(StaticInfo.Setting.Uid, email.mid);
        }

    }

    public void GetAward()
    {
        if (string.IsNullOrEmpty(systemID) || string.IsNullOrEmpty(attachID))
        {
            return;
        }
        NetworkMono.StartWait();
        TheNet.CreateTheNet(CallBack).MailAward(StaticInfo.Setting.Uid, systemID, attachID);
    }
    public void CallBack(short cmd, NetState code, object data)
    {
        // The wait overlay is closed only on a successful connection; other states go to the retry
        // frame below.
        if (code == NetState.ConnectionSuccess)
        {
            NetworkMono.CloseWait();
            switch (cmd)
            {
                case CMD.CMD_READMAILOFMY:
                    {
                        HResult mailResult = (HResult)data;
                        if (mailResult.result == 0)
                        {
                            NewEmail.SetActive(false);
                            email.isCheck = true;
                            GetAward();
                        }

                    }
                    break;
                case CMD.CMD_MAILAWARD:
                    // Result 0 is a fresh claim, 1 means already claimed and only refreshes, and
                    // any other value shows a failure message.
                    NET_MAILAWARD mailAward = (NET_MAILAWARD)data;
                    if (mailAward.result == 0)
                    {
                        RewardBtn.SetActive(false);
                        // Searches the global mail list for the first mail whose attachment id
                        // equals attachID; with no match no tip is shown, but the refresh still
                        // runs.
                        for (int i = 0; i < StaticInfo.Setting.Emails.Count; i++)
                        {
                            if (StaticInfo.Setting.Emails[i].attached != null && StaticInfo.Setting.Emails[i].attached.attachid == attachID)
                            {
                                AwardList = getRewardItem(StaticInfo.Setting.Emails[i].attached);
                                getAward();
                                break;
                            }
                        }
                        //发送刷新命令tofullEmail
                        if (fullEmailScript != null)
                            fullEmailScript();
                    }
                    else if (mailAward.result == 1)
                    {
                        //已领取，刷新邮件
                        if (fullEmailScript != null)
                            fullEmailScript();
                    }
                    else
                    {

                        NetworkMono.Show("确定", "领取失败，请稍候再试！", null);

                    }
                    break;
            }
        }
        else
        {
            // The retry frame repeats the request that failed.
            if (cmd == CMD.CMD_READMAILOFMY)
                NetworkMonoTip.ShowFrame(code, OpenEmail);
            else
                NetworkMonoTip.ShowFrame(code, GetAward);
        }
    }
    public void CreateTip()
    {
        // The tip is built once under "EmailWindow" and reused by later claims.
        if (GiftBagTip == null)
        {
            GameObject parent = GameObject.Find("EmailWindow");
            GiftBagTip = UITool.createPanel(parent, "UI/GiftBag/GiftBagTip", "GiftBagTip", Vector3.zero, parent.transform.localScale);
            GiftBagTip.GetComponent<UIPanel>().depth = 10;
            GiftBagScript.parent = parent;
        }
    }
    public void getAward()
    {
        CreateTip();
        GiftBagScript tip = GiftBagTip.GetComponent<GiftBagScript>();
        // vcontent is static on GiftBagScript, so each call replaces the list that is shown.
        GiftBagScript.vcontent = new string[AwardList.Count];
        for (int i = 0; i < AwardList.Count; i++)
        {
            GiftBagScript.vcontent[i] = AwardList[i].ToString();
        }
        StartCoroutine(tip.CreateTips());
    }
    private System.Collections.ArrayList getRewardItem(Attachment attach)
    {
        System.Collections.ArrayList AwardList = new System.Collections.ArrayList();

        if (attach.girls != null && attach.girls.Length > 0)
        {
            for (int i = 0; i < attach.girls.Length; i++)
            {
                // Same format as the other mail script: OtherID 2 gives name + "X6天", cars show a
                // fixed three days, and cards show the name plus the star count.
                AwardList.Add(attach.girls[i].GirlName + "X" + (attach.girls[i].OtherID * 3) + "天");
            }
        }
        if (attach.pcars != null && attach.pcars.Length > 0)
        {
            for (int i = 0; i < attach.pcars.Length; i++)
            {
                AwardList.Add(attach.pcars[i].VehicleName + "X 3 天");
            }
        }
        //卡牌
        if (attach.cards != null && attach.cards.Length > 0)
        {
            for (int i = 0; i < attach.cards.Length; i++)
            {
                AwardList.Add(attach.cards[i].FileName + " X " + attach.cards[i].StarNum + "星");
            }
        }
        return AwardList;
    }
}
