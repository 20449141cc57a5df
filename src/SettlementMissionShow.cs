/*
 * Writes mission names into label slots and hides every slot after the first when exactly one name
 * is given; missionFont needs at least as many labels as there are names.
 */
using UnityEngine;

public class SettlementMissionShow : MonoBehaviour {
    public GameObject[] missionList;
    public UILabel[] missionFont;
    void Start()
    {
    }
    // Update is called once per frame
    void Update () {
	}
    public void InitMission(System.Collections.Generic.List<string> name)
    {
        if (name.Count == 1)
        {
            // e.g. one name with three slots hides slots 1 and 2. Any other name count hides
            // nothing here.
            for (int i = 1; i < missionList.Length; i++)
            {
                missionList[i].SetActive(false);
            }
        }
        for (int i = 0; i < name.Count; i++)
        {
            missionFont[i].text = name[i];
        }
    }
   
}
