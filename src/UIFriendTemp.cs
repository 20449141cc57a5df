/*
 * Holds the friend data model and the network layer for the friend screens. FriendsDataHandler
 * keeps static state: one list that mixes friend rows from request 2511 with pending requests from
 * 1000, plus gathering-reward claim flags. NetWorkFriend is a lazily built shared instance whose
 * table maps request codes to sender methods. Callers set its public fields, such as FriendUid or
 * Index, before asking for a code, and the sender reads them. Process decodes each reply by
 * command and hands it to the stored event, and Clean unregisters and resets this state.
 */
using System.Collections.Generic;

using UnityEngine;

using System;



#region 数据处理



/// <summary>
/// One row for either a friend (IsNew false) or a pending incoming request (IsNew true); MessageID
/// is set only on requests.
/// </summary>
public class FriendsData

{

    public string Uid;

    public string NickName;

    /// <summary>
    /// Send cooldown from sendStrengCD; it is 0 for requests and left at its default on the
    /// player's own row.
    /// </summary>
    public long CD;

    public double Score;

    public bool IsMy;

    public int Avatar;

    public int Enabled;

    public string CarPrefab;

    public string InitScale;

    public string CarScale;

    public int Position;

    public bool IsNew;

    public string Request;

    public string MessageID;

    public int IsBest;//0否   1是

}



public class FriendsDataHandler

{

    /// <summary>
    /// Must be created before Clean or Add is called; NetWorkFriend.Clean sets it back to null.
    /// </summary>
    public static List<FriendsData> DataList;

    public static int XingYouGetCount;

    /// <summary>
    /// Null means the flags have not been fetched; otherwise it holds one claim flag per entry of
    /// the 2930 reply.
    /// </summary>
    public static int[] IsGetJuYou;



    public static void Clean()

    {

        XingYouGetCount = 0;

        if (DataList.Count != 0)

        {

            DataList.Clear();

        }

    }



    /// <summary>
    /// Counts rows that are not requests and subtracts one for the player's own row, which the 2511
    /// list includes. Example: the own row, 4 friends and 2 requests give 5, so 4 is returned; an
    /// empty list gives -1.
    /// </summary>
    public static int GetFriendCount()

    {

        int count = 0;

        for (int i = 0; i < DataList.Count; i++)

        {

            if (DataList[i].IsNew == false)

            {

                count++;

            }

        }



        return count - 1;

    }



    public static void Add(ChallengeFriendInfo data)

    {

        if (data == null)

        {

            return;

        }

        FriendsData temp;

        for (int i = 0; i < data.list.Count; i++)

        {

            temp = new FriendsData();

            temp.Uid = data.list[i].uid;

            temp.NickName = data.list[i].info.nickName;

            temp.Score = data.list[i].score;

            temp.Avatar = data.list[i].info.avatar;

            temp.CarPrefab = data.list[i].info.carPrefab;

            temp.InitScale = data.list[i].info.initScale;

            temp.CarScale = data.list[i].info.carScale;

            temp.Enabled = data.list[i].info.acceptStrengthEnabled;
			DebugWrapper.LogWarning (data.list[i].info.bestFriend.ToString ());
            temp.IsBest = data.list[i].info.bestFriend;
            temp.IsNew = false;

            // position is the zero-based index of the player's own entry: with position 2, the
            // third row is marked IsMy and gets Position 3. Both branches yield i + 1, but only
            // other players get a send cooldown.
            if (data.position == i)

            {

                temp.IsMy = true;

                temp.Position = data.position + 1;

            }

            else

            {

                temp.IsMy = false;

                temp.Position = i + 1;

                temp.CD = data.list[i].sendStrengCD;

            }

            DataList.Add(temp);

        }

    }



    /// <summary>
    /// Only FRIEND_REQUEST messages become rows, matched on the enum name as text; the array must
    /// not be null.
    /// </summary>
    public static void Add(Messages[] messageList)

    {

        FriendsData temp;

        for (int i = 0; i < messageList.Length; i++)

        {

            if (messageList[i].type == MESSAGE_TYPE.FRIEND_REQUEST.ToString())

            {

                temp = new FriendsData();

                temp.Uid = messageList[i].sender;

                temp.NickName = messageList[i].sender_name;

                temp.Avatar = messageList[i].avatar;

                temp.CarPrefab = messageList[i].carPrefab;

                temp.InitScale = messageList[i].initScale;

                temp.CarScale = messageList[i].carScale;

                temp.MessageID = messageList[i].mid;

                temp.CD = 0;

                temp.IsMy = false;

                temp.IsNew = true;

                DataList.Add(temp);

            }

        }

    }



    public static void SetJuYouInfo(List<GatherFriendInfo> data)

