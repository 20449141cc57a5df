/*
 * Shows one reward slot in the level popup. UILevelInfo fills it through SetInfo, labels it as
 * first or repeat clear, and sets through SetClick whether a tap opens a detail tip. The tip uses
 * the name, type and description stored by SetTipInfo.
 */
using UnityEngine;

[RequireComponent(typeof(UIEventListener))]
public class UILevelReward : MonoBehaviour {
	private enum AtlasState{
		Common=0,
		Card,
		Clip,
		Exchange
	}
	
	public UISprite SprIcon;
	public UISprite SprHadGet;
	public UILabel LabNum;
	public UILabel LabType;
	public GameObject RewardObj;
	public GameObject BgObj;
	
	public UIAtlas Gift;
	public UIAtlas Car;
	public UIAtlas Card;
	
	private bool _isClick;
	private string _name;
	private string _introduce;
    private string _type;
	
	void Start () {
		BtnCallBack.SetCallBack(gameObject, ClickRewardCallback);
	}
	
	public void SetStateFirst(){
		LabType.text = "[FFF153] 首次通关";
	}
	
	public void SetStateRepeat(){
		LabType.text = "[B6FFF2]重复通关";
	}
	
	public void SetClick(bool isClick){
		_isClick = isClick;
		// The background object is shown only for clickable rewards, matching whether a tap opens
		// the tip.
		BgObj.SetActive(isClick);
	}
	
	public void SetHadGet(bool isActive){
		SprHadGet.gameObject.SetActive(isActive);
	}
	
	/// <summary>
	/// Hides the obtained mark and the whole slot, so that SetReward only reactivates the slots it
	/// fills.
	/// </summary>
	public void Init(){
		SprHadGet.gameObject.SetActive(false);
		gameObject.SetActive(false);
	}
	
	public void SetTipInfo(string name, string type, string introduce){
        _name = name;
        _type = type;
		_introduce = introduce;
	}
	
	public void SetInfo(string num, string icon, int type){
		SetAtlas(type);
		SprIcon.spriteName=icon;
		LabNum.text = num;
	}
	
	void ClickRewardCallback(GameObject obj){
		if(_isClick){
			UIRewardDetailTip tip=UITool. CreatGameObjectAssetBundle<UIRewardDetailTip>("RewardDetailTip", gameObject, new Vector3(0, 180, 0));
			tip.SetRewardObj(RewardObj);
			tip.SetInfo(_name, _type, _introduce);
			tip.SetLayer("store");
			StaticInfo.UIMusicSource.PlayEffect(49);
		}
	}
	
	void SetAtlas(int type){
		// Types 0, 2 and 3 use the Gift atlas and type 1 uses the Card atlas. Any other value
		// leaves the current atlas unchanged.
		switch((AtlasState)type){
			case AtlasState.Common:
            case AtlasState.Clip:
            case AtlasState.Exchange:
				SprIcon.atlas = Gift;
				break;
			case AtlasState.Card:
				SprIcon.atlas = Card;
				break;
		}
	}
}
