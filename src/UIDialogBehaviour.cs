/*
 * Base for NGUI dialogs with a text and one or two buttons; subclasses override Init, AddLabText,
 * CreateItem or Close.
 */
using UnityEngine;

public class UIDialogBehaviour : MonoBehaviour
{
    public GameObject BtnLeft;
    public GameObject BtnRight;
    public GameObject MainView;
    public UILabel LabContent;
    public UILabel LabBtnLeft;
    public UILabel LabBtnRight;

    private void Start()
    {
       
    }

    public virtual void Init(string content, string btnLeftContent, string btnRightContent, params UIEventListener.VoidDelegate[] callBack)
    {
        LabContent.text = content;
        LabBtnLeft.text = btnLeftContent;
        // callBack[0] always goes to the left button, so at least one delegate is required.
        BtnCallBack.SetCallBack(BtnLeft, callBack[0]);
        if(BtnRight != null)
        {
            // A null right text hides the right button and moves the left one to (0, -100, 0);
            // otherwise callBack[1] is needed.
            if (btnRightContent == null)
            {
                BtnRight.SetActive(false);
                BtnLeft.transform.localPosition = new Vector3(0,-100,0);
            }
            else
            {
                LabBtnRight.text = btnRightContent;
                BtnCallBack.SetCallBack(BtnRight, callBack[1]);
                BtnRight.SetActive(true);
            }
        }
    }

    public virtual void AddLabText(params string[] content)
    {
        
    }

    public virtual void CreateItem(GameObject[] ItemArray)
    {
       
    }

    public virtual void Close(GameObject obj)
    {
        // The sound depends on the left button's label: effect 55 when it is "领取", 50 for any
        // other label.
        if (LabBtnLeft.text == "领取")
        {
            StaticInfo.UIMusicSource.PlayEffect(55);
        }
        else
        {
            StaticInfo.UIMusicSource.PlayEffect(50);
        }
        
        Destroy(gameObject);
    }

    /// <summary>
    /// 设置 Layer
    /// </summary>
    public void SetLayer(string layerName)
    {
        UITool.setGameObjectChildLayer(gameObject, layerName);
    }
}
