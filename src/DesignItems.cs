/*
 * One entry in the designation list that holds its kill counts, star value and level texts;
 * clicking it copies them, with a fixed sprite name, into the shared detail panel and switches to
 * the detail view.
 */
using UnityEngine;

public class DesignItems : MonoBehaviour {
	
	public GameObject designationPic;
	public GameObject designationLevel;
	public GameObject designationName;
	
   	public DesignInfo designInfo;
    
    public DesignationOption designOption;

    public float isDestroying;
    public float needDestroy;
    public float designStar;

    public string thisLevelInfo;
    public string nextLevelInfo;

    public void ClickItemOption()
    {
        designInfo.setDesignMessage(designationName.GetComponent<UILabel>().text, "NameOntime", thisLevelInfo, nextLevelInfo, isDestroying, needDestroy, designStar);
        designOption.ReturnToTheDetailed();
    }
}
