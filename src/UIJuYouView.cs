/*
 * Shows a popup listing every friend-count reward tier. Open builds one UIJuYouReward row per
 * configured tier and tells each the current tier and the friend count, which is read once at
 * open. It registers RefreshList as the claim callback, and after a claim RefreshList advances to
 * the next tier and refreshes its row.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIJuYouView : MonoBehaviour {
        public UILabel LabTitle;
        public GameObject MainView;
        public TweenScale TweScale;
        public UIGrid Grid;

        List<UIJuYouReward> _list;
        int _index;
        int _count;

	
	public void Open (int index) {
            _index = index;
            _count = FriendsDataHandler.GetFriendCount();

            CommonBgController bgCon = new CommonBgController(CommonBgFactory.CreateBg("PlayerInfoBg", MainView));
            // The background's close button and the cover both destroy the popup through Close.
            bgCon.SetCommonBgInfo(678, 346, Close);

            CommonCover cover = new CommonCover(gameObject);
            cover.OpenNotAlpha(Close);
            LabTitle.text = "聚友奖励";

            _list = new List<UIJuYouReward>();

            for (int i = 0; i < StaticInfo.FriendConfig.gatherFriend.Length; i++) {
                _list.Add(UITool.CreatGameObjectAssetBundle<UIJuYouReward>("JuYouReward", Grid.gameObject));
                _list[i].Init(i, index, _count);
                _list[i].SetCallback(RefreshList);
            }

            Grid.Reposition();

            // The popup is activated only after the rows are laid out, matching UIJuYouBtn
            // creating it inactive.
            gameObject.SetActive(true);
            TweScale.PlayForward();
        
	}

        void RefreshList() {
            StaticInfo.UIMusicSource.PlayEffect(49);
            // Once the last tier is claimed there is no next tier, so only the current row's
            // button is hidden.
            if (FriendsDataHandler.IsGetJuYou[FriendsDataHandler.IsGetJuYou.Length - 1] == 1) {
                _list[_index].GetBtn.SetActive(false);
            }
            else {
                // For example, with three tiers and tier 0 just claimed, _index becomes 1 and row
                // 1 shows its claim button if _count meets its threshold. _index never moves past
                // the last tier.
                _index = _index == StaticInfo.FriendConfig.gatherFriend.Length - 1 ? StaticInfo.FriendConfig.gatherFriend.Length - 1 : _index + 1;
                _list[_index].Refresh(_index, _count);
            }  
        }

        void Close(GameObject obj) {
            StaticInfo.UIMusicSource.PlayEffect(50);
            Destroy(gameObject);
        }
}
