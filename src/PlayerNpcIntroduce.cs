/*
 * On Start, adds Onclick_npc to the NGUI click handlers of the Onclick object through
 * UIEventListener.
 */
using UnityEngine;

public class PlayerNpcIntroduce : MonoBehaviour {
    public GameObject TitleLabel;
    public GameObject messageLabel;
    public GameObject Onclick;
	// Use this for initialization
	void Start () {
        UIEventListener.Get(Onclick).onClick += Onclick_npc; 
	}

    void Onclick_npc(GameObject g)
    {

    }
}
