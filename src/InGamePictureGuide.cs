/*
 * Shows a picture-type guide. It sets a colored title and the joined text, loads the effect prefab
 * numbered type + 1, and pulses the continue button's scale tween.
 */
using UnityEngine;



public class InGamePictureGuide : MonoBehaviour
{

    public UILabel lblTitle;
    public UILabel lblContent;
    public GameObject[] pictureArray;
    public GameObject lblGo;
    public TweenScale btnTweenScale;

    #region //特效(含提示文字)
    public GameObject _tfEffectParent;
    private GameObject effectGuide;
    private int currentEffect = -1;
    #endregion

    public void Init(ModelGuidanceCopywriting mgc)
    {
        gameObject.SetActive(true);
        lblTitle.text = "[4fcfff]" + mgc.title.Trim();
        lblContent.text = mgc.oneText + mgc.twoText;
        SetPicture(mgc.type);

        // The tween is disabled at 1 s and enabled at 3 s, repeating every 3 s, so it is off for 2
        // s and on for 1 s.
        InvokeRepeating("SetBtnContinue", 1f, 3f);
        InvokeRepeating("SetBtnContinueOFF", 3f, 3f);
    }

    /// <summary>
    /// 关闭按钮缩放动画
    /// </summary>
    public void SetBtnContinue()
    {
        btnTweenScale.enabled = false;
    }

    /// <summary>
    /// 打开按钮缩放动画
    /// </summary>
    public void SetBtnContinueOFF()
    {
        btnTweenScale.enabled = true;
    }

    /// <summary>
    /// 设置特效（含提示文字）资源
    /// </summary>
    /// <param name="index"></param>
    private void SetPicture(int index)
    {
        // Reloads only when the type changes. Type 0 loads "E_YD_1".
        if (currentEffect != index)
        {
            currentEffect = index;
            UIPrefabManager.share.LoadEffect("E_YD_" + (index + 1), delegate(object sender, System.EventArgs e)
            {
                var effect = UITool.CreatGameObjectAssetBundle("E_YD_" + (index + 1), _tfEffectParent, new Vector3(1f, 1f, 1f), new Vector3(0f, 0f, 0f));
                NGUITools.SetLayer(effect.gameObject, _tfEffectParent.layer);
                // The old effect is destroyed only after the new one is created.
                if (effectGuide != null)
                {
                    Destroy(effectGuide);
                }
                effectGuide = effect;
            });
        }
    }
}
