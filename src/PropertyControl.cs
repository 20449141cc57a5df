/*
 * Shows the performance leaderboard one page at a time. Start sends the CarLeader request, and
 * PropertyCallBack stores the reply in TopUIDataList, builds the rows and has TopControl refresh
 * the player's own line. Each page holds up to 10 rows read from PropertyList at offset (curPage -
 * 1) * 10. A page control is appended when the list has more than 10 entries. upDatagoUp and
 * upDataNext only set curPage and rebuild through ResetPanel.
 */
using System;
using UnityEngine;

public class PropertyControl : MonoBehaviour
{
	public GameObject listRoot;
	public GameObject UIDraggableObj;	
	private int totalPage;
	private int curPage=1;
	
	void Start ()
	{
		PropertyResquest();
	}
	
   private void PropertyResquest()
    {
		string uidString = StaticInfo.Setting.Uid;
		TheNet.CreateTheNet(new ANetworkData.ConnectedResult(PropertyCallBack)).CarLeader(uidString);		
    }
   /// <summary>
   /// Any code other than success shows the error dialog. A successful reply with a command other
   /// than 0x5C is ignored. A null list returns before any data or UI is touched.
   /// </summary>
   private void PropertyCallBack(short cmd, NetState code, object data)
    {
		NetworkMono.CloseWait();
		DebugWrapper.Log("> PropertyControl,PropertyCallBack < -- > start <");
		if(code == NetState.ConnectionSuccess)
		{
			switch(cmd)
			{
				case 0x5C:
				{
					NET_CARLEADER rank = (NET_CARLEADER)data;
					if(rank.list==null)
					{
						DebugWrapper.Log("> PropertyControl,PropertyCallBack < -- > rank.list == null <");
						return;
					}
					TopUIDataList.Instance.createProperty(rank);
					createUI();
					TopControl.Instance.updataMyDataProperty();
				}
				break;
			}
		}
		else
		{
			NetworkMono.Show("确定","连接超时或数据错误！！！");
		}
		DebugWrapper.Log("> PropertyControl,PropertyCallBack < -- > over <");
    }
	   
    /// <summary>
    /// The page item is created only on the last row, so when operateNum is 0 the loop never runs
    /// and no page item is added either.
    /// </summary>
    private void createUI()
    {
		DebugWrapper.Log("> PropertyControl,createUI <");
		UnityEngine.Object obj = Resources.Load("UI/Top/Item");
		
		int operateNum = UITool.operateLenght(TopUIDataList.Instance.PropertyList,10,curPage);
		totalPage = UITool.operateTotal(TopUIDataList.Instance.PropertyList,10);
		DebugWrapper.Log("curPage = " + totalPage);
		
		for(int i=0;i<operateNum;i++)
		{
			GameObject obj1 = (GameObject)Instantiate(obj);
			obj1.name = (i+11) + string.Empty;
			UITool.SetParent(obj1, listRoot);
			UpdataUI(obj1,i);
			
			if(i == operateNum -1 && isCreatePage())
			{
				createPageItem();
			}
		}
		
		listRoot.GetComponent<UIGrid>().repositionNow =true;
	}
	
	/// <summary>
	/// True when the list has more than 10 entries, that is, more than one page.
	/// </summary>
	private bool isCreatePage()
	{
		int count = TopUIDataList.Instance.PropertyList.Count;
		if(count < 11)
		{
			return false;
		}
		return true;
	}
		
	/// <summary>
	/// Turns a row index into a list index: on page 2, row 3 reads entry 13. The top three entries
	/// use the numbered sprites 1 to 3 and hide the text rank. The rest show a two-digit rank, so
	/// entry 13 shows "14".
	/// </summary>
	private void UpdataUI(GameObject obj,int id)
	{
		id = (curPage - 1) * 10 + id;
		DebugWrapper.Log("id" + id);
		TopManager topItem = obj.GetComponent<TopManager>();
		TopData data = TopUIDataList.Instance.PropertyList[id];
		if(id < 3)
		{
			topItem.rankS.spriteName = "paiHangBang" +(id+1);
            topItem.rankLObj.SetActive(false);
		}
		else
		{
		    topItem.rankL.text = string.Format("{0:00}",id+1);
			topItem.rankSObj.SetActive(false);
		}
		topItem.sex.spriteName = data.sex;
		topItem.Name.text = data.name;
		topItem.level.text = "Lv."+data.level+" "+data.levelName;
		topItem.quality.spriteName = data.quality;
		topItem.carName.text = data.carName;
		// The row whose name matches the player's nickname shows the locally held performance
		// score instead of the server score.
		if(StaticInfo.Setting.pn.nickName.Equals(data.name))
		{
			topItem.gold.text = StaticInfo.PerformanceScore + "分";
		}
		else
		    topItem.gold.text = data.score + "分";
		// icon holds the avatar number as text, so a non-numeric value makes int.Parse throw here.
		topItem.icon.spriteName = UITool.GetAvatarString(int.Parse(data.icon));
	}
	
	private void createPageItem()
	{
			UnityEngine.Object obj = Resources.Load("UI/CommonZHH/Item(Page)");
			GameObject obj1 = (GameObject)Instantiate(obj);
			UITool.setGameObjectChildLayer(obj1, "toplist");
			UITool.SetParent(obj1, listRoot);
			obj1.name = "21";
	}
	
	private void upDatagoUp(int cur)
	{
		DebugWrapper.Log("（上一页）更新数据"+cur);
		curPage = cur;
		ResetPanel();
	}
	
	private void upDataNext(int cur)
	{
		DebugWrapper.Log("（下一页）更新数据"+cur);
		curPage = cur;
		ResetPanel();
	}
	
	/// <summary>
	/// Resets the scroll position and clears the rows so that createUI rebuilds only the current
	/// page.
	/// </summary>
	private void ResetPanel()
	{
		UIScrollView uiScrollView = UIDraggableObj.GetComponent<UIScrollView>();
		uiScrollView.ResetPosition();
		
		UITool.clearListRootChild(listRoot);
		createUI();
	}
}
