/*
 * Destroys the nitrogen prop once the player's car is more than 100 units past it in z, checked on
 * each physics step.
 */
using UnityEngine;

public class NitrogenProp : MonoBehaviour {
    public int AddNitrogen { get; set; }

    public GameObject target { get; set; }
    // Use this for initialization
    void Start () {
    }
	
	void FixedUpdate () {
        if (StaticInfo.brain.carContorl.transform.position.z - transform.position.z > 100f)
        {
            Destroy(this.gameObject);
        }
    }

    
}
