/*
 * Builds award entries under a UIGrid on the settlement screen. createObj clones awardRes as a
 * child of the grid and sets the entry's title sprite and its icon, or hides its frame when no
 * icon is given. It then adds the listed items and asks the grid to reposition.
 */
using UnityEngine;
public class SettlementUIData : MonoBehaviour {

    public enum TitleName
    {
        kaPaiJiaCheng = 0,
        shouCiTongGuan = 1,
        chengHaoJiaCheng = 2,
        guanQiaShiQu = 3,
        meiNvJiaCheng = 4,
        heJi = 5
    }


    public enum ItemSpName
    {
        LevelCoins = 0,
        LevelDoimd = 1,
        LevelCars = 2,
        LevelSuiPian = 3,
    }
    public enum KuangName
    {
        chengHaoDaiYong = 0,
        meiNvTouXiang = 1,
    }

    public GameObject awardRes;
    public UIGrid uigrid;
    bool isMove;
	void Start () {
	
	}
	

	void Update () {
	}
    public void createObj(string title, string icon, int itemNum, string[] itemSpName, string[] itemLabel)
    {
        GameObject go = Instantiate(awardRes) as GameObject;
        // Setting the parent keeps the clone's world scale, so its local scale is reset to one
        // under the grid.
        go.transform.parent = uigrid.transform;
        go.transform.localScale = Vector3.one;
        go.GetComponent<AwardData>().title.spriteName = title;
        if (icon == null)
        {
            go.GetComponent<AwardData>().kuang.gameObject.SetActive(false);
        }
        else
        {
            go.GetComponent<AwardData>().icon.spriteName = icon;
        }
        // itemSpName and itemLabel must each hold at least itemNum entries.
        for (int i = 0; i < itemNum; i++)
        {
            go.GetComponent<AwardData>().createItem(itemSpName[i],itemLabel[i]); 
        }
        // The grid lays out its children again on its next update, which places the new entry.
        uigrid.GetComponent<UIGrid>().repositionNow = true;
        NGUIMath.CalculateRelativeWidgetBounds(transform); //计算整个的大小               
    }
}
