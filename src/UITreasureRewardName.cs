/*
 * Holds a reward name label and creates an effect object from an asset bundle when none is
 * assigned.
 */
using UnityEngine;

public class UITreasureRewardName : MonoBehaviour 
{
	public UILabel LabName;
    public GameObject EffObj;
	
	void Awake()
	{
		if (EffObj == null)
        {
            EffObj = UITool.CreatGameObjectAssetBundle("UI2_DB_02",gameObject, 
                                                        new Vector3(299,296,166),new Vector3(0, 30, 0));
		}
	}
}
