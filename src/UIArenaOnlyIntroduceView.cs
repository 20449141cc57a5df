/*
 * A popup for one tier showing its name, its icon and one reward bar per rank in that tier. A
 * click on the cover destroys it.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class UIArenaOnlyIntroduceView : MonoBehaviour
{
    public UISprite          SprIcon;
    public UILabel           LabText;
    public UIGrid            Grid;

    public void Init(int index)
    {
        new CommonCover(this.gameObject).Open(2000,2000,CloseCallback);
        // range[0] is used as the first rank and range[1] as the number of ranks.
        int[]   range = ArenaConfig.GetRewardCount(index);
        LabText.text  = StaticInfo.ArenaConfig.arenaRank[index].name;
        UITool.SetSpriteIcon(SprIcon,StaticInfo.ArenaConfig.arenaRank[index].iconName);
        for(int i = 0;i < range[1];++i)
        {
            UIArenaRankIntroduceBar bar = UITool.CreatGameObjectAssetBundle<UIArenaRankIntroduceBar>("ArenaRankIntroduceBar",Grid.gameObject);
            bar.name = i.ToString();
            bar.Init(range[0] + i);
        }
    }

    void CloseCallback(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(SoundID.BUTTON_CLOSE);
        Destroy(this.gameObject);
    }
}
