/*
 * Holds the collections for one uid: props as ListItem, UserPcar, UserN2O, cards, titles, friends,
 * girls, main tasks and card house info, plus the integer values everyDayTask, isDrawMaterail and
 * honor.
 */
using UnityEngine;

public class NET_USEREXTRA
{
    public NET_USEREXTRA() { }

    public string uid { get; set; }

    /// <summary>
    /// Each ListItem converts its own content to an Item on every read of item.
    /// </summary>
    public ListItem[] propsList { get; set; }
	
	public string[] buyInfo { get; set; }
	
	public UserPcar[] userPCarList { get; set; }
	
	public UserN2O[] userN2oList { get; set; }
    
    public Card[] userCardList { get; set; }
	
	public HonorTitleLocalMessage[] userChengHaoList { get; set; }
	
	public FriendItem[] userFriendList { get; set; }
	
	public GirlLocalMessage[] userGirlList { get; set; }
	
	public int everyDayTask { get; set; }
	
	public int isDrawMaterail { get; set; }

    public int honor { get; set; }

    /// <summary>
    /// userMainTasks and cardHouseInfo are public fields, unlike the properties above them.
    /// </summary>
    public UserMainTask[] userMainTasks;

    public CardHouseInfo cardHouseInfo;
}
