/*
 * Describes downloaded configuration files. NET_DOWNLOAD and NET_CAR_UP_CONFIG both carry a
 * filename, a compressed flag and content. NET_DOWNLOAD also exposes typed arrays for the parsed
 * tables, while NET_CAR_UP_CONFIG parses its content itself with LitJson when it is assigned and
 * keeps only the config node in data. DownloadContent lists the same typed tables as NET_DOWNLOAD
 * apart from cardExtraTypes and chapter.
 */
using LitJson;

/// <summary>
/// 文件下载完成回调
/// </summary>
public class NET_DOWNLOAD
{
    /// <summary>
    /// UTF-8编码
    /// </summary>
    public string filename
    {
        get;
        set;
    }

    public bool splitData
    {
        get;
        set;
    }

    /// <summary>
    /// 1为文件已压缩
    /// </summary>
    public int compressed
    {
        set;
        get;
    }

    /// <summary>
    /// Json内容
    /// </summary>
    public string content
    {
        set;
        get;
    }
    //Json解析
    public Bag[] Bags { get; set; }
    public Car[] Cars { get; set; }
    public Card[] Cards { get; set; }
    public CardType[] cardExtraTypes { get; set; }
    public ChengHao[] ChengHaos { get; set; }
    public Girl[] Girls { get; set; }
    public Good[] Goods { get; set; }
    public Item[] Items { get; set; }
    public Level[] Levels { get; set; }
    public Npc[] Npcs { get; set; }
    public Task[] Tasks { get; set; }
    public Weapon[] Weapons { get; set; }
    public Chapter[] chapter { get; set; }
}

public class CardType
{
    public int index { get; set; }
    public string type { get; set; }
    public float probability { get; set; }
    public string name { get; set; }
}

/// <summary>
/// Json解析类
/// </summary>
public class DownloadContent
{
    public Bag[] Bags { get; set; }
    public Car[] Cars { get; set; }
    public Card[] Cards { get; set; }
    public ChengHao[] ChengHaos { get; set; }
    public Girl[] Girls { get; set; }
    public Good[] Goods { get; set; }
    public Item[] Items { get; set; }
    public Level[] Levels { get; set; }
    public Npc[] Npcs { get; set; }
    public Task[] Tasks { get; set; }
    public Weapon[] Weapons { get; set; }
}

/// <summary>
/// 赛车升级升级消耗文件下载完成回调
/// </summary>
public class NET_CAR_UP_CONFIG
{
	/// <summary>
	/// Gbk编码，文件格式名_version,content为压缩后数据
	/// </summary>
	public string filename
	{
		get;
		set;
	}
	
    public bool splitData
    {
        get;
        set;
    }

	/// <summary>
	/// 1为文件已压缩
	/// </summary>
	public int compressed
	{
		set;
		get;
	}
	
	/// <summary>
	/// Gbk编码，Json内容
	/// </summary>
	public string content
	{
        // Write-only: the JSON text is parsed at once and only its "config" member is stored. For
        // content {"config":{"lv":1}}, data becomes the {"lv":1} node. If parsing or the lookup
        // throws, data keeps its earlier value because the assignment runs last.
        set
        {
            JsonData config = JsonMapper.ToObject(value);
            data = config["config"];
        }
	}

    public JsonData data { get; set; }
}
