/*
 * Shows the given checkpoint count, colored, on a child UILabel.
 */
using UnityEngine;

public class GamingCrossCheckPoint : MonoBehaviour {
	void CrossXCheckPoint(int num){
		
		gameObject.GetComponentInChildren<UILabel> ().text = "通关[009933]" + num.ToString () + "[-]个检测点";
	}
}
