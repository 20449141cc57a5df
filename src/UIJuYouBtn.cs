/*
 * Shows progress toward the next friend-count reward tier and opens the tier reward window when
 * clicked. Init picks the first tier not yet claimed in FriendsDataHandler.IsGetJuYou, falling
 * back to the last tier. It shows the count against that tier's threshold, and ClickCallback
 * passes that tier to UIJuYouView.Open.
 */
using UnityEngine;

public class UIJuYouBtn : MonoBehaviour {

    public UILabel LabCountTitle;
        public UILabel LabCount;
        public UISlider SliProgress;

    private int _index;

	void Start () {
                LabCountTitle.text = "好友数";
            BtnCallBack.SetCallBack(gameObject, ClickCallback);
	}

    public void Init(int cur) {
        _index = StaticInfo.FriendConfig.gatherFriend.Length - 1;
        for (int i = 0; i < FriendsDataHandler.IsGetJuYou.Length;i++ ) {
            if (FriendsDataHandler.IsGetJuYou[i] == 0) {
                _index = i;
                break;
            }
        }
        
        LabCount.text = string.Format("{0}/{1}", cur.ToString(), StaticInfo.FriendConfig.gatherFriend[_index].friendCount.ToString());
        // For example, cur 4 against a threshold of 10 shows 4/10 and sets the slider to 0.4. The
        // float casts keep the fraction.
        SliProgress.value = (float)cur / (float)StaticInfo.FriendConfig.gatherFriend[_index].friendCount;
    }

    void ClickCallback(GameObject obj) {
        StaticInfo.UIMusicSource.PlayEffect(49);
        // FriendConfig.IsClick is a shared flag that blocks other friend-window clicks. Here it is
        // restored right after Open returns.
        if (FriendConfig.IsClick) {
            FriendConfig.IsClick = false;
            var view = UITool.CreatGameObjectAssetBundle<UIJuYouView>("JuYouView", GameObject.Find("WindownAnchor"));
            // The view is created inactive, and Open activates it once its rows are built.
            view.gameObject.SetActive(false);
            view.Open(_index);
            FriendConfig.IsClick = true;
        }
    }

}
