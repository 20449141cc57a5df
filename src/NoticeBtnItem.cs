/*
 * One entry in the notice list. Clicking it shows its stored content through NoticeManage and
 * marks it as the only selected entry.
 */
using UnityEngine;

public class NoticeBtnItem : MonoBehaviour {

	public GameObject name;
	public NoticeManage nm;
	public UILabel title;
	public UILabel kind;
	public UISprite newOrHot;
	public UISprite btnSpr;
	public string content;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void cilckBtn()
	{
		nm.setNoticeText(content);
		StaticInfo.UIMusicSource.PlayEffect(49);
		// Every child of btnItemFather is reset to the unselected sprite and a white title first,
		// so each child must carry NoticeBtnItem and UIButton.
		for(int i=0;i<nm.btnItemFather.transform.childCount;i++)
		{
			nm.btnItemFather.transform.GetChild(i).GetComponent<NoticeBtnItem>().btnSpr.spriteName="buttom_fjweixuanzhong";
			nm.btnItemFather.transform.GetChild(i).GetComponent<UIButton>().normalSprite="buttom_fjweixuanzhong";
			nm.btnItemFather.transform.GetChild(i).GetComponent<NoticeBtnItem>().title.color=Color.white;
		}
		
		btnSpr.spriteName="buttom_fjxuanzhong";
		// normalSprite is set too, so the button falls back to the selected look rather than the
		// old one.
		name.GetComponent<UIButton>().normalSprite="buttom_fjxuanzhong";
	}
}
