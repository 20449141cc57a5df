/*
 * Sends treasure-draw requests to the socket server and decodes the replies, as a singleton
 * created on first use. The constructor maps each command code to its sending method in the
 * inherited _dic, and fills Dic from the static gift config. NetWorkRegister must run before
 * replies reach Process, which turns each known reply into a typed object and passes it to _event.
 * ViewState and DrawCount are read when a request is built, so callers set them first. Clean
 * unregisters and drops all data and the singleton, so the next DefaultCenter call builds a fresh
 * instance.
 */
using System.Collections.Generic;

/// <summary>
/// 夺宝通讯类
/// </summary>
public class NetWorkTreasure : NetWorkView, INetworkProcessor
{
	static NetWorkTreasure _defaultCenter;
	
	/// <summary>
	/// The pool being drawn from. It is sent as the request type and compared against
	/// TreasureConfig.DIAMOND when the balance is shown.
	/// </summary>
	public int ViewState;
	/// <summary>
	/// Number of draws sent by PickCar.
	/// </summary>
	public int DrawCount;
	
	public SnatchInfo Data;
	
	/// <summary>
	/// 记录服务器发过来的礼物ID。
	/// </summary>
	public Dictionary<int,TreasureInfo> Dic;

    public NetWorkTreasure()
    {
		_dic.Add(CMD.CMD_PICKCARINFO, PickCarInfo);
		_dic.Add(CMD.CMD_PICKCAR, PickCar);
		_dic.Add(CMD.CMD_SERVERTIME, GetServerTime);
		
		SetDic();
    }

	public static NetWorkTreasure DefaultCenter()
    {
        if (_defaultCenter == null)
        {
            _defaultCenter = new NetWorkTreasure();
        }
		
        return _defaultCenter;
    }

	/// <summary>
	/// After this, _dic and Dic are null and the instance should not be reused. DefaultCenter
	/// builds a new one because _defaultCenter is reset here.
	/// </summary>
	public void Clean()
    {
        NetWorkUnregister();
		
        if (Data != null)
        {
            Data = null;
        }
		
        if (_dic != null)
        {
            _dic.Clear();
            _dic = null;
        }
		
        if (Dic != null)
        {
            Dic.Clear();
            Dic = null;
        }
		
        if (_defaultCenter != null)
        {
            _defaultCenter = null;
        }

    }
	
	/// <summary>
	/// Builds Dic only once; later calls do nothing while it exists. Diamond entries go in before
	/// gold ones and both use the config index as key, so an index present in both lists makes Add
	/// throw. Only the first giftId of each entry is kept.
	/// </summary>
	public void SetDic()
	{
		if(Dic == null)
		{
			Dic = new Dictionary<int, TreasureInfo>();
			
			for(int i = 0;i< StaticInfo.TreasureConfig.giftDiamod.Count;i++)
			{
				TreasureInfo info = new TreasureInfo();
				info.GiftID = StaticInfo.TreasureConfig.giftDiamod[i].giftId[0];
				info.IsSpecial = StaticInfo.TreasureConfig.giftDiamod[i].special;
				Dic.Add(StaticInfo.TreasureConfig.giftDiamod[i].index,info);
			}
			
			for(int i = 0;i< StaticInfo.TreasureConfig.giftGold.Count;i++)
			{
				TreasureInfo info = new TreasureInfo();
				info.GiftID = StaticInfo.TreasureConfig.giftGold[i].giftId[0];
				info.IsSpecial = StaticInfo.TreasureConfig.giftGold[i].special;
				Dic.Add(StaticInfo.TreasureConfig.giftGold[i].index,info);
			}
		}
	}

	/// <summary>
	/// 获取夺宝信息
	/// </summary>
    public void PickCarInfo()
    {
        SnatchRequest obj = new SnatchRequest();
        obj.uid = StaticInfo.Setting.pn.uid;
        obj.type = ViewState;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_PICKCARINFO, obj);
    }

	/// <summary>
	/// 抽奖
	/// </summary>
    public void PickCar()
    {
        SnatchRequest t = new SnatchRequest();
        t.uid = StaticInfo.Setting.pn.uid;
        t.type = ViewState;
        t.count = DrawCount;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_PICKCAR, t);
    }

    public void GetServerTime()
    {
        NET_SERVERTIME obj = new NET_SERVERTIME();

        CSocketNetwork.sharedNetwork.Send(CMD.CMD_SERVERTIME, obj);
    }

	#region INetworkProcessor  implementation
	
    /// <summary>
    /// Always reports enabled; assignments are ignored.
    /// </summary>
    public bool Enabled
    {
        get
        {
            return true;
        }
        set
        {
            // do nothing:
        }
    }
	
    /// <summary>
    /// Returns true for the two draw replies. The server-time reply is decoded and passed on but
    /// returns false, as do unknown commands. Each handled reply calls NetworkMono.CloseWait after
    /// it is passed to _event.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_PICKCARINFO:
                _event(msg.ToObject<SnatchInfo>());
                NetworkMono.CloseWait();
            return true;
            case CMD.CMD_PICKCAR:
                _event(msg.ToObject<SnatchRespone>());
                NetworkMono.CloseWait();
                return true;
            case CMD.CMD_SERVERTIME:
                _event(msg.ToObject<NET_SERVERTIME>());
                NetworkMono.CloseWait();
                return false;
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
	
	#endregion
	
	/// <summary>
	/// 夺宝信息类。
	/// </summary>
	public class TreasureInfo
	{
		public string GiftID;
		public int IsSpecial;
	}
}
