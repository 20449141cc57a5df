/*
 * Opens the friend screen after a fixed chain of loads. Open makes sure the shared friend list
 * exists, and LoadAssetBundle loads every prefab in one batch. Request 1000 then fetches messages
 * and request 2511 fetches friends. Request 2930 fetches gathering-reward flags only if they are
 * not held yet. Each reply handler starts the next request, and the view is built or reopened only
 * at the end of the chain.
 */
using System.Collections.Generic;

using UnityEngine;






public class FriendController:BaseViewController

{

    private UIFriendView _obj;



    public static string[] prefabs = new string[]{ "FriendView", "MyFriendView", "MyFriendBar", "AddFriendView", "JuYouReward", "JuYouView", "ZhiYouBar", "XingYouBar", "RecommendBar", "ArenaRefreshBtn"};



    public FriendController(GameObject parent):base(parent)

    {

        NetWorkFriend.DefaultCenter().NetWorkRegister();

    }



    public override GameObject GetViewObj()

    {

        if (_obj == null)

        {

            _viewObj = UITool.CreatGameObjectAssetBundle("FriendView", Parent);

            _obj = _viewObj.GetComponent<UIFriendView>();

            _obj.Open();

        }

        else

        {

            _obj.Open();

        }

        return _viewObj;

    }



    public void Open()

    {

        // Clean and both Add overloads use DataList without a null check, so it must exist before
        // the request chain starts.
        if (FriendsDataHandler.DataList == null)

        {

            FriendsDataHandler.DataList = new List<FriendsData>();

        }

        LoadAssetBundle();

    }



    private void GetRequrestFriend( object obj )

    {

        NET_GETMSG p = obj as NET_GETMSG;

        // Clearing before both adds leaves pending requests first in the list, followed by the
        // friend rows from 2511.
        FriendsDataHandler.Clean();

        if (p.messageList != null)

        {

            FriendsDataHandler.Add(p.messageList);

        }

        NetWorkFriend.DefaultCenter().NetWorkingNew(2511, GetFriendSuccess);

    }

    private void GetFriendSuccess(object obj)

    {

        ChallengeFriendInfo p = obj as ChallengeFriendInfo;

        FriendsDataHandler.Add(p);

        if (FriendsDataHandler.IsGetJuYou == null)

        {

            NetWorkFriend.DefaultCenter().NetWorkingNew(2930, NetWorkJuYou);

        }

        else

        {

            GetViewObj();

        }

    }

    private void NetWorkJuYou(object obj)

    {

        FriendRespone p = obj as FriendRespone;

        if (p.result.result == 0)

        {

            FriendsDataHandler.SetJuYouInfo(p.gatherFriend);

            GetViewObj();

        }

        else

        {

            CommonConfirm.ShowWindow(p.result.result, GameObject.Find("WindownAnchor"));

        }

    }



    public void LoadAssetBundle()

    {

        UIPrefabManager.share.LoadPrefabsAtOnce(prefabs, delegate

        {

            NetWorkFriend.DefaultCenter().NetWorkingNew(1000, GetRequrestFriend);

        });

    }

}
