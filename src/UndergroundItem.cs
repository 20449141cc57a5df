/*
 * Fills one row of the underground ranking list from a Rank: the name, a score shown in seconds,
 * the car sprite, the avatar and the rank badge. Clicking the row opens player info for the stored
 * uid. The player's own row gets a different background and, when it ranks 5–30, scrolls the list
 * to it.
 */
using UnityEngine;

public class UndergroundItem : MonoBehaviour
{
    [HideInInspector]
    public string _uid;
    [HideInInspector]
    public int Index;
    public UILabel LabName;
    public UILabel LabScores;
    public UILabel LabRank;
    public UISprite SprRank;
    public UISprite SprBg;
    public UISprite SprCarIcon;
    public UIPlayerIcon PlayerIcon;
    public UISprite SprCarLevelIcon;
    public void Init(Rank rank, int index)
    {
        _uid = rank.uid;
        // Index is the one-based display rank, and the index argument is zero-based.
        Index = index + 1;
        // A zero-based, two-digit name such as "07" makes name order follow rank order.
        this.gameObject.name = index.ToString("D2");
        SprCarIcon.spriteName = EndlessConfig.GetFileName(rank.carPrefab, EndlessConfig.GetNumberLevelByCarScale(rank.initScale), EndlessConfig.GetNumberLevelByCarScale(rank.pcarGrade));
        SprCarLevelIcon.spriteName=rank.pcarGrade;
        LabName.text = rank.name;
        // Zero shows a no-score label; otherwise three decimals and a seconds suffix are shown,
        // for example 12.3456 → "12.346秒".
        LabScores.text = rank.hurtValue == 0 ? "暂无积分" : rank.hurtValue.ToString("0.000") + "秒";
        PlayerIcon.SetIcon(rank.avatar);
        SetRank(index);
        BtnCallBack.SetCallBack(this.gameObject, ClickPlayerInfo);
        this.gameObject.SetActive(true);
        // Springs the scroll panel, the grandparent, by 78 × (Index − 2): rank 10 moves it 624 up.
        if (rank.uid==StaticInfo.Setting.Uid&&Index>4&&Index<31)
        {
            Vector3 v3 = this.transform.parent.parent.localPosition;
            SpringPanel.Begin(this.transform.parent.parent.gameObject, v3 + new Vector3(0,78f*(Index-2),0), 10);
        }
        // The own row swaps the SpBg child for SpMyBg.
        if (rank.uid == StaticInfo.Setting.Uid)
        {
            transform.Find("SpBg").gameObject.SetActive(false);
            transform.Find("SpMyBg").gameObject.SetActive(true);
        }
    }
    private void ClickPlayerInfo(GameObject obj)
	{
		StaticInfo.UIMusicSource.PlayEffect(49);
        // Opens player info for the uid stored by Init, on the UndergroundCamera.
        UITool.CreatGameObjectAssetBundle<GetPlayerMessage>("PlayerMessage", GameObject.Find("PlayerMessagePoint")).Show(_uid,"UndergroundCamera");
    }
    private void SetRank(int index)
    {
        // Indices 0–2 show sprites Wujin_1 to Wujin_3; the others show a two-digit label, for
        // example index 6 → "07".
        if (index < 3)
        {
            SprRank.spriteName = string.Format("Wujin_{0}", Index.ToString());
            SetRanking(index, true);
        }
        else
        {
            LabRank.text = string.Format("{0:D2}", Index);
            SetRanking(index, false);
        }
    }
    private void SetRanking(int index, bool isRanking)
    {
        SprRank.gameObject.SetActive(isRanking);
        LabRank.gameObject.SetActive(!isRanking);
    }
}
