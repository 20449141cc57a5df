using UnityEngine;

public class UIRankingTitle : MonoBehaviour
{
    public UISprite SprTitle;

    /// <summary>
    /// 我的排名图片
    /// </summary>
    public UISprite SprMyRank;

    /// <summary>
    /// 排名中的数量图片
    /// </summary>
    public UISprite SprRankCount;

    /// <summary>
    /// 初始化排名UI
    /// </summary>
    /// <param name="rankCount">排名人数</param>
    public void Init(int rankCount)
    {
        // Sprite names are built from the number, so the atlas needs "game_m_N" and "game_z_N"
        // sprites for every count used.
        SprMyRank.spriteName = "game_m_" + rankCount;
        SprRankCount.spriteName = "game_z_" + rankCount;
    }

    /// <summary>
    /// 设置玩家的排名
    /// </summary>
    /// <param name="num"></param>
    public void SetMyRank(int num)
    {
        SprMyRank.spriteName = "game_m_" + num;
    }

    /// <summary>
    /// 设置是否激活
    /// </summary>
    /// <param name="isActive"></param>
    public void SetObjActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    /// <summary>
    /// 设置Title的Sprite
    /// </summary>
    public void SetSpriteForPaiMing()
    {
        // MakePixelPerfect resizes the sprite to the new image, because the two title sprites can
        // differ in size.
        SprTitle.spriteName = "tag-rank";
        SprTitle.MakePixelPerfect();
    }

    /// <summary>
    /// 设置Title的Sprite
    /// </summary>
    public void SetSpriteForShenYuXuanShou()
    {
        SprTitle.spriteName = "shenyuxuanshou";
        SprTitle.MakePixelPerfect();
    }
}
