/*
 * Rule popup that is destroyed when it closes. Start adds a cover and a background whose close
 * actions call Close, Init sets the title and text, and Open shows the popup with a scale tween.
 * Because Close destroys the object, a caller's reference cannot be opened again.
 */
using UnityEngine;

public class UIEndlessRule : MonoBehaviour {

    public GameObject MianView;
    public UILabel LabRule;
    public UILabel LabTitle;
    public TweenScale TweScale;

    void Start()
    {
        new CommonCover(gameObject).Open(1800,1000,"Default", Close);
        new CommonBgController(CommonBgFactory.CreateBg("PlayerInfoBg", MianView))
            .SetCommonBgInfo(754, 426, 3, "Default", Close);
    }

    public void Init(string title,string rule)
    {
        LabTitle.text = title;
        LabRule.text = rule;
    }

    public void Open()
    {
        gameObject.SetActive(true);
        TweScale.PlayForward();  
    }

    private void Close(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(50);
        TweScale.ResetToBeginning();
        Destroy(gameObject);
    }
}
