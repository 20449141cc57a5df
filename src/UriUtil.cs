/// <summary>
/// Holds the client's server connection settings and its data file lists as statics. Most values
/// are constants, but SERVERLIST_URL, CHANNEL and the string arrays are mutable statics. _BaseIP
/// and _BasePort read and write private fields that start equal to BASE_IP and BASE_PORT. Setting
/// them leaves those constants unchanged, so code has to read the properties to see an override.
/// FILE_NAME and CAR_UP_NAME list the data file names to load.
/// </summary>
public class UriUtil
{
    public const string BASE_URL = "http://203.0.113.10:8080/";
    public static string SERVERLIST_URL = "http://203.0.113.11:4010";
    public const string ANNOUNCEMENT_URL = "http://203.0.113.10:8080/";
    private static string baseIP = "203.0.113.12";
    public const string BASE_IP = "203.0.113.12";
    public const int BASE_GAMEID = 2;
    public const int BASE_PLATFORMTYPE = 0;
    public const string APP_VAR = "1.0";
    public static int CHANNEL = 5;
    private static int basePort = 9050;
    public const int BASE_PORT = 9050;
    public const uint BASE_HEADER = 0xf1f2f3f4;
    public const int BASE_LENGTH = 7;
    public const string UNENCYPTED_DATA_SALT = "YOUR_UNENCRYPTED_DATA_SALT";
    public const string ENCYPTED_DATA_SALT = "YOUR_ENCRYPTED_DATA_SALT";

    public enum enumChannel
    {
        all = 0,
        zenvalor = 1,
        cylemex = 2
    }
	
	public static string[] RACE_TYPE = new string[] { "KO", "HONOR", "UNION" , "FREECITY"};
    public static string[] ITEM_TYPE = new string[] { "PROP", "CARD", "HONOR", "CAR", "BEAUTY", "FRIEND", "N2" };
	
	// 添加初始化数据文件名  根据需要添加
    public static string[] FILE_NAME = new string[] { "Bag.txt", "Car.txt", "Card.txt", "ChengHao.txt", "Girl.txt", "Good.txt", "Item.txt", "Level.txt", "Npc.txt", "Task.txt", "Weapon.txt", "CAREER.JSON" };

    // 换车初始化文件
    public static string[] CAR_UP_NAME = new string[] { "BUFFLIST.JSON", "CDCOST.JSON", "CDTIME.JSON", "CLASSAACC.JSON", "CLASSABALANCE.JSON", "CLASSASPEED.JSON", 
                                                   "CLASSBACC.JSON", "CLASSBBALANCE.JSON", "CLASSBSPEED.JSON", "CLASSCACC.JSON", "CLASSCBALANCE.JSON", 
                                                   "CLASSCSPEED.JSON", "STRENGTHENCOST.JSON" };

    public static string _BaseIP
    {
        get
        {
            return baseIP;
        }
        set
        {
            baseIP = value;
        }
    }

    public static int _BasePort
    {
        get
        {
            return basePort;
        }
        set
        {
            basePort = value;
        }
    }
}
