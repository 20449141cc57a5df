using UnityEngine;

public class GamingTargetAndTime : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {	
	}
	/// <summary>
	/// Reached by name, not a direct call; renaming breaks the message.
	/// </summary>
	void TargetAndTime(int num){
		gameObject.GetComponentInChildren<UILabel> ().text = "限定时间内找过"+num.ToString()+"目标"; 
	}
}
