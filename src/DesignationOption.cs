/*
 * Switches the designation screen between list and detail views and builds the list. Start shows
 * the detail view and then creates eight hard-coded entries. Each entry is instantiated from the
 * designItem prefab under itemsTable and wired to the shared DesignInfo panel and to the
 * DesignationOption that entries call back into.
 */
using UnityEngine;

public class DesignationOption : MonoBehaviour {

    public GameObject designDetial;
    public GameObject designList;

    public DesignInfo designInfo;
    /// <summary>
    /// Handed to each created entry, which calls ReturnToTheDetailed on it; it is not necessarily
    /// this component.
    /// </summary>
    public DesignationOption designOption;
    
    /// <summary>
    /// The prefab to clone; the cast after Instantiate needs it to be a GameObject that carries a
    /// DesignItems component.
    /// </summary>
    public Object designItem;

    public GameObject itemsTable;

    public void ReturnToTheDetailed()
    {
        designList.SetActive(false);
        designDetial.SetActive(true);
        
    }
    void Start()
    {
        ReturnToTheDetailed();
        CreateDesignItems("NameOntime", "赛道终结者", "Lv.4", "LV.4：最大速度增加20%", "(Lv.5 25%)",190f, 200f, 0.8f);
        CreateDesignItems("NameOntime", "极速凌云", "Lv.3", "Lv.3：最大速度增加15%", "(Lv.4 20%)",150f, 200f, 0.6f);
        CreateDesignItems("NameOntime", "军火狂徒", "Lv.3", "Lv.3：最大速度增加15%", "(Lv.4 20%)",120f, 200f, 0.6f);
        CreateDesignItems("NameOntime", "机械先驱", "Lv.2", "Lv.2：最大速度增加10%", "(Lv.3 15%)", 130f, 200f, 0.6f);
        CreateDesignItems("NameOntime", "香车美女", "Lv.2", "Lv.2：最大速度增加10%", "(Lv.3 15%)", 180f, 200f, 0.4f);
        CreateDesignItems("NameOntime", "马路杀手", "Lv.1", "Lv.1：最大速度增加5%", "(Lv.2 10%)", 160f, 200f, 0.4f);
        CreateDesignItems("NameOntime", "王牌守卫", "Lv.1", "Lv.1：最大速度增加5%", "(Lv.2 10%)", 150f, 200f, 0.2f);
        CreateDesignItems("NameOntime", "卡牌大师", "Lv.2", "Lv.2：最大速度增加10%", "(Lv.3 15%)", 90f, 200f, 0.2f);

        
    }

	
	public void CreateDesignItems(string spriteName,string designName,string designLevel,string thisLevelInfo,string nextLevel,float isDestroying,float needDestroy,float designStar)
	{
	    GameObject tempItem = (GameObject)Instantiate(designItem);
        DesignItems designItems = tempItem.GetComponent<DesignItems>();
        tempItem.transform.parent = itemsTable.transform;
        // Resets the scale after reparenting so the entry keeps unit local size under the table.
        tempItem.transform.localScale = Vector3.one;

        designItems.designInfo = this.designInfo;
        designItems.designOption = this.designOption;

        designItems.designationPic.GetComponent<UISprite>().spriteName = spriteName;

        designItems.designationName.GetComponent<UILabel>().text = designName;
        designItems.designationLevel.GetComponent<UILabel>().text = designLevel;

        designItems.isDestroying = isDestroying;
        designItems.needDestroy = needDestroy;
        designItems.designStar = designStar;

        designItems.thisLevelInfo = thisLevelInfo;
        designItems.nextLevelInfo = nextLevel;

        // Asks the UITable to lay out its children again so the new entry takes its place in the
        // table.
        itemsTable.GetComponent<UITable>().repositionNow=true;
	}

    public void btnDesignationList()
    {
        designList.SetActive(true);
        designDetial.SetActive(false);
    }

    /// <summary>
    /// A plain ratio; for example, 150 and 200 give 0.75.
    /// </summary>
    public float CalcDesignProgress(float first,float second)
    {
        return first / second;
    }

}
