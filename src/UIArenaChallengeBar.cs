/*
 * Fills one row of an arena list from a Rank, either as a world ranking entry or as a challenge
 * target with its own button. Clicking the row opens the player's profile. Clicking challenge
 * stores the opponent in ArenaConfig and sends command 2921, which NetWorkArena maps to
 * EnterArena; NetWorkEnterArena then loads the arena or shows the error.
 */
using UnityEngine;
using System;

public class UIArenaChallengeBar : MonoBehaviour {
	
	public UIAtlas Public_2Atlas, EndlessAtlas;
	public GameObject BtnChallenge, PlayerEff;
	public UISprite SprPlayerIcon, SprCarIcon, SprCarLevel, SprRank, SprBg;
	public UILabel LabRank, LabName, LabScore;
	public Transform TransformIcon;
	Rank _playerInfo;
	/// <summary>
	/// Blocks repeat challenge clicks while a request is outstanding. NetWorkEnterArena resets it
	/// on both success and failure.
	/// </summary>
	bool _isClick					= true;

	void Start() {
		/* 点击查看玩家信息 */
		BtnCallBack.SetCallBack(gameObject, ClickBarCallback);
		
	}
	
	public void Init(bool isWorld, Rank rank) {
		
		gameObject.SetActive(true);
		
		BtnChallenge.SetActive(!isWorld);
			
		/* 如果是世界排行榜 */
		if(isWorld) {
			SprCarIcon.transform.localPosition = new Vector3(160, 0, 0);
			// Ranks 1 to 3 get a sprite; for example, rank 2 uses "Wujin_2". Lower ranks show the
			// number as text.
			if(rank.number < 4) {
				LabRank.gameObject.SetActive(false);
				SprRank.gameObject.SetActive(true);
				SprRank.spriteName				= "Wujin_" + rank.number;
			} else {
				LabRank.gameObject.SetActive(true);
				SprRank.gameObject.SetActive(false);
				LabRank.text					= rank.number.ToString();
			}
			
		} else {
			/* 挑战 */
			TransformIcon.localPosition = new Vector3(-44,0,0);
			SprCarIcon.transform.localPosition 		= new Vector3(75, 0, 0);
			BtnCallBack.SetCallBack(BtnChallenge, ClickChallengeCallback);
			LabRank.gameObject.SetActive(false);
			SprRank.gameObject.SetActive(false);
		}
		
		LabName.text					= rank.name;
		// A zero hurtValue shows the no-score text. Any other value is rounded, so 123.6 shows as
		// 124.
		LabScore.text					= rank.hurtValue == 0 ? ArenaConfig.ARENA_NO_SCORE : Mathf.Round((float)rank.hurtValue).ToString();
		SprPlayerIcon.spriteName		= "tx" + rank.avatar;
		SprCarIcon.spriteName			= EndlessConfig.GetFileName(rank.carPrefab, EndlessConfig.GetNumberLevelByCarScale(rank.initScale), EndlessConfig.GetNumberLevelByCarScale(rank.pcarGrade));
		SprCarLevel.spriteName			= rank.pcarGrade;
		
		_playerInfo						= rank;
		
		if(rank.isSelf) {
			SprBg.atlas					= EndlessAtlas;
			SprBg.spriteName			= "Wujin_zijilan";
		} else {
			SprBg.atlas					= Public_2Atlas;
			SprBg.spriteName			= "Wujin_haoyoulan";
		}
	}
	
	void ClickChallengeCallback(GameObject obj) {
		
		if(_isClick) {
			
			_isClick						= false;
			
			StaticInfo.UIMusicSource.PlayEffect(60);
			
			ArenaConfig.ArenaPlayerInfo = _playerInfo.baseInfo;
			ArenaConfig.currentChallengeScore = _playerInfo.hurtValue;

			NetWorkArena.DefaultCenter().NetWorkingNew(2921, NetWorkEnterArena);
		}
		

	}
	
	void ClickBarCallback(GameObject obj) {
		
		StaticInfo.UIMusicSource.PlayEffect(49);
		
		string[] names					= {"PlayerMessage"};
		UIPrefabManager.share.LoadPrefabsAtOnce(names, delegate(object sender, EventArgs e) {
			UITool.CreatGameObjectAssetBundle<GetPlayerMessage>("PlayerMessage", GameObject.Find("WindownAnchor")).Show(_playerInfo.uid, "ArenaCamera");
		});
		
	}
	
	void NetWorkEnterArena(object obj) {
		
		HResult temp 					= obj as HResult;
		// On result 0, the returned text is kept as ArenaVerify, the mode becomes Arena and level
		// index 5000 is set before the loading scene opens. Any other result is shown in a confirm
		// window.
		if(temp.result == 0) {
			StaticInfo.ArenaVerify 		= temp.text;
			StaticInfo.GameModel 		= StaticInfo.ModelType.Arena;
			StaticInfo.SelectLevelIndex = 5000;
			UISkipScript.ChangeScene(UISkipScript.Type.Loading);
		} else {
			CommonConfirm.ShowWindow(temp.result, GameObject.Find("WindownAnchor"));
		}
		_isClick				= true;
	}
}
