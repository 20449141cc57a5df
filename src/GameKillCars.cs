using UnityEngine;

public class GameKillCars : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Kill count is shown in red as "kills /required".
	/// </summary>
	public void GetKillCar(int yourKill,int mustKill)
	{
		gameObject.GetComponentInChildren<UILabel>().text = "击败车辆 : [FF0033]" + yourKill.ToString() + " /"+mustKill.ToString()+"[-]";
	}
}
