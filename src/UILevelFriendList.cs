/*
 * Popup listing friends' nicknames. It opens a cover and a background on LevelConfig.LEVEL_LAYER,
 * and closing either one destroys the popup. SetList adds one label per friend and then
 * repositions the grid, so calling it again appends more labels.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILevelFriendList : MonoBehaviour
{
    public GameObject MainView;
    public UIGrid Grid;

	void Start ()
    {
        new CommonCover(gameObject).Open(LevelConfig.LEVEL_LAYER, CloseCallback);
        new CommonBgController(CommonBgFactory.CreateBg("PlayerInfoBg", MainView, new Vector3(-30f, 80f, 0)))
            .SetCommonBgInfo(500, 314, new Vector3(-30f, 80f, 0), LevelConfig.LEVEL_LAYER, CloseCallback);
	}

    public void SetList(List<FriendItem> list)
    {
       for (int i = 0; i < list.Count; i++)
       {
           UILabel lab = UITool.CreatGameObjectAssetBundle<UILabel>("LevelFriendName", Grid.gameObject);
           lab.text = list[i].nickName;
       }
       Grid.Reposition();
    }

    private void CloseCallback(GameObject obj)
    {
        Destroy(gameObject);
    }
}
