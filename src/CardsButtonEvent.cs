/*
 * Back and storage buttons for the cards screen, toggling panels held by a CardsEIScriptManage.
 * storageBtn opens the storage panel and sets isClickStorageBtn. backBtn checks that flag first,
 * so one back press closes storage and restores the first and box panels, and a later press leaves
 * the scene.
 */
using UnityEngine;
using System.Collections;

public class CardsButtonEvent : MonoBehaviour {

	public CardsEIScriptManage cardsManage;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void backBtn()
	{
		StaticInfo.UIMusicSource.PlayEffect(50);
		if(cardsManage.isClickStorageBtn)
		{
			cardsManage.isClickStorageBtn = false;
			cardsManage.storageBtnObj.SetActive(true);
			cardsManage.storagePanel.SetActive(false);
			cardsManage.FirstPanel.SetActive(true);
			cardsManage.BoxPanel.SetActive(true);
		}else
		{
			// Leaves after half a second through the backLogic coroutine; the string form of
			// StartCoroutine needs the method name to stay backLogic.
			StartCoroutine("backLogic");
		}
	}
	
	public IEnumerator backLogic()
	{
		yield return new WaitForSeconds(0.5f);
		UISkipScript.ReturnLastScene();
	}
	
	public void storageBtn()
	{
		StaticInfo.UIMusicSource.PlayEffect(50);
		cardsManage.isClickStorageBtn = true;
		// Marks the current scene type as Cards while storage is open.
		UISkipScript.curSceneType = UISkipScript.Type.Cards;
		cardsManage.storagePanel.SetActive(true);
		cardsManage.viewPanel.SetActive(false);
		cardsManage.popupViewPanel.SetActive(false);
		cardsManage.BoxPanel.SetActive(false);
		cardsManage.FirstPanel.SetActive(false);
	}
}
