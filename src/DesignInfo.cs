/*
 * Fills the designation detail panel: Start writes fixed sample values, and setDesignMessage later
 * overwrites the name, sprite, level texts, star slider and kill progress with the values an item
 * passes in.
 */
using UnityEngine;

public class DesignInfo : MonoBehaviour {

    public GameObject designName;
    public GameObject designStar;
    public GameObject accountProgress;
    public GameObject showAccountMsg;
    public GameObject designPicture;
    public GameObject thisLevelInfo;
    public GameObject nextLevelInfo;
    public GameObject designResult;

    void Start()
    {
        designStar.GetComponent<UISlider>().value = 0.6f;
        accountProgress.GetComponent<UISlider>().value = 0.6f;
        designName.GetComponent<UILabel>().text = "暴力车神";
        thisLevelInfo.GetComponent<UILabel>().text = "LV1：最大速度增加15%";
        nextLevelInfo.GetComponent<UILabel>().text = "(Lv.2:  20%)";
        designResult.GetComponent<UILabel>().text = "累计撞毁 160/200 辆车";
        designPicture.GetComponent<UISprite>().spriteName = "NameOntime";
    }

    void Update()
    {
    }

    public void setDesignMessage(string designName, string designPicture, string thisLevelInfo, string nextLevelInfo, float isDestroying, float needDestroy, float designStar)
    {
        this.designStar.GetComponent<UISlider>().value = designStar;
        // Progress is the kill ratio; for example, 160 of 200 gives 0.8, and with needDestroy 0
        // float division yields infinity or NaN instead of throwing.
        accountProgress.GetComponent<UISlider>().value = isDestroying / needDestroy;
        this.designName.GetComponent<UILabel>().text = designName;
        this.thisLevelInfo.GetComponent<UILabel>().text = thisLevelInfo;
        this.nextLevelInfo.GetComponent<UILabel>().text = nextLevelInfo;
        designResult.GetComponent<UILabel>().text = isDestroying + "/" + needDestroy;
        this.designPicture.GetComponent<UISprite>().spriteName = designPicture;
        // The same ratio as a percentage: 160 / 200 * 100 prints "80%".
        showAccountMsg.GetComponent<UILabel>().text = isDestroying / needDestroy * 100f + "%";
    }

    public void btnReturn()
    {
        Debug.Log("返回！");
    }
}
