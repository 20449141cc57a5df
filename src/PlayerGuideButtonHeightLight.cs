/*
 * Puts a copy of the ButtonEffect prefab under the given button, at TargetButtonSprit's local
 * position.
 */
using UnityEngine;

public class PlayerGuideButtonHeightLight : MonoBehaviour {

	public GameObject ButtonEffect;
	public GameObject TargetParent;
	public GameObject TargetButtonSprit;

	void Start(){
	}


	public void ButtionHeightLight(GameObject Button){

		GameObject effect = Instantiate(ButtonEffect) as GameObject;
		effect.transform.parent = Button.transform;
		effect.transform.localPosition = TargetButtonSprit.transform.localPosition;

   }

}
