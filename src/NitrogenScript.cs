/*
 * Drives the nitrogen upgrade panel as a whole. It redraws the four attribute panels from
 * StaticInfo.CurrentCarN2O, resets each attribute's button row unless that attribute has reached
 * its upgrade limit, and handles leaving the panel back to the garage. Each NosAttributeScript
 * calls RestLabelState before previewing its own next level, so the other rows' values and buttons
 * are reset first. The CarGarageUpgrade and CarTShow references are looked up in the scene rather
 * than assigned in the inspector.
 */
using UnityEngine;

public class NitrogenScript : MonoBehaviour {
	public CarGarageEquipManage equipManage;
	public GameObject[] GaragePanel;
	
	public GameObject NitrogenPanel;
	
	public GameObject[] SpeedBtn;
	
	public GameObject[] RecoverRateBtn;
	
	public GameObject[] MaxReservesBtn;
	
	public GameObject[] ExpendRateBtn;
	
	public GameObject Speed;
	
	public GameObject RecoverRate;
	
	public GameObject MaxReserves;
	
	public GameObject ExpendRate;
	
	private CarGarageUpgrade garages ;
	
	private CarTShow carTShow;
	
	void Start () {
		garages = FindObjectOfType(typeof(CarGarageUpgrade)) as CarGarageUpgrade;
	
	}
	
	/**
	 * 氮气按钮状态
	 * */
	public void ResetBtnState(GameObject[] obj)
	{
		// Only children whose names contain "Add" stay active, so the row returns to its idle
		// state with the add button showing and every other button in it hidden.
		for(int i=0;i<obj.Length;i++)
		{
			if(obj[i].name.Contains("Add"))
			{
				obj[i].SetActive(true);
			}else{
				obj[i].SetActive(false);
			}
		}
	}
	
	/**
	 * 比较已升级次数与上限次数比较,确定按钮的状态
	 * */
	public void ResetButtonState()
	{
		//氮气消耗
		if(StaticInfo.CurrentCarN2O.currentConsumeRationTime != StaticInfo.CurrentCarN2O.limitConsumeRatio)
		{
			// Attributes already at their limit are skipped, which keeps the add button that
			// DisplayNosData hid at max from coming back.
			ResetBtnState(ExpendRateBtn);
		}
		
		//氮气加速
		if(StaticInfo.CurrentCarN2O.limitStrengthenSpeed != StaticInfo.CurrentCarN2O.currentStrengthenSpeedTimes)
		{
			ResetBtnState(SpeedBtn);
		}
		
		//氮气恢复
		if(StaticInfo.CurrentCarN2O.limitRestoreRatio  != StaticInfo.CurrentCarN2O.currentRestoreRatiotime)
		{
			ResetBtnState(RecoverRateBtn);
		}
		
		//氮气最大值
		if(StaticInfo.CurrentCarN2O.limitEnlarge != StaticInfo.CurrentCarN2O.currentEnlargeTimes) 
		{
			ResetBtnState(MaxReservesBtn);
		}
	}
	
	/**
	 * 重置四个属性的状态
	 * */
	public void RestLabelState()
	{
		// Every panel redraws from the same shared StaticInfo.CurrentCarN2O. Button rows are reset
		// afterwards because DisplayNosData only hides buttons and never shows them.
		Speed.GetComponent<NosAttributeScript>().DisplayNosData(StaticInfo.CurrentCarN2O);
		RecoverRate.GetComponent<NosAttributeScript>().DisplayNosData(StaticInfo.CurrentCarN2O);
		MaxReserves.GetComponent<NosAttributeScript>().DisplayNosData(StaticInfo.CurrentCarN2O);
		ExpendRate.GetComponent<NosAttributeScript>().DisplayNosData(StaticInfo.CurrentCarN2O);
		ResetButtonState();
	}
	
	/**
	 * 返回车库界面
	 * */
	public void ReturnGarage()
	{
		ResetButtonState();
		StaticInfo.UIMusicSource.PlayEffect(49);
		NitrogenPanel.SetActive(false);
		equipManage.ChangeNitrogensState(CarGarageEquipManage.NitrogensState.Out);
		for(int i=0;i<GaragePanel.Length;i++)
		{
			GaragePanel[i].SetActive(true);
		}
		
		// CarTShow is found on the first return and cached for later calls.
		if(carTShow == null)
		{
			carTShow = FindObjectOfType(typeof(CarTShow)) as CarTShow;	
		}
		carTShow.StopN2OStatus();
		
		// garages is assigned in Start, so this relies on Start having run before the panel is
		// closed.
		garages.LeftButton.SetActive(true);
		garages.RightButton.SetActive(true);
	}
}
