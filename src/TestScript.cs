using UnityEngine;

public class TestScript : MonoBehaviour {

	public Transform target;
	public Transform myTransform;
	public float rotationSpeed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Eases toward the target each frame by rotationSpeed*deltaTime; this throws if target
		// sits exactly on myTransform.
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
			Quaternion.LookRotation(target.position - myTransform.position), 
			rotationSpeed * Time.deltaTime );
	}
}
