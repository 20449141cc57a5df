/*
 * Fills the garage's card slot boxes with one car's unlocked slots and equipped cards. Each
 * refresh first resets the first three boxes, then unlocks as many locked boxes as the car has
 * slots, then places each card in the box whose index matches the card's index. Data comes either
 * from server requests queued through NetQueue, whose replies reach updataBox and
 * getBoxCardList_Net, or from local player data in StaticInfo. Start uses the local path for the
 * current car.
 */
using UnityEngine;

public class CardButtonManege : MonoBehaviour {
    public GameObject[] boxList;
    public GameObject[] boxListObj;
	public static int state;
	public static int index;
	public static string cardID;
	// Use this for initialization
	void Start () {
        changeCarInitCardLocal(StaticInfo.Setting.pn.currentCar);
	}
		
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 切换换车工具
    /// </summary>
    /// <param name="id"></param>
    public void changeCarInitCard(string id)
    {
        // Queues a slot request and a card request for the given car; each reply goes to its own
        // callback.
        NetQueue.GetNetQueue(updataBox, tn => tn.GetCardSlotInfo(StaticInfo.Setting.pn.uid, id));
        NetQueue.GetNetQueue(getBoxCardList_Net, tn => tn.GetUseCardList(StaticInfo.Setting.pn.uid, id));
    }

	/// <summary>
	/// 总体更新
	/// </summary>
	public void init()
	{
		// Same pair of requests as changeCarInitCard, for the player's current car.
		NetQueue.GetNetQueue(updataBox, tn => tn.GetCardSlotInfo(StaticInfo.Setting.pn.uid, StaticInfo.Setting.pn.currentCar));
		NetQueue.GetNetQueue(getBoxCardList_Net, tn => tn.GetUseCardList(StaticInfo.Setting.pn.uid , StaticInfo.Setting.pn.currentCar));
	}

    /// <summary>
    /// 更新箱子
    /// </summary>
    /// <param name="data"></param>
    public void updataBox(object data)
    {
        CardSlotInfo info = (CardSlotInfo)data; 
        noBuyCarLogic();
        // Expects boxList to hold at least currentNum entries; boxes already out of the locked
        // state are left untouched.
        for (int i = 0; i < info.currentNum; i++)
        {
            if (boxList[i].GetComponent<CarGarageCardBoxLogic>().state == CarGarageCardBoxLogic.BOX_STATE._lock)
            {
                boxList[i].GetComponent<CarGarageCardBoxLogic>().buyBoxOKLogic();
            }
        }
    }

    /// <summary>
    /// 显示卡片
    /// </summary>
    /// <param name="data"></param>
    public void getBoxCardList_Net(object data)
    {
        UserCardResponse info = (UserCardResponse)data;
        
        // A reply without a card list leaves the boxes as they are.
        if (info.card == null)
        {
            return;
        }
        // Each card goes to every box whose index equals the card's index; boxes with no matching
        // card keep their state.
        for (int i = 0; i < info.card.Count; i++)
        {
            for (int j = 0; j < boxList.Length; j++)
            {
                if (boxList[j].GetComponent<CarGarageCardBoxLogic>().index == info.card[i].index)
                {
                    boxList[j].GetComponent<CarGarageCardBoxLogic>().getBoxCardList(info.card[i]);
                }
            }
        }
    }

    /// <summary>
    /// 箱子
    /// </summary>
    public void noBuyCarLogic()
    {
        // Resets exactly the first three boxes and passes each its position, so boxList needs at
        // least three entries.
        boxList[0].GetComponent<CarGarageCardBoxLogic>().noBuyCar(0);
        boxList[1].GetComponent<CarGarageCardBoxLogic>().noBuyCar(1);
        boxList[2].GetComponent<CarGarageCardBoxLogic>().noBuyCar(2);
    }

    //本地化格式请求---开始----

    public void changeCarInitCardLocal(string id)
    {
        updataBoxLocal(id);
        getBoxCardList_Local(id);
    }
    /// <summary>
    /// 查询车
    /// </summary>
    /// <param name="carID"></param>
    /// <returns></returns>
    public UserPcar getCarAtt(string carID)
    {
        // Returns the first owned car whose CARID matches, or null.
        for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
        {
            if (((UserPcar)StaticInfo.Setting.pn.pcarList[i]).CARID == carID)
            {
                return (UserPcar)StaticInfo.Setting.pn.pcarList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 更新箱子
    /// </summary>
    /// <param name="carID"></param>
    public void updataBoxLocal(string carID)
    {
        noBuyCarLogic();
        // Uses the locally stored slot count instead of a server reply; the id must belong to an
        // owned car, since getCarAtt returns null otherwise.
        int num = getCarAtt(carID).currentSlotCount;
        for (int i = 0; i < num; i++)
        {
            if (boxList[i].GetComponent<CarGarageCardBoxLogic>().state == CarGarageCardBoxLogic.BOX_STATE._lock)
            {
                boxList[i].GetComponent<CarGarageCardBoxLogic>().buyBoxOKLogic();
            }
        }
    }

    /// <summary>
    /// 显示卡片
    /// </summary>
    /// <param name="carID"></param>
    public void getBoxCardList_Local(string carID)
    {
        // Builds the same response shape the server path uses, filled with every local card whose
        // pcarid matches. The placement loop below therefore mirrors getBoxCardList_Net.
        UserCardResponse info=new UserCardResponse();
        info.card =new System.Collections.Generic.List<Card>();
        for(int i=0;i<StaticInfo.userCardData.Count;i++)
        {
            if (StaticInfo.userCardData[i].pcarid == carID)
            {
                info.card.Add(StaticInfo.userCardData[i]);
            }
        }
        for (int i = 0; i < info.card.Count; i++)
        {
            for (int j = 0; j < boxList.Length; j++)
            {
                if (boxList[j].GetComponent<CarGarageCardBoxLogic>().index == info.card[i].index)
                {
                    boxList[j].GetComponent<CarGarageCardBoxLogic>().getBoxCardList(info.card[i]);
                }
            }
        }
    }
    //本地化格式请求-----结束------
}
