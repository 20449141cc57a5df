/*
 * Writes a colored count of collected time items or task items into the first child UILabel.
 */
using UnityEngine;

public class GamingDaoJu : MonoBehaviour {

	void TimeDaoJu(int num){
		gameObject.GetComponentInChildren<UILabel> ().text = "收集[00ff33]" + num.ToString () + "[-]个时间道具";
	}
	void JobDaoJu(int num){
		gameObject.GetComponentInChildren<UILabel>().text = "收集[00ff33]"+ num.ToString ()+"[-]个任务道具";
	}
}
