/*
 * Supplies three preset road names built from this object's name; for example, Road1 gives
 * Road1_A, Road1_B and Road1_C.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoadAttribute : MonoBehaviour {


    // Use this for initialization
    void Start () {
		
	}

    public List<GameObject> roads;

    public List<string> GetRoadsName()
    {
        //这里只返回预设名称
        List<string> roadStr = new List<string>();
        string[] RoadName = { "_A", "_B", "_C" };
        for (int i = 0; i < RoadName.Length; i++)
        {
            roadStr.Add(name + RoadName[i]);
        }
        return roadStr;
    }
	
}
