/*
 * Button handlers that only write a message to the Unity console.
 */
using UnityEngine;

public class DesignButton : MonoBehaviour {

	void Start () {
	
	}

    public void btnReturnMethod()
    {
        Debug.Log("return");
    }
    public void btnEquipDesignation()
    {
        Debug.Log("btnEquipDesignation");
    }
}
