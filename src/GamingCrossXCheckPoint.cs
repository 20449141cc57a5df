using UnityEngine;

public class GamingCrossXCheckPoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Same as the coloured checkpoint label but without colour; reached by name, so keep the name.
	/// </summary>
	void CheckPoint(int numX){
		gameObject.GetComponentInChildren<UILabel> ().text = "通关"+ numX.ToString()+ "个检测点";
	}
}
