/*
 * Holds one entry's data in public fields (an ID, an index, five flags, a state, a level and a
 * name) with no behaviour.
 */
using UnityEngine;


public class GirlInfo
{
    public string ID;
    public int index;
    public bool isSelect;
    public bool isBuy;
    public bool isForeverBuy;
    public bool isEquip;
    public bool isHave;
    public int state;
    public string level;
    public string name;
	
}