    {

        // The array is sized from the first reply and reused afterwards, so later replies must not
        // have more entries than it holds.
        if (IsGetJuYou == null)

        {

            IsGetJuYou = new int[data.Count];

        }

        for (int i = 0; i < data.Count; i++)

        {

            IsGetJuYou[i] = data[i].isCliam;

        }

    }

}

#endregion



#region 网络通用类



public class NetWorkFriend:NetWorkView,INetworkProcessor

{

    private static NetWorkFriend _defaultCenter;



	public string FriendUid;//要添加或删除的好友ID

	public int PowerFlag;//更改收取体力开关

	public FRIEND_RESPONSE RequestState;

	public string MessageID;

	public int Index;//领取奖励下标

	/// <summary>
	/// Recommended players from request 131, cached for the add-friend popup; closing the popup and
	/// Clean both set it to null.
	/// </summary>
	public List<UserEasyInfo> RecommendList;

	

    /// <summary>
    /// Each code maps to the method that sends that request; its reply comes back through Process
    /// by CMD value.
    /// </summary>
    public NetWorkFriend()

    {

        _dic.Add(2511, GetChallengeFriendList);//获取好友分数

        _dic.Add(1015, AcceptPower);//收取体力开关

        _dic.Add(1016, HandselPower);//赠送体力

        _dic.Add(163, FindFriend);//搜寻好友

        _dic.Add(161, FriendRequest);//邀请好友

        _dic.Add(1000, GetMsg);//好友邀请列表

        _dic.Add(162, FriendRespond);//回复，接受或者拒绝好友请求

        _dic.Add(2930, GetJuYouInfo);//获取好友聚友数量是否领取奖励

        _dic.Add(2931, GetJuYouReward);//领取聚有奖励

        _dic.Add(2935, GetXingYouInfo);//获取星友信息

        _dic.Add(2936, GetXingYouReward);//领取星友奖励

        _dic.Add(2932, GetZhiYouInfo);//获取挚友信息

        _dic.Add(2933, AddZhiYou);//添加挚友

        _dic.Add(2934, GetZhiYouReward);//领取挚优奖励

        _dic.Add(131, GetRecommend);//领取推荐列表

    }



    /// <summary>
    /// Created on first use. After Clean, the next call builds a new instance, which must be
    /// registered again, as the FriendController constructor does.
    /// </summary>
    public static NetWorkFriend DefaultCenter()

    {

        if (_defaultCenter == null)

        {

            _defaultCenter = new NetWorkFriend();

        }

        return _defaultCenter;

    }



    public void Clean()

    {

        // Unregistered first so that no further replies reach this instance before it is dropped.
        NetWorkUnregister();

		FriendUid = string.Empty;

		MessageID = string.Empty;

		if (RecommendList != null)

		{

			RecommendList = null;

		}

        if (FriendsDataHandler.DataList != null)

        {

            FriendsDataHandler.DataList.Clear();

            // Set to null, so FriendController.Open must create the list again before the next
            // load chain.
            FriendsDataHandler.DataList = null;

        }

        if (FriendsDataHandler.IsGetJuYou != null)

        {

            FriendsDataHandler.IsGetJuYou = null;

        }

        _defaultCenter = null;
    }

