/*
 * Starts the garage nitrogen effect at level one, two or three on the car being shown. Each method
 * scans CarList's children in order and takes the first active one whose name starts with
 * PlayerControl. It then calls OpenEffect with its level on that child's CarGarageEquipNitrogen.
 * The scan stops at that first match even when the component is missing, and then no effect plays.
 */
using UnityEngine;

public class NosBtnScript : MonoBehaviour {
	public Transform CarList;
	private float CalcTime;
	// Use this for initialization
	void Start () {
	
	}
	
	/**
	 * 播放一级特效
	 * */
	public void OneEffPlay()
	{
		for (int i=0; i<CarList.childCount; i++)
		{
			// Inactive cars are skipped, so only the one being shown gets the effect.
			if (CarList.GetChild(i).name.StartsWith("PlayerControl") && CarList.GetChild(i).gameObject.activeInHierarchy)
			{
				CarGarageEquipNitrogen MyCarGarageEquipArr = CarList.GetChild(i).gameObject.GetComponent<CarGarageEquipNitrogen>();
				if(MyCarGarageEquipArr != null){
					MyCarGarageEquipArr.OpenEffect(1);
				}
				break;
			}
		}	
	}
	
	/**
	 * 播放二级特效
	 * */
	public void TwoEffPlay()
	{
		for (int i=0; i<CarList.childCount; i++)
		{
			if (CarList.GetChild(i).name.StartsWith("PlayerControl") && CarList.GetChild(i).gameObject.activeInHierarchy)
			{
				CarGarageEquipNitrogen MyCarGarageEquipArr = CarList.GetChild(i).gameObject.GetComponent<CarGarageEquipNitrogen>();
				if(MyCarGarageEquipArr != null){
					MyCarGarageEquipArr.OpenEffect(2);
				}
				break;
			}
		}
	}
	
	/**
	 * 播放三极特效
	 * */
	public void ThreeEffPlay()
	{
		for (int i=0; i<CarList.childCount; i++)
		{
			if (CarList.GetChild(i).name.StartsWith("PlayerControl") && CarList.GetChild(i).gameObject.activeInHierarchy)
			{
				CarGarageEquipNitrogen MyCarGarageEquipArr = CarList.GetChild(i).gameObject.GetComponent<CarGarageEquipNitrogen>();
				if(MyCarGarageEquipArr != null){
					MyCarGarageEquipArr.OpenEffect(3);
				}
				break;
			}
		}
	}
}
