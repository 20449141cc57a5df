/*
 * A buy prompt with one icon-and-text button. Start loads the "PlayerInfoBg" and "CoverCollider"
 * prefabs. Once they are loaded, it adds a full cover and a background whose clicks close the
 * dialog. Init fills in the text and lays out the button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWarnBuyDialog : MonoBehaviour
{
    public GameObject MainView;

    public UICommonBtn BtnBuy;
    public UILabel LabContent;

    private void Start()
    {
        List<string> list = new List<string>();
        list.Add("PlayerInfoBg");
        list.Add("CoverCollider");

        UIPrefabManager.share.LoadPrefabsAtOnce(list.ToArray(), delegate(object senderX3, System.EventArgs eX3)
        {
            // 最下面的框
            CommonCover cover = new CommonCover(gameObject);
            cover.SetClick(Close);
            cover.SetAlpha(1);
            cover.SetCoverSize(2000, 2000);
            cover.SetDepth(0);
            cover.Open();

            CommonBgController bg = new CommonBgController(CommonBgFactory.CreateBg("PlayerInfoBg", MainView));
            bg.SetPosition(new Vector3(-49, 48, 0));
            bg.SetBackCallBack(Close);
            bg.SetScale(486, 290);
            bg.SetDepth(1);
        });
    }

    public void Init(string content, string iconName, string btnText, UIEventListener.VoidDelegate callBack)
    {
        LabContent.text = content;

        BtnBuy.LabText.text = btnText;
        BtnBuy.SprText.spriteName = iconName;

        BtnBuy.SetCallBack(callBack);

        // The icon and label are laid out around a 26-unit offset. With an icon 40 wide and a
        // label 100 wide, width is 166, the icon goes to x = -63, y = 5, and the label to x = -63
        // + 50 + 26 = 13, y = 0.
        int width = BtnBuy.SprText.width + 26 + BtnBuy.LabText.width;

        BtnBuy.SprText.transform.localPosition = new Vector3(-(width >> 1) + (BtnBuy.SprText.width >> 1),
                                                             5);
        BtnBuy.LabText.transform.localPosition = BtnBuy.SprText.transform.localPosition +
                                                 new Vector3((BtnBuy.LabText.width >> 1) +
                                                             26,
                                                             -5);
    }

    public virtual void Close(GameObject obj)
    {
        Destroy(gameObject);
    }
}
