/*
 * Queues card tips for the current car and shows them one at a time. SetCardTip fills the list and
 * activates the object, and Update shows the head entry while the flag is set. overEvent removes
 * the shown entry, replays both tweens and sets the flag again so the next head is shown.
 */
using UnityEngine;
using System.Collections;

public class CardTips : MonoBehaviour
{
	public UILabel cardName = null;
	private bool isOcne = false;
	public System.Collections.ArrayList cardTipsList = new System.Collections.ArrayList();
	private int curIndex = 0;
	void Start ()
	{
		isOcne = true;
	}
	
	void Update ()
	{
		
		if (cardTipsList.Count > 0 && isOcne)
		{
			isOcne = false;
			cardName.text = cardTipsList[0].ToString();
			curIndex = 0;
		}
	}
	
	public void overEvent()
	{
		cardTipsList.RemoveAt(curIndex);
		if (cardTipsList.Count <= 0)
		{
			isOcne = false;
            
			GameObject.Destroy(this.gameObject);
		}
		transform.localPosition = new Vector3(0, -152.39f, 0);
		GetComponent<TweenPosition>().ResetToBeginning();
		GetComponent<TweenPosition>().PlayForward();
		GetComponent<TweenAlpha>().ResetToBeginning();
		GetComponent<TweenAlpha>().PlayForward();
		isOcne = true;
	}
    
	public void SetCardTip()
	{
		for (int i = 0; i < StaticInfo.Setting.pn.cardList.Count; i++)
		{
			if (((Card)StaticInfo.Setting.pn.cardList[i]).pcarid != null)
			{
				if (((Card)StaticInfo.Setting.pn.cardList[i]).pcarid.Equals(StaticInfo.Setting.pn.currentCar))
				{
					// Entries read "[name]desc". Cards with a null pcarid are skipped before the
					// comparison with the current car.
					cardTipsList.Add("[" + ((Card)StaticInfo.Setting.pn.cardList[i]).name + "]"+((Card)StaticInfo.Setting.pn.cardList[i]).desc);
				}
			}
		}
		if (cardTipsList.Count > 0)
		{
			if (this.gameObject != null)
				this.gameObject.SetActive(true);
		}
	}
}
