/*
 * Fills one endless leaderboard row from a Rank record: avatar, name, score, car sprite, rank
 * badge and background. Clicking the row loads the PlayerMessage window and shows that player's
 * details.
 */
using UnityEngine;

public class UIEndlessRankBar : MonoBehaviour
{
    //用户头像
    public UIPlayerIcon PlayerIcon;
    //名次图片
    public UISprite SprRank;
    //战车图片
    public UISprite SprCarIcon;
    //战车星级
    public UISprite SprCarLevel;
    //背景
    public UISprite SprBg;
    //名次文字
    public UILabel LabRank;
    //玩家名称
    public UILabel LabName;
    //积分
    public UILabel LabScore;
    //大图集
    public UIAtlas Public_2Atlas;
    //小图集
    public UIAtlas Public_1Atlas;

    private string _uid;

    public void Init(Rank data)
    {
        int currentIndex = data.number; ;
        // Adding 10 gives two-digit names for ranks 1 to 89, e.g. rank 3 becomes "13", so name
        // order matches rank order.
        gameObject.name =(currentIndex + 10).ToString() ;
        PlayerIcon.SetIcon(data.avatar);
        LabName.text = data.name;
        LabScore.text = data.hurtValue.ToString();
        SprCarLevel.spriteName = data.pcarGrade;
        // The sprite is carPrefab plus "_" and (current grade level − initial grade level + 1).
        // For example, initScale "B" (2) and pcarGrade "S" (4) give "<carPrefab>_3". Unknown
        // grades count as 0.
        SprCarIcon.spriteName = EndlessConfig.GetFileName(
            data.carPrefab,
            EndlessConfig.GetNumberLevelByCarScale(data.initScale),
            EndlessConfig.GetNumberLevelByCarScale(data.pcarGrade));
        // Ranks below 4 get the sprite "Wujin_<n>" and a ranking mark on the avatar. Other ranks
        // show the number padded to two digits, e.g. 7 becomes "07".
        if (currentIndex < 4)
        {
            SprRank.spriteName = string.Format("Wujin_{0}", currentIndex);
            SprRank.gameObject.SetActive(true);
            LabRank.gameObject.SetActive(false);
            PlayerIcon.SetRanking(data.number);
        }
        else
        {
            LabRank.text = string.Format("{0:D2}", currentIndex);
            SprRank.gameObject.SetActive(false);
            LabRank.gameObject.SetActive(true);
        }

        // The player's own row uses "sjxxk2" from the Public_2 atlas; other rows use "sjxxk" from
        // Public_1.
        if (data.isSelf)
        {
            SetBg(Public_2Atlas, "sjxxk2");
        }
        else
        {
            SetBg(Public_1Atlas, "sjxxk");
        }
        // Kept for ClickPlayerInfo, which runs later and has only the clicked GameObject.
        _uid = data.uid;
        BtnCallBack.SetCallBack(
            gameObject,
            ClickPlayerInfo);
    }

    private void ClickPlayerInfo(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        string[] prefabPath = new string[] { "PlayerMessage" };
        // The window can be created under "WindownAnchor" only after the prefab has loaded, so
        // creation and Show happen in the load callback.
        UIPrefabManager.share.LoadPrefabsAtOnce(prefabPath, (k, w) =>
        {
            GetPlayerMessage script = UITool.CreatGameObjectAssetBundle<GetPlayerMessage>(prefabPath[0]
                , GameObject.Find("WindownAnchor"));
            script.Show(_uid,"EndlessCamera");
        });
    }

    private void SetBg(UIAtlas atlas, string name)
    {
        SprBg.atlas = atlas;
        SprBg.spriteName = name;
    }
}
