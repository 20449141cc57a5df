/*
 * Avatar widget with an optional rank badge. SetIcon picks the avatar sprite by index. SetRanking
 * shows a badge for ranks below 4 and hides any existing badge otherwise. The badge is created
 * under EffAnchorObj once the Ranking prefab has loaded, and later calls reuse and reactivate it.
 * Its depth is one above the avatar, so it draws on top.
 */
using UnityEngine;

public class UIPlayerIcon : MonoBehaviour {

    public UISprite SprIcon;
    public UISprite SprStar;

    public GameObject EffAnchorObj;

    private UISprite _sprRankIcon;

    public void SetIcon(int nameIndex)
    {
        SprIcon.spriteName = UITool.GetAvatarString(nameIndex);
    }

    public void SetRanking(int rank)
    {
        // Any rank below 4 passes this check, including 0 and negative values.
        if (rank < 4)
        {
            if (_sprRankIcon == null)
            {
                string[] path = { "Ranking" };
                // The first badge loads its prefab asynchronously and uses Wujin_{rank}1, as
                // later calls do, so the same rank shows the same sprite on the
                // first and later calls.
                UIPrefabManager.share.LoadPrefabsAtOnce(path, (senderx3, ex3) =>
                {
                    _sprRankIcon = UITool.CreatGameObjectAssetBundle<UISprite>("Ranking", EffAnchorObj, new Vector3(-10, 0, 0));
                    _sprRankIcon.spriteName = string.Format("Wujin_{0}1", rank.ToString());
                    _sprRankIcon.depth = SprIcon.depth + 1;
                });
            }
            else
            {
                _sprRankIcon.gameObject.SetActive(true);
                _sprRankIcon.spriteName = string.Format("Wujin_{0}1", rank.ToString());
                _sprRankIcon.depth = SprIcon.depth + 1;
            }

            
        }
        else
        {
            // Ranks of 4 and above hide an existing badge; if there is no badge yet, nothing
            // happens.
            if (_sprRankIcon != null)
            {
                _sprRankIcon.gameObject.SetActive(false);
            }
            
        }
    }
    
}
