using UnityEngine;

public class SelectModelButtonController : MonoBehaviour {
	
	public GameObject MainCamera;
	public GameObject Center;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Leaves the showroom and restores the original car. It clears the static flag so a long press
	/// can enter again.
	/// </summary>
	public void ShowCarReturn()
	{
		MainCamera.SendMessage ("Show2DUI");
		Center.SendMessage ("SelectCarKeepOrignal");
		DragCar.isShowCar = false;
	}
}
