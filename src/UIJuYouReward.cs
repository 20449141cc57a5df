/*
 * Draws one row of the reward window for a single friend-count tier: its threshold, the first
 * gift's icon and count, and either a claim button or a completed mark. Init decides the row's
 * state from IsGetJuYou. Only the row for the current tier (maxIndex) gets Refresh, which shows
 * the claim button once the friend count reaches the threshold. A successful claim sends request
 * 2931, marks the tier claimed, calls back into UIJuYouView and updates the progress button.
 */
using UnityEngine;

public class UIJuYouReward : MonoBehaviour {

    public UICommonBtn GetBtn;
        public UISprite SprIcon;
        public UISprite SprComplete;
        public UILabel LabFriendCount;
        public UILabel LabRewardCount;

        GiftHandler _giftHandler;
        int _index;

        System.Action _callback;

	
        public void Init(int index, int maxIndex, int count) {
        // _index holds the current tier, not this row's tier. Both the claim request and the
        // claimed flag use it.
        _index = maxIndex;
        LabRewardCount.text = string.Format("好友数≥[fff885]{0}", StaticInfo.FriendConfig.gatherFriend[index].friendCount);
        
        if (FriendsDataHandler.IsGetJuYou[index] == 0) {
                // An unclaimed row for a tier other than the current one is left in its prefab
                // state.
                if (index == maxIndex) {
                    Refresh(maxIndex, count);
                }
                
            }
            else {
                SprComplete.gameObject.SetActive(true);
                GetBtn.SetActive(false);
            }

            // The icon and the x-count come from the tier's first gift only.
            _giftHandler = new GiftHandler(StaticInfo.FriendConfig.gatherFriend[index].Award);
            SprIcon.spriteName = _giftHandler.GetGift(0).PropIConName;
            LabFriendCount.text = "x" + _giftHandler.GetCount(0);
    }

        public void SetCallback(System.Action callback) {
            _callback = callback;
        }

        public void Refresh(int maxIndex, int count) {
            
                _index = maxIndex;
                // For example, with a threshold of 10, a count of 10 shows the claim button, while
                // 9 hides both the button and the completed mark.
                if (count >= StaticInfo.FriendConfig.gatherFriend[maxIndex].friendCount) {
                    GetBtn.SetActive(true);
                    GetBtn.LabText.text = "领取";
                    GetBtn.SetCallBack(ClickGetCallback);
                }
                else {
                    SprComplete.gameObject.SetActive(false);
                    GetBtn.SetActive(false);
                }
           

        }

        void ClickGetCallback(GameObject obj) {
            StaticInfo.UIMusicSource.PlayEffect(49);
            if (FriendConfig.IsClick) {
                FriendConfig.IsClick = false;
                // The request carries the tier's friend-count threshold, not the tier index,
                // through NetWorkFriend's shared Index field.
                NetWorkFriend.DefaultCenter().Index = StaticInfo.FriendConfig.gatherFriend[_index].friendCount;
                NetWorkFriend.DefaultCenter().NetWorkingNew(2931, NetWork);
            }
            
        }

        void NetWork(object obj) {
            FriendRespone respone = obj as FriendRespone;
            if (respone.result.result == 0) {
                new BalloonTipContainer().OpenGift(_giftHandler, "获得{0} *{1}");
                SprComplete.gameObject.SetActive(true);
                GetBtn.SetActive(false);
                // The local claimed flag is set before the callback, so UIJuYouView.RefreshList
                // and the progress button see this tier as claimed.
                FriendsDataHandler.IsGetJuYou[_index] = 1;
                _callback.Invoke();
       (GameObject.FindObjectOfType(typeof(UIMyFriendView)) as UIMyFriendView).JuYouBtn.Init(FriendsDataHandler.GetFriendCount());
            }
            else {
                CommonConfirm.ShowWindow(respone.result.result, GameObject.Find("WindownAnchor"));
            }

            // Both outcomes re-enable clicks and reset the shared Index to -1.
            FriendConfig.IsClick = true;
            NetWorkFriend.DefaultCenter().Index = -1;
        }
}
