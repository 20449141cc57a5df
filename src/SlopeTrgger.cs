/*
 * Holds a car still while its body collider stays inside this slope trigger and the car is at or
 * below its ground height. It releases the car when the collider leaves.
 */
using UnityEngine;

public class SlopeTrgger : MonoBehaviour {
	
	private void Start () {
	
	}

	private void Update () {
	
	}

	private void OnTriggerEnter(Collider other) {

	}

	private void OnTriggerStay(Collider other) {
		if (other.transform.parent != null) 
		{
			// Only colliders named BodyCollider count, and their parent carries the CarControl.
			if (!other.transform.name.Equals("BodyCollider"))
			{
				return;
			}
			Transform bodyTra = other.transform.parent;
			CarControl carContorl = bodyTra.GetComponent<CarControl>();
			if (carContorl.transform.position.y <= carContorl.groundHigh)
			{
				carContorl.isNotMove = true;
			}
		}
	}

	private void OnTriggerExit(Collider other) {
		if (other.transform.parent != null) 
		{
			if (!other.transform.name.Equals("BodyCollider"))
			{
				return;
			}
			Transform bodyTra = other.transform.parent;
			CarControl carContorl = bodyTra.GetComponent<CarControl>();
			// Release does not check height, so leaving always clears isNotMove.
			carContorl.isNotMove = false;
		}  
	}
}
