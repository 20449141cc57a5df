/*
 * Holds an id and a string-to-string content map, and builds item from that map through
 * NetUtil.DictionaryToClass.
 */
using System.Collections.Generic;

public class ListItem
{
	public ListItem ()
	{
	}
	
	public string id {
		get;
		set;
	}
	
	public Dictionary<string , string> content {
		get;
		set;		
	}
	
	/// <summary>
	/// Nothing is cached, so every read converts content again and reflects any change made to it
	/// since the last read.
	/// </summary>
	public Item item{
		get{
			return NetUtil.DictionaryToClass<Item>(content);
		}
	}
}
