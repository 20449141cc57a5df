/*
 * Handles the garage's bottom buttons: continuing to card selection, the girl and cards scenes,
 * the nitrogen panel, and going back. In Boss mode, continuing first asks the server to begin a
 * boss run and only proceeds when CallBack sees a successful CMD_BEGINBOSS reply. Other modes
 * proceed at once. CarGarageUpgrade and CarTShow are found in the scene on first use and then
 * cached.
 */
using UnityEngine;
#pragma warning disable 0618

public class CarGarageDownBtn : MonoBehaviour {

	public CarGarageEquipManage equipManage;
	public GameObject NitrogenPanel;
	public GameObject[] GaragePanel;
    CarGarageUpgrade garageController;
	CarTShow carTShow;
	public GameObject carObj;
	public Object cardObj;
	public GameObject father;




	public static bool isMainGotoCard = false;

	/// <summary>
	/// This field is static and starts as null. goCards activates it, so it must be assigned before
	/// a bought car continues.
	/// </summary>
	public static GameObject cardPer = null;
	void Start () {

	}

	void Update () {
	
	}

    /// <summary>
    /// BOSS协议回调
    /// </summary>
    /// <param name="cmd"></param>
    /// <param name="code"></param>
    /// <param name="data"></param>
    void CallBack(short cmd, NetState code, object data)
    {
        // Only a successful connection that returns CMD_BEGINBOSS moves on, and hit messages from
        // an earlier boss run are cleared first.
        if (code == NetState.ConnectionSuccess)
        {

            switch (cmd)
            {
                case CMD.CMD_BEGINBOSS:
                    if (StaticInfo.bossHitMessage != null)
                    {
                        StaticInfo.bossHitMessage.Clear();
                    }
                    goCards();
                    break;
            }
        }
    }

    /// <summary>
    /// 开始Boss战
    /// </summary>
    public void goCards()
    {
        if (garageController == null)
        {
            garageController = FindObjectOfType(typeof(CarGarageUpgrade)) as CarGarageUpgrade;
        }

        // Only a bought car confirms the selection, hides the car model and shows cardPer;
        // otherwise a prompt appears and the garage stays as it is.
        if (garageController.curCarIsBuy())
        {
            StaticInfo.UIMusicSource.PlayEffect(50);
            garageController.selectCarOver();
            carObj.SetActive(false);

            cardPer.SetActive(true);
        }
        else
        {
            NetworkMono.Show("取消", "确定", "您还没有购买此车哦~请购买后再继续游戏", null, () => {
            
            });
        }
    }

	public void girlBtn(){
		StaticInfo.UIMusicSource.PlayEffect(50);
		UISkipScript.ChangeScene (UISkipScript.Type.Gril);
	}

	//进入卡牌场景
	public void goonBtn(){
        if (StaticInfo.GameModel == StaticInfo.ModelType.Boss)
        {
            //向服务器发送请求
            TheNet.CreateTheNet(CallBack).BeginBOSS(StaticInfo.Setting.Uid);
        }
        else
        {
            goCards();
        }
		
        
	}

	//强制进入选卡场景
	public void cardBtn(){
		UISkipScript.ChangeScene (UISkipScript.Type.Cards);
		StaticInfo.UIMusicSource.PlayEffect(50);
	}

	//打开氮气系统
	public void nitrogenBtn(){
		StaticInfo.UIMusicSource.PlayEffect(50);
		// The nitrogen panel opens only once GuideOrderID reaches 12; 11 or lower shows a notice
		// and returns.
		if(StaticInfo.Setting.GuideOrderID < 12) {
			NetworkMono.Show("确定","通过12关再来吧！",null);
			return;
		}
		StaticInfo.UIMusicSource.PlayEffect(50);
		NitrogenPanel.SetActive (true);
		equipManage.ChangeNitrogensState (CarGarageEquipManage. NitrogensState.In);
		// Every garage panel and the left/right car buttons are hidden while the nitrogen panel is
		// open.
		for (int i = 0; i< GaragePanel.Length; i++) {
			GaragePanel[i].SetActive(false);
		}
		
		if(carTShow == null)
		{
			carTShow = FindObjectOfType(typeof(CarTShow)) as CarTShow;
		}
		
		carTShow.PlayN2OStatus();
		
		if (garageController == null) {
			garageController = FindObjectOfType(typeof(CarGarageUpgrade)) as CarGarageUpgrade;
		}
		garageController.LeftButton.SetActive(false);
		garageController.RightButton.SetActive(false);
		
	}

	//回主界面
	public void backBtn(){
		if (garageController == null) {
			garageController = FindObjectOfType(typeof(CarGarageUpgrade)) as CarGarageUpgrade;
		}
		// A bought car is confirmed before leaving; an unbought one is left unselected.
		if (garageController.curCarIsBuy()) {
			garageController.selectCarOver();
		}

		//回退场景
		if( (int)(StaticInfo.GotoSceneLog[0]) == (int)UISkipScript.Type.Level )
		{
			UISkipScript.ChangeScene(UISkipScript.Type.Level);
		}
		else if( (int)(StaticInfo.GotoSceneLog[0]) == (int)UISkipScript.Type.Boss )
		{
			//回退到地下城
			UISkipScript.ChangeScene(UISkipScript.Type.Boss);
		}
		else if( (int)(StaticInfo.GotoSceneLog[0]) == (int)UISkipScript.Type.Promotion )
		{
			UISkipScript.ChangeScene(UISkipScript.Type.Promotion);
		}
		else
		{
		UISkipScript.ChangeScene (UISkipScript.Type.Cover);
		}

		StaticInfo.UIMusicSource.PlayEffect(49);
	}
}
