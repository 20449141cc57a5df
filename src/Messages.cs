using UnityEngine;
using System;

/// <summary>
/// Chat or friend message; strength is a field.
/// </summary>
public class Messages {
	
	public int strength;
	
    public Messages() { }

    public string mid { get; set; }

    public string related_mid { get; set; }

    public string type { get; set; }

    public string sender { get; set; }

    public string sender_name { get; set; }

    public string rcpt { get; set; }

    public string rcpt_name { get; set; }

    public string title { get; set; }

    public string body { get; set; }
	
	/// <summary>
	/// localTime holds the time, and created is worked out from it.
	/// </summary>
	public DateTime localTime{
		get;
		set;
	}

    /// <summary>
    /// created is read as milliseconds and returned as milliseconds, so a round trip gives back
    /// the same number.
    /// </summary>
    public long created {
		get{
			// Example: a localTime 5000 ms after the Unix epoch reads back as 5000.
			return (long)(localTime.ToUniversalTime()-new DateTime(1970,1,1,0,0,0,DateTimeKind.Utc)).TotalMilliseconds;
		}
		set{
			// The epoch is taken as UTC and the result kept as local time, as in NET_GETMSG.
			localTime = new DateTime(1970,1,1,0,0,0,DateTimeKind.Utc);
			localTime = localTime.AddMilliseconds(value).ToLocalTime();
		}
	}

    public int gender { get; set; }

    public int avatar { get; set; }

    public string carname { get; set; }

    public string carScale { get; set; }

    public string initScale { get; set; }

    public string carPrefab { get; set; }

    public string chenghaoname { get; set; }

    public int chenghaolevel { get; set; }
}
