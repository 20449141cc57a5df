using UnityEngine;

/// <summary>
/// Closes its tips object on request.
/// </summary>
public class UILoginLabelTip : MonoBehaviour{
	public GameObject tips;
	// Use this for initialization
	void Start(){
		Debug.Log(gameObject.GetComponent<UILabel>().height);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void closeTips()
	{
		tips.SetActive(false);
	}
}
