/*
 * Sets isNotMoveR on a car each time its body collider enters or stays in this trigger. Exit does
 * nothing, so this script never clears the flag.
 */
using UnityEngine;

public class StepPierColliderL : MonoBehaviour {
	
	private void Start () {
	
	}

	private void Update () 
	{
		
	}
	
	private void OnTriggerEnter(Collider other) {
		if (other.name.Equals("BodyCollider"))
		{
			CarControl ccc =other.transform.parent.GetComponent<CarControl>();
			ccc.isNotMoveR = true;
		}
	}
	
	private void OnTriggerStay(Collider other) {
		if (other.name.Equals("BodyCollider"))
		{
			CarControl ccc =other.transform.parent.GetComponent<CarControl>();
			ccc.isNotMoveR = true;
		}
	}
	
	private void OnTriggerExit(Collider other) {
		
	}
}
