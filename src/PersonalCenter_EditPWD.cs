/*
 * Declares the reply and parameter shapes for account and server-list HTTP calls. The password,
 * binding, mail recovery and save-sid replies carry only a NET_HTTPSTATE. NET_SERVERLIST adds an
 * array of GameServer entries, ServerGroupParams gathers gid, userId, sid, sign and platformType
 * as strings, and Announcement holds one notice with its time window and weight.
 */
using UnityEngine;

public class NET_EDITPWD {

    public NET_HTTPSTATE state {
        get;
        set;
    }

}

public class NET_BINDING {


    public NET_HTTPSTATE state {
        get;
        set;
    }
}

public class NET_FINDPWDBYMAIL {


    public NET_HTTPSTATE state {
        get;
        set;
    }
}

public class NET_FINDPWDBYMAIL_UID {

    public NET_HTTPSTATE state {
        get;
        set;
    }

}

public class NET_SERVERLIST {

    public NET_HTTPSTATE state {
        get;
        set;
    }

    public GameServer[] server {
        get;
        set;
    }

    /// <summary>
    /// Every member is a string, including port, netState, lastLogin and hasLogin, so numeric or
    /// boolean use needs parsing first. The server array holding these entries is null until
    /// assigned.
    /// </summary>
    public class GameServer
    {
        public string sid
        {
            get;
            set;
        }

        public string ip
        {
            get;
            set;
        }

        public string port
        {
            get;
            set;
        }

        public string projectName
        {
            get;
            set;
        }

        public string gid
        {
            get;
            set;
        }

        public string serverName
        {
            get;
            set;
        }

        public string serverNum
        {
            get;
            set;
        }

        public string gameName
        {
            get;
            set;
        }

        public string netState
        {
            get;
            set;
        }

        public string lastLogin
        {
            get;
            set;
        }

        public string hasLogin
        {
            get;
            set;
        }
    }

}

public class ServerGroupParams {

    public string gid
    {
        get;
        set;
    }

    public string userId
    {
        get;
        set;
    }

    public string sid
    {
        get;
        set;
    }

    public string sign
    {
        get;
        set;
    }

    public string platformType
    {
        get;
        set;
    }
}

public class NET_SAVESID {

    public NET_HTTPSTATE state {
		get;
		set;
	}
}

public class Announcement {

    public int id
    {
        get;
        set;
    }

    public string title
    {
        get;
        set;
    }

    public string content
    {
        get;
        set;
    }

    /// <summary>
    /// beginTime and endTime are strings, not DateTime, so comparing them with the clock requires
    /// parsing; weight is a plain int with no range check.
    /// </summary>
    public string beginTime
    {
        get;
        set;
    }

    public string endTime
    {
        get;
        set;
    }

    public int weight
    {
        get;
        set;
    }

    public int sid
    {
        get;
        set;
    }

    public string type
    {
        get;
        set;
    }

    public int isNew
    {
        get;
        set;
    }
}
