/*
 * Shows a chapter-unlock popup that compares total stars with the current chapter's requirement.
 * The unlock button only appears when there are enough stars. On a successful unlock it deducts
 * the stars, resets the chapter's first stage and refreshes the level view. The popup closes after
 * any server reply.
 */
using UnityEngine;

public class UILevelLockView : MonoBehaviour {

    public UILabel LabText;
    public TweenScale TweScale;
    public UICommonBtn BtnUnlcok;

	void Start(){
            new CommonCover (gameObject).Open (1900, 2000, "store",CloseCallback);
	}

	/// <summary>
	/// Open this instance.
	/// </summary>
	public void Open(){
        int star=StaticInfo.Setting.pn.star;
        LabText.text = string.Format("您当前获得的总星数为：{0}\n要开启下一张地图必须获得{1}星！", star, LevelDataHandler.Data.ChapterDic[LevelConfig.CurChapter].Diff);
        // For example, with 30 stars and a requirement of 30 the button is shown, and with 29 it
        // is hidden.
        if (star >= LevelDataHandler.Data.ChapterDic[LevelConfig.CurChapter].Diff)
        {
            BtnUnlcok.SetActive(true);
            BtnUnlcok.LabText.text = "解锁";
            BtnUnlcok.SetCallBack(UnlockChapter);
        }
        else
        {
            BtnUnlcok.SetActive(false);
        }
        TweScale.PlayForward();
	}

	void UnlockChapter(GameObject obj){
		StaticInfo.UIMusicSource.PlayEffect(49);
		if(!LevelDataHandler.IsCanUnlockChapter()){
			new BalloonTipContainer().OpenOneTip("要把上一张地图所有关卡通关才能开启新的篇章哦！");
			return;
		}
		// The shared IsClick flag blocks a second request while one is pending. It is restored in
		// NetWorkSuccess.
		if(LevelConfig.IsClick){
			LevelConfig.IsClick = false;
			// The request uses the previous chapter's ID, at index CurChapter - 1.
			NetWorkLevel.DefaultCenter().LevelID = LevelDataHandler.Data.ChapterDic[LevelConfig.CurChapter-1].ID;
			NetWorkLevel.DefaultCenter().NetWorkingNew(50, NetWorkSuccess);
		}
	}

	void NetWorkSuccess(object obj){
        HResult res = obj as HResult;
		if(res.result==0){
			StaticInfo.Setting.pn.star-=LevelDataHandler.Data.ChapterDic[LevelConfig.CurChapter].Diff;
			// Stage CurChapter*8 is treated as the chapter's first stage, so chapter 2 resets
			// stage 16.
			LevelDataHandler.Data.StageDic[LevelConfig.CurChapter*8].Difficulty = 0;
			UILevelView chapterView=(UILevelView)GameObject.FindObjectOfType(typeof(UILevelView));
			chapterView.RefreshLevel();
		}
		else{
			CommonConfirm.ShowWindow(res.result, GameObject.Find("WindownAnchor"));
		}
		LevelConfig.IsClick = true;
		CloseCallback(null);
	}
	
	void CloseCallback(GameObject obj){
		Destroy (gameObject);
	}

}
