/*
 * Button handlers for a card tips popup: each plays click effect 50, then closes the popup,
 * changes scene, or opens a treasure controller. The static isActiveCardBtn flag must be set
 * before the popup's Start runs, because Start reads it once to show or hide the card button.
 */
using UnityEngine;

public class CardTipsManage : MonoBehaviour {
	
	public static bool isActiveCardBtn = false;
	public GameObject cardBtnObj;
	
	// Use this for initialization
	void Start () {
		if(isActiveCardBtn)  {cardBtnObj.SetActive(true);}
		else  {cardBtnObj.SetActive(false);}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void closeBtn()
	{
		StaticInfo.UIMusicSource.PlayEffect(50);
		// Finds the popup by the name Unity gives an instance of the CardTips prefab.
		Destroy(GameObject.Find("CardTips(Clone)"));
	}
	
	public void careerButton()
	{
		StaticInfo.UIMusicSource.PlayEffect(50);
		UISkipScript.ChangeScene(UISkipScript.Type.Level);
	}
	
	public void rogueButton()
	{
		StaticInfo.UIMusicSource.PlayEffect(50);
		// Parents the treasure view under TipsFather when that object exists, otherwise under
		// NormalPanel.
		TreasureController mTre = new TreasureController((GameObject.Find("TipsFather") == null)? GameObject.Find("NormalPanel"):GameObject.Find("TipsFather"));
		mTre.Open();
		Destroy(GameObject.Find("CardTips(Clone)"));
	}
	
	public void cardButton()
	{
		StaticInfo.UIMusicSource.PlayEffect(50);
		// Resets CardButtonManege.state to 0 before entering the Cards scene.
		CardButtonManege.state = 0;
		UISkipScript.ChangeScene(UISkipScript.Type.Cards);
	}
}
