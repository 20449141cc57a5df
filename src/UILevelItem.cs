/*
 * Represents one stage node on the level map. Init picks its look from the stage data, and a tap
 * requests the stage's status and then opens the UILevelInfo popup. LevelConfig.IsClick is a
 * shared guard against overlapping taps, restored after the popup appears or right away for locked
 * stages. Friend icons come from a pool list shared between nodes.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(UIEventListener))]
public class UILevelItem : MonoBehaviour {
	
	public UISprite SprBg;
	public UISprite SprLight;
	public UISprite SprLock;
	public UISprite SprBoss;
	public UISprite[] SprStars;
	public UILabel LabNum;
	public GameObject FriendContainer;
    public UILabel LabLockChapter;
	[HideInInspector]
	public Transform M_Transform;

	List<FriendItem> _friendList;
	
	private int _index;
	
	void Awake(){
		M_Transform = gameObject.transform;
		_friendList = new List<FriendItem>();
		BtnCallBack.SetCallBack(gameObject, ClickLevelItemCallbck);
	}
	
	/// <summary>
	/// Init ths level item by the specified index.
	/// </summary>
	/// <param name="index">Index.</param>
	public void Init(int index){
		_index = index;
		if(LevelDataHandler.Data.StageDic[index].IsOpen){
			if(LevelDataHandler.Data.StageDic[index].State==1){
				SetSpriteActive(false, false, false, true, true, "levelselect_bosslevel");
			}
			else{
				SetSpriteActive(false, true, true, true, false, "levelselect_openlevel");
				// Index is zero-based, so it is shown as Index + 1.
				LabNum.text = (LevelDataHandler.Data.StageDic[index].Index+1).ToString();
			}
            // The lit stars count the cleared difficulties. For example, Difficulty 2 gives star =
            // 1, so stars 0 and 1 are lit, and Difficulty 0 lights none.
            int star=LevelDataHandler.Data.StageDic[index].Difficulty-1;
			for(int n=0; n<SprStars.Length; n++){
				SprStars[n].spriteName = n<=star?"levelselect_star1":"levelselect_star2";
			}
		}
		else{
			SetSpriteActive(true, false, false, false, false, "levelselect_locklevel");
		}
		gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Replaces the star row with the chapter-lock text. It must run after Init, because
	/// SetSpriteActive hides this label.
	/// </summary>
	public void SetLockChapter(int num){
		SprStars[0].transform.parent.gameObject.SetActive(false);
		LabLockChapter.transform.parent.gameObject.SetActive(true);
		LabLockChapter.text = "还需要"+num.ToString();
	}
	
	void SetSpriteActive(bool isLock, bool isLight, bool isNum, bool isStar, bool isBoss, string spriteName){
		SprLock.gameObject.SetActive(isLock);
		SprLight.gameObject.SetActive(isLight);
		LabNum.gameObject.SetActive(isNum);
		SprStars[0].transform.parent.gameObject.SetActive(isStar);
		LabLockChapter.transform.parent.gameObject.SetActive(false);
		SprBoss.gameObject.SetActive(isBoss);
		SprBg.spriteName = spriteName;
        // UIButton's normal sprite is kept in step so the button restores this background after
        // hover or press.
        gameObject.GetComponent<UIButton>().normalSprite=spriteName;
	}
	
	public void SetFriend(ref List<UILevelFriendIcon> list){
		int depth=0;
		_friendList.Clear();
		if(LevelDataHandler.FriendLevel==null)
			return;
		// FriendIcon is read at the same index n as FriendLevel, so the two lists run in parallel.
		for(int n=0; n<LevelDataHandler.FriendLevel.Count; n++){
			if(LevelDataHandler.Data.StageDic[_index].ID==LevelDataHandler.FriendLevel[n].stageid){
				if(!IsFriendPool(list, depth, n)){
					list.Add(UITool.CreatGameObjectAssetBundle<UILevelFriendIcon>("LevelFriendIcon", FriendContainer));
					int index=list.Count-1;
					list[index].SetDepth(depth);
					list[index].SetIcon(LevelDataHandler.FriendIcon[n]);
					list[index].SetCallback(ClickFriendCallback);
					_friendList.Add(LevelDataHandler.FriendIcon[n]);
				}
				// depth counts every friend on this stage, so each icon gets its own depth whether
				// it was reused or created.
				depth++;
			}
		}
	}
	
	/// <summary>
	/// Reuses the first inactive icon in the shared pool, moving it under this node's container. It
	/// returns false when none is free, so the caller creates a new one.
	/// </summary>
	bool IsFriendPool(List<UILevelFriendIcon> list, int depth, int dataIndex){
		for(int n=0; n<list.Count; n++){
			if(!list[n].IsActive()){
				list[n].SetParent(FriendContainer);
				list[n].SetDepth(depth);
				list[n].SetIcon(LevelDataHandler.FriendIcon[dataIndex]);
				list[n].SetCallback(ClickFriendCallback);
				_friendList.Add(LevelDataHandler.FriendIcon[dataIndex]);
				list[n].SetActive(true);
				return true;
			}
		}
		return false;
	}
	
	void ClickFriendCallback(GameObject obj){
		string[] s={"LevelFriendList","LevelFriendName"};
		UIPrefabManager.share.LoadPrefabsAtOnce(s,delegate(System.Object sender3x,System.EventArgs ex3x){
		UILevelFriendList info=UITool.CreatGameObjectAssetBundle<UILevelFriendList>("LevelFriendList", GameObject.Find("WindownAnchor"));
		info.SetList(_friendList);
		});
	}
	
	void ClickLevelItemCallbck(GameObject obj){
		if(!LevelConfig.IsClick)
			return;
		LevelConfig.IsClick=false;
		if(LevelDataHandler.Data.StageDic[_index].IsOpen){
			StaticInfo.UIMusicSource.PlayEffect(49);
			// UILevelInfo reads CurStage for its rewards, so it is set before the request.
			LevelConfig.CurStage = _index;
			NetWorkLevel.DefaultCenter().LevelID = LevelDataHandler.Data.StageDic[_index].ID;
			NetWorkLevel.DefaultCenter().NetWorkingNew(97, NetWorkSuccessDoing);
		}
		else{
			// The tip is only shown when IsUnlockChapter() is true. In both cases IsClick is
			// restored right away, since no request is pending.
			if(LevelDataHandler.IsUnlockChapter()){
				new BalloonTipContainer().OpenOneTip("关卡未开通");
			}
			LevelConfig.IsClick = true;
			StaticInfo.UIMusicSource.PlayEffect(57);
		}
	}
	
	void NetWorkSuccessDoing(object data){
		// These are the popup's own prefab and the two prefabs its Awake instantiates.
		string[] s={"LevelInfo","LevelReward","SwitchLevelTypeBtn"};
		UIPrefabManager.share.LoadPrefabsAtOnce(s,delegate(System.Object sender3x,System.EventArgs ex3x){
		UILevelInfo info=UITool.CreatGameObjectAssetBundle<UILevelInfo>("LevelInfo", GameObject.Find("WindownAnchor"), new Vector3(0, 40, 0));
		// Init must run before SetChallengeNum, which reads the difficulty index that Init sets.
		info.Init(_index);
		info.SetChallengeNum(data as LevelItemStatus);
		LevelConfig.IsClick = true;
		});
	}
}
