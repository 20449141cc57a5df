/*
 * Spins the object about y by rotSpeed degrees per physics step, 2 by default, keeping its x and z
 * angles.
 */
using UnityEngine;

public class PropRotationFunction : MonoBehaviour {

    private float curRotY;
    public float rotSpeed = 2;

	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
        curRotY += rotSpeed;
        Vector3 r3 = transform.eulerAngles;
        transform.eulerAngles = new Vector3(r3.x, curRotY, r3.z);
	}
}
