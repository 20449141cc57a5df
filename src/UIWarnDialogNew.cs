/*
 * Warning dialog with one or two UICommonBtn buttons over a cover and a "PlayerInfoBg" background.
 * Init sets the cover callback at once but builds everything else inside the prefab-load callback.
 * So _cover, _objBg and the button setup exist only after loading completes. The store helpers set
 * the selected tab and then either switch an open store or create one, closing this dialog.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWarnDialogNew : MonoBehaviour
{
    public UILabel LabContent;
    public UICommonBtn[] Btns;
    public TweenScale TweScale;
    public GameObject MainView;

    private Vector3 _vectorCentre;
    private CommonBgController _objBg;
    private CommonCover _cover;
    private UIEventListener.VoidDelegate m_coverCallback;

    /// <summary>
    /// 设置一个按钮
    /// </summary>
    public void Init(string content, string leftContent, UIEventListener.VoidDelegate callBack)
    {
        // A null right text selects the single centred button layout.
        Init(content, leftContent, null, callBack);
    }

    /// <summary>
    /// 设置多个按钮
    /// </summary>
    public void Init(string content, string leftContent, string rightContent, params UIEventListener.VoidDelegate[] callBack)
    {
        // This is set before loading starts. A SetCoverCallback call made after Init replaces it,
        // while one made before Init is overwritten.
        m_coverCallback = Close;

        List<string> list = new List<string>();
        list.Add("PlayerInfoBg");
        list.Add("CoverCollider");

        UIPrefabManager.share.LoadPrefabsAtOnce(list.ToArray(), delegate(object senderX3, System.EventArgs eX3)
        {
            // 最下面的框
            _cover = new CommonCover(gameObject);
            _cover.SetClick(CoverOnTouched);
            _cover.SetAlpha(1);
            _cover.SetCoverSize(2000, 2000);
            _cover.SetDepth(0);
            _cover.Open();

            _objBg = new CommonBgController(CommonBgFactory.CreateBg("PlayerInfoBg", MainView));
            _objBg.SetPosition(new Vector3(-49, 48, 0));
            _objBg.SetBackCallBack(Close);
            _objBg.SetScale(486, 290);
            _objBg.SetLayer("Default");
            _objBg.SetDepth(1);

            // Keeps the first button's height but moves it to x = 0 for the single-button case.
            _vectorCentre = new Vector3(0, Btns[0].MTransform.localPosition.y, 0);

            LabContent.text = content;

            // An empty string counts the same as null here, whereas UIDialogBehaviour.Init checks
            // only for null.
            if (string.IsNullOrEmpty(rightContent))
            {
                Btns[0].LabText.text = leftContent;
                Btns[0].SetCallBack(callBack[0]);

                Btns[0].MTransform.localPosition = _vectorCentre;
                Btns[1].SetActive(false);
            }
            else
            {
                Btns[0].LabText.text = leftContent;
                Btns[1].LabText.text = rightContent;

                // Each button takes the delegate at its own index, so callBack needs as many
                // entries as Btns.
                for (int i = 0; i < Btns.Length; i++)
                {
                    Btns[i].SetCallBack(callBack[i]);
                }
            }

            TweScale.PlayForward();
        });
    }

    /// <summary>
    /// 设置是否拥有关闭按钮
    /// </summary>
    public void SetBackBtn(bool isActive)
    {
        // Does nothing until the load callback has created _objBg.
        if (_objBg != null)
        {
            _objBg.SetCloseBtnActive(isActive);
            if (isActive)
            {
                _objBg.SetBackCallBack(Close);
            }
        }
    }

    /// <summary>
    /// 最下面的区域点击事件
    /// </summary>
    private void CoverOnTouched(GameObject obj)
    {
        // A null callback, as set by SetCoverCallback(null), makes cover taps do nothing.
        if (m_coverCallback != null)
        {
            m_coverCallback(obj);
        }
    }

    /// <summary>
    /// 设置 Layer
    /// </summary>
    public void SetLayer(string layer)
    {
        UITool.setGameObjectChildLayer(gameObject, layer);
    }

    /// <summary>
    /// 创建 Label
    /// </summary>
    public void CreateLabel(string text, int size)
    {
        // The copy inherits LabContent's settings and is centred in MainView, with only its font
        // size and text changed.
        GameObject labCopy = Instantiate(LabContent.gameObject) as GameObject;
        labCopy.transform.parent = MainView.transform;
        labCopy.transform.localScale = Vector3.one;
        labCopy.transform.localPosition = Vector3.zero;

        UILabel label = labCopy.GetComponent<UILabel>();
        label.fontSize = size;
        label.text = text;
    }

    /// <summary>
    /// 设置最下层点击事件
    /// </summary>
    public void SetCoverCallback(UIEventListener.VoidDelegate click)
    {
        m_coverCallback = click;
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public virtual void Close(GameObject obj)
    {
        // Internal calls pass null, so the view camera depth is set to 10 only for a real click
        // while TreasureConfig.IsTreasure is set.
        if (TreasureConfig.IsTreasure && obj != null)
        {
            TreasureConfig.ViewCamera.depth = 10;
        }

        Destroy(gameObject);
    }

    /// <summary>
    /// 打开钻石商店
    /// </summary>
    public void OpenStoreDiamond(GameObject obj)
    {
        OpenStore(StoreEnum.Diamond);
    }

    /// <summary>
    /// 打开金币商店
    /// </summary>
    public void OpenStoreGold(GameObject obj)
    {
        OpenStore(StoreEnum.Gold);
    }

    /// <summary>
    /// 打开彩券商店
    /// </summary>
    public void OpenStoreLottery(GameObject obj)
    {
        OpenStore(StoreEnum.Lottery);
    }

    private void OpenStore(StoreEnum state)
    {
        StoreScript.CurrentSelected = state;
        // An existing store only changes tab, and this dialog is closed right away; otherwise
        // Close is handed to CreateStore.
        if (GameObject.Find("Store(Clone)") != null)
        {
            Close(null);
            GameObject.Find("Store(Clone)/StoreScript").GetComponent<StoreScript>().ChangedBox(state);
        }
        else
        {
            NetWorkTool.CreateStore(state, gameObject.transform.parent.gameObject, Close);
        }
    }

    /// <summary>
    /// 关闭游戏界面 需要播放音效 后添加的需求 还需要判断 是否开了小游戏 还是便利店
    /// </summary>
    private void Close()
    {
        // Effect 49 plays only when StaticInfo.brain is null; the dialog is closed either way.
        if (StaticInfo.brain == null)
            StaticInfo.UIMusicSource.PlayEffect(49);
        
        Close(null);
    }
}
