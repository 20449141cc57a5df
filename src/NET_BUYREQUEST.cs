/*
 * Holds a uid, the integers n and aid, and the strings devname, account, deviceid and app_channel.
 */
using UnityEngine;

public class NET_BUYREQUEST {
	public NET_BUYREQUEST ()
	{
	}
	
	public string uid{
		get;
		set;
	}

	public int n {
		get;
		set;
	}
	
	public int aid {
		get;
		set;
	}

	public string devname { get; set; }

	public string account { get; set;}
	
	public string deviceid { get; set;}

	public string app_channel { get; set;}
}
