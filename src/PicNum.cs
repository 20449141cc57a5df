/*
 * Shows an integer as a row of digit sprites under a UIGrid. Sprites kept in numList are reused,
 * and a prefab is loaded only for positions beyond the list. Extra sprites are hidden when the new
 * number has fewer digits, and the grid is asked to reposition.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PicNum : MonoBehaviour {
    public UIGrid uigrid;
    
    private List<UISprite> numList = new List<UISprite>();
    private GameObject lianShaNumObj;

    public static GameObject sprit;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
   

    public void picNumLogic(int num,string path,string picName)
    {
        // Each character of the decimal text becomes one sprite named picName plus that character.
        // For example, 305 gives picName3, picName0 and picName5.
        string ss = Convert.ToString(num);
        char[] numArr = ss.ToCharArray();
        for (int i = 0; i < numArr.Length; i++)
        {
            // Only missing digit slots are loaded; slots that already exist are given the new digit
            // and shown again.
            if (i >= numList.Count)
            {
                // The callback reads the digit position from array[0], and Add appends the new
                // sprite to the end of numList. That position therefore matches the list index
                // when slots finish loading in order. The static sprit holds the most recently
                // loaded sprite.
                NetWorkTool.LoadPrefab<UISprite>(path, transform, delegate(UISprite go, object[] array)
                    {
                        numList.Add(go);
                        numList[(int)array[0]].spriteName = picName + Convert.ToString(numArr[(int)array[0]]);
                        sprit = numList[(int)array[0]].gameObject;
                        uigrid.GetComponent<UIGrid>().repositionNow = true;
                    }
                , i);
                
            }
            else
            {
                numList[i].spriteName = picName + Convert.ToString(numArr[i]);
                numList[i].gameObject.SetActive(true);
            }
        }
        // Sprites left over from a longer earlier number are hidden, not destroyed. For example,
        // 1234 followed by 56 hides slots 2 and 3, which are reused later.
        if (numList.Count > numArr.Length)
        {
            for (int i = numArr.Length; i < numList.Count; i++)
            {
                numList[i].transform.transform.gameObject.SetActive(false);
            }
        }
        uigrid.GetComponent<UIGrid>().repositionNow = true;
    }

  
}
