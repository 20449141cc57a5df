/*
 * Hides this GameObject once destroyTime seconds of fixed-step time have built up; ResetTime or
 * hiding itself zeroes the count.
 */
using UnityEngine;

public class ActiveFalseEffect : MonoBehaviour {
	public float destroyTime;
	private float curTime;

	// Use this for initialization
	void Start () {
	
	}

	void FixedUpdate() {
		curTime += Time.deltaTime;
		if (curTime >= destroyTime) {
			curTime=0;
			gameObject.SetActive(false);
		}
	}

	public void ResetTime(){
		curTime=0;
	}
}