	public void GetChallengeFriendList()//获取好友分数
    {		
        NET_RACEREQ p = new NET_RACEREQ();
        p.uid = StaticInfo.Setting.Uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_CHALLENGEFRIENDLIST, p);		
    }

	public void AcceptPower()//向好友收取体力开关
	{
		AcceptStrengthInfo p = new AcceptStrengthInfo();
		p.uid = StaticInfo.Setting.Uid;
		p.status = PowerFlag;
		p.method = "SET";
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_ACCEPTPOWER, p);	
	}



	public void HandselPower()//赠送体力
	{
		NET_FRIENDREQUEST p = new NET_FRIENDREQUEST();
		p.uid = StaticInfo.Setting.Uid;
		// friend_id is an array, here always holding the one FriendUid.
		p.friend_id = new string[] {FriendUid};
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_HANDSELPOWER, p);
	}

	public void FindFriend()//搜寻朋友
	{
		NET_FIND_FRIEND p = new NET_FIND_FRIEND();
		p.uid = StaticInfo.Setting.Uid;
		p.nickname = FriendUid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_FIND_FRIEND, p);
	}

	public void FriendRequest()//邀请朋友
	{
		NET_FRIENDREQUEST p = new NET_FRIENDREQUEST();
		p.uid = StaticInfo.Setting.Uid;
		p.friend_id = new string[] {FriendUid};
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_FRIENDREQUEST, p);
	}

	public void GetMsg()
	{
		NET_GETMSG p = new NET_GETMSG();
		p.uid = StaticInfo.Setting.Uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETMSG, p);
	}

	public void FriendRespond()
	{
		NET_FRIENDRESPOND p = new NET_FRIENDRESPOND();
		p.uid = StaticInfo.Setting.Uid;
		p.friend_id = FriendUid;
		// The response is sent as the enum member's name, with MessageID in the secret field.
		p.response = RequestState.ToString();
		p.secret = MessageID;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_FRIENDRESPOND, p);
	}

	public void GetJuYouInfo()//获取聚友信息
	{
		FriendRequest p = new FriendRequest();
		p.uid = StaticInfo.Setting.Uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_FRIENDJUYOUINFO, p);
	}

	public void GetJuYouReward()//领取聚友奖励
	{
		FriendRequest p = new FriendRequest();
		p.uid = StaticInfo.Setting.Uid;
		// Index is sent as count here, as type for the star-friend reward, and as count again for
		// the close-friend reward.
		p.count = Index;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_FRIENDJUYOUGET, p);
	}
	public void GetXingYouInfo()//获取星友信息
	{
		FriendRequest p = new FriendRequest();
		p.uid = StaticInfo.Setting.Uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_FRIENDXINGYOUINFO, p);
	}

	public void GetXingYouReward()//领取星友奖励
	{
		FriendRequest p = new FriendRequest();
		p.uid = StaticInfo.Setting.Uid;
		p.taid = FriendUid;
		p.type = Index;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_FRIENDXINGYOUGET, p);
	}
	public void GetZhiYouInfo()
	{
		FriendRequest p = new FriendRequest();
		p.uid = StaticInfo.Setting.Uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_FRIENDZHIYOUINFO, p);
	}
	public void AddZhiYou()
	{
		FriendRequest p = new FriendRequest();
		p.uid = StaticInfo.Setting.Uid;
		p.taid = FriendUid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_FRIENDZHIYOUADD, p);
	}
	public void GetZhiYouReward()
	{
		FriendRequest p = new FriendRequest();
		p.uid = StaticInfo.Setting.Uid;
		p.taid = FriendUid;
		p.count = Index;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_FRIENDZHIYOUGET, p);
	}
	public void GetRecommend()
	{
		AddFriendRequest p = new AddFriendRequest();
		p.uid = StaticInfo.Setting.Uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_RANDOM_FRIEND, p);
	}

	/// <summary>
	/// Always reports true and ignores writes.
	/// </summary>
	public bool Enabled 
	{
		get{
			return true;
		}
		set{}
	}

    /// <summary>
    /// Returns true for each command it handles, after decoding the payload, passing it to _event
    /// and calling NetworkMono.CloseWait; it returns false for any other command. All six reward
    /// commands and CMD_RANDOM_FRIEND decode as FriendRespone.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
		case CMD.CMD_CHALLENGEFRIENDLIST:
			_event(msg.ToObject<ChallengeFriendInfo>());
			NetworkMono.CloseWait();
			return true;
		case CMD.CMD_ACCEPTPOWER:
			_event(msg.ToObject<AcceptStrengthInfo>());
			NetworkMono.CloseWait();
			return true;
		case CMD.CMD_HANDSELPOWER:
			_event(msg.ToObject<HResult>());
			NetworkMono.CloseWait();
			return true;
		case CMD.CMD_FIND_FRIEND:
			_event(msg.ToObject<NET_FIND_FRIEND>());
			NetworkMono.CloseWait();
			return true;
		case CMD.CMD_FRIENDREQUEST:
			_event(msg.ToObject<NET_FRIENDREQUEST>());
			NetworkMono.CloseWait();
			return true;
		case CMD.CMD_GETMSG:
			_event(msg.ToObject<NET_GETMSG>());
			NetworkMono.CloseWait();
			return true;
		case CMD.CMD_FRIENDRESPOND:
			_event(msg.ToObject<NET_FRIENDRESPOND>());
			NetworkMono.CloseWait();
			return true;
		case CMD.CMD_FRIENDJUYOUINFO:
		case CMD.CMD_FRIENDJUYOUGET:
		case CMD.CMD_FRIENDZHIYOUINFO:
		case CMD.CMD_FRIENDZHIYOUGET:
		case CMD.CMD_FRIENDXINGYOUINFO:
		case CMD.CMD_FRIENDXINGYOUGET:
			_event(msg.ToObject<FriendRespone>());
			NetworkMono.CloseWait();
			return true;
		case CMD.CMD_RANDOM_FRIEND:
			_event(msg.ToObject<FriendRespone>());
			NetworkMono.CloseWait();
			return true;
        default:
            return false;
        }
    }



    public void NetWorkRegister()
    {

        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);

    }

    public void NetWorkUnregister()

    {

        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);

    }

}



#endregion
