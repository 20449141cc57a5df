using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows each string of arrayTip in turn, one every intervalTime seconds, then fires overCallBack
/// when a tip finishes and the list is empty.
/// </summary>
public class cw_TipManage : MonoBehaviour
{
    [HideInInspector]
    public List<string> arrayTip;//显示的提示信息
    [HideInInspector]
    public Transform tipParent;//父节点
    [HideInInspector]
    public EventDelegate.Callback overCallBack;
    [HideInInspector]
    public Vector3 height = new Vector3(0, 0, 0);//显示的初始高度
    [HideInInspector]
    public float continueTime = 2.0f;//持续时间
    [HideInInspector]
    public float intervalTime = 2.0f;//间隔多少时间出下一个
    
    /// <summary>
    /// 控制抛出单个提示信息
    /// </summary>
    /// <param name="arrayTip">抛出对象</param>
    /// <param name="parent">提示父节点</param>
    /// <param name="v3">显示高度</param>
    /// <param name="continueTime">持续时间</param>
    /// <param name="interval">下次提示框抛出时间</param>
    /// <param name="callbackArray">结束回调</param>
    public void Init(List<string> arrayTip, Transform parent, Vector3 v3, float continueTime, float interval, params EventDelegate.Callback[] callbackArray)
    {
        this.arrayTip = arrayTip;
        tipParent = parent;
        height = v3;
        this.continueTime = continueTime;
        intervalTime = interval;
        for (int i = 0; i < callbackArray.Length; i++)
        {
            // Callbacks are added with +=, so calling Init twice on the same object stacks them
            // and fires earlier ones again.
            overCallBack += callbackArray[i];
        }
        Open();
    }
    public void Open()
    {
        StartCoroutine(CrateTip());
    }
    /// <summary>
    /// 创建提示信息
    /// </summary>
    /// <param name="str"></param>
    public void CreateTip(string str)
    {
        NetWorkTool.CreateTipFactory(tipParent.gameObject, height, continueTime, CallBack,str);
    }
    public void CallBack()
    {
        // The list is cleared right after the last tip is created, so a tip ending before that
        // point does not trigger overCallBack.
        if (arrayTip.Count <= 0 && overCallBack != null)
        {
            overCallBack();
        }
    }
    IEnumerator CrateTip()
    {
        for (int i = 0; i < arrayTip.Count; i++)
        {
            CreateTip(arrayTip[i]);
            if (i < arrayTip.Count - 1)
            {
                yield return new WaitForSeconds(intervalTime);
            }
        }
        // Clears the caller's list too, since Init stores the reference and does not copy it.
        arrayTip.Clear();
        yield return 0;
    }

}
