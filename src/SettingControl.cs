/*
 * Runs the tab bar of the settings screen: each button in BtnObjs is a tab, and BtnBack calls
 * storeDelegate. Choosing a new tab restyles the old and new buttons. It also replaces the panel
 * under listRoot with one loaded from "UI/Setting/{type}Panel".
 */
using UnityEngine;

public class SettingControl : MonoBehaviour
{
    public delegate void StoreDelegate();
    public StoreDelegate storeDelegate;

    public GameObject[] BtnObjs;
    public UISprite[] buttonBg;
    public UISprite[] buttonText;

    /// <summary>
    /// 背景返回按钮
    /// </summary>
    public GameObject BtnBack;

    public GameObject listRoot;

    public SETTING_TYPE settingType;

    private int _btnCurIndex;
    private int _btnPreIndex;
    private GameObject _curObj;
        


    void Start()
    {
        _btnCurIndex = _btnPreIndex = 0;
        this.SetBtnStyle();

        BtnCallBack.SetCallBack(BtnBack,CloseFormCallBack);
        int i = BtnObjs.Length;
        while(--i>=0)
        {
            BtnCallBack.SetCallBack(BtnObjs[i],SwitchViewCallBack);
        }

    }

    private void CloseFormCallBack(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        storeDelegate();
    }
    private void SwitchViewCallBack(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);

        int i = BtnObjs.Length;
        while(--i>=0)
        {
            if (obj == BtnObjs[i])
            {
                // Tapping the tab that is already selected returns here without reloading the
                // panel.
                if (_btnCurIndex == i) return;
                this._btnCurIndex = i;
            }
        }
        // The tab index is cast straight to SETTING_TYPE, so BtnObjs must follow the enum's order.
        this.settingType = (SETTING_TYPE)this._btnCurIndex;
        StaticInfo.UIMusicSource.PlayEffect(49);
        this.SetBtnStyle();

        this._btnPreIndex = this._btnCurIndex;
    }

    public void SetBtnStyle()
    {
        this.buttonBg[this._btnPreIndex].spriteName = "lanBtn";
        // Replace swaps every "2" for "1" in the sprite name, and the line below does the reverse.
        // Text sprite names should therefore carry that digit only as the state marker.
        this.buttonText[this._btnPreIndex].spriteName = this.buttonText[this._btnPreIndex].spriteName.Replace("2", "1");

        this.buttonBg[this._btnCurIndex].spriteName = "selectBtn";
        this.buttonText[this._btnCurIndex].spriteName = this.buttonText[this._btnCurIndex].spriteName.Replace("1", "2");
        if(this._curObj!=null)
            Destroy(this._curObj);
        this._curObj = UITool.CreatGameObject(string.Format("UI/Setting/{0}Panel", settingType.ToString()), listRoot);
    }
}
