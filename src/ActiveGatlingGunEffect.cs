/*
 * Counts fixed-step time and, once destroyTime is reached, puts the effect back under the brain's
 * spark mount point and deactivates it instead of destroying it.
 */
using UnityEngine;

public class ActiveGatlingGunEffect : MonoBehaviour {
    public float destroyTime;
    private float curTime;

	void Start () {
	    
	}
	
	void FixedUpdate () {
        curTime += Time.deltaTime;
        if (curTime >= destroyTime) {
            transform.parent = StaticInfo.brain.gatlingGunSparkMountPoint.transform;
            gameObject.SetActive(false);
        }
	}

    /// <summary>
    /// A pooled effect must be reset here before reuse, or it deactivates again on its first step.
    /// </summary>
    public void ResetTime() {
        curTime = 0;
    }
}
