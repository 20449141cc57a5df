/*
 * Fills a reward panel. createItem loads an item prefab, parents it under the grid and sets its
 * sprite and count label, then has the grid lay out its children again.
 */
using UnityEngine;

public class AwardData : MonoBehaviour {
	public UISprite title;
	public UISprite icon;
	public UIGrid uigrid;
	private UnityEngine.Object awardItemRes;
	public UISprite kuang;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void createItem(string name,string num)
	{
		awardItemRes = Resources.Load ("UI/Settlement/item");
		GameObject awardItemGo=Instantiate(awardItemRes) as GameObject;
		awardItemGo.transform.parent=uigrid.transform;
		awardItemGo.transform.localScale=Vector3.one;
		awardItemGo.GetComponent <AwardItem>().Sp.spriteName=name;
		// The label shows "X", then a tab, then num.
		awardItemGo.GetComponent <AwardItem>().num.text="X\t"+num;
		// Sets repositionNow so the grid places the new child along with the existing ones.
		uigrid.GetComponent <UIGrid>().repositionNow=true;
		NGUIMath.CalculateRelativeWidgetBounds(transform);
	}
	
}
