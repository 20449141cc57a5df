/*
 * Shows notices and system messages and builds the list of notice buttons. setNoticeItem loads one
 * button prefab per notice. The first one built since isOnce was cleared starts selected and fills
 * the text area, and clicking any button later calls setNoticeText through NoticeBtnItem. okBtn
 * drops the head of the shared notice and title lists in StaticInfo and clears isOnce for the next
 * batch.
 */
using UnityEngine;
using System.Collections.Generic;
public class NoticeManage : MonoBehaviour {

	public UILabel noticeText;
	public GameObject noticePannel;
	public GameObject bc;
	public GameObject dargPanel;
	private MainwindownBehaviour mwb;
	private float xDelta;
	public UILabel systemMessagesText;
	public UISprite systemMessagesBg;
	private bool isOnce=false;
	public GameObject btnItemFather;
	void Start () {
	}
	void Update () {
		// Pressing K or L appends a sample entry, tagged with the label's font size, to the notice
		// list or the system message list.
		if(Input.GetKeyDown(KeyCode.K))
		{
		StaticInfo.noticeList.Add("asdadsadasdasddgs213-"+noticeText.fontSize);
		}
		if(Input.GetKeyDown(KeyCode.L))
		{
			StaticInfo.systemMessagesList.Add("asdadsadsad234234324沙发垫-"+noticeText.fontSize);
		}
		
	}
	void FixedUpdate()
	{
		
	
	}
	public void okBtn()
	{
		
		StaticInfo.UIMusicSource.PlayEffect(50);
		noticeText.text=string.Empty;
		if(StaticInfo.noticeList.Count > 0)
		{
			isOnce = false;
			StaticInfo.noticeList.RemoveAt(0);
		}
		if(StaticInfo.noticeTitleList.Count > 0)
		{
			isOnce = false;
			StaticInfo.noticeTitleList.RemoveAt(0);
		}
		noticePannel.SetActive(false);
	}
	
	public void oneScale()
	{
		noticePannel.transform.localScale = Vector3.one;
	}
	public void setNoticeText(string str)
	{
		// Scrolling is reset to a fixed position and zero clip offset before the new text is set.
		dargPanel.transform.localPosition=new Vector3(104, -207, 0);
		dargPanel.GetComponent<UIPanel>().clipOffset = new Vector2(0,0);
		noticeText.text = str;
		// Dragging stays enabled only when the text is at least 300 units tall.
		if(noticeText.height >= 300)
		{
			dargPanel.GetComponent<UIScrollView>().disableDragIfFits = false;
		}else
		{
			dargPanel.GetComponent<UIScrollView>().disableDragIfFits = true;
		}
	}
	public void setSystemMessagesText(string str)
	{
		systemMessagesText.text = str;
	}
	
	public List<GameObject> noticeBtnItem { get; set; }
	
	public void setNoticeItem (string  top,string title,string kind,int newOrHot,string content)
	{
		NetWorkTool.LoadPrefab<NoticeBtnItem>("noticeBtnItem",btnItemFather,delegate(NoticeBtnItem go, object[] array) {
			if(!isOnce)
			{
				isOnce=true;
				go.btnSpr.spriteName="buttom_fjxuanzhong";
				go.GetComponent<UIButton>().normalSprite="buttom_fjxuanzhong";
				// The first item's content is shown right away with the colour tag that is also
				// stored on the item.
				setNoticeText("[7d3504]"+content);
			}
			go.nm=this;
			go.name.name = top;
			go.title.text=title;
			go.kind.text=kind;
			go.content = "[7d3504]"+content;
			// Badge codes: 0 hides it, 1 shows the new sprite, and 2 the hot sprite. Other values
			// leave the prefab's badge as it is.
			switch(newOrHot)
			{
			case 0:go.newOrHot.gameObject.SetActive(false);break;
			case 1:
				go.newOrHot.gameObject.SetActive(true);
				go.newOrHot.spriteName="gonggao_new";
				break;
			case 2:
				go.newOrHot.gameObject.SetActive(true);
				go.newOrHot.spriteName="gonggao_hot";
				break;
			}
			// The grid is repositioned after each load so the new entry is laid out.
			btnItemFather.GetComponent<UIGrid>().repositionNow=true;
		});
	}
}
