/*
 * Creates health bars for NPCs and other players from two prefabs. Each new bar is parented under
 * father and returned for the caller to fill in.
 */
using UnityEngine;

public class OtherHp : MonoBehaviour
{
    public GameObject father;
    //小怪血条
    public GameObject otherNpcHp;
    //玩家的血条
    public GameObject otherPlayerHp;

    public GameObject CreateAiNpcHp()
    {
        GameObject otherHpObj = Instantiate(otherNpcHp) as GameObject;
        // Setting transform.parent keeps the world position, so the caller places the bar
        // afterwards.
        otherHpObj.transform.parent = father.transform;
        return otherHpObj;
    }
    public GameObject CreatePlayerHp()
    {
        GameObject otherHpObj = Instantiate(otherPlayerHp) as GameObject;
        otherHpObj.transform.parent = father.transform;
        return otherHpObj;
    }


    // Use this for initialization
    void Start() { }

	// Update is called once per frame
	void Update () {
	
	}
}
