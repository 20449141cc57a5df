/*
 * Destroys its GameObject once destroyTime seconds of fixed-step time have passed; ResetTime
 * restarts that countdown from zero.
 */
using UnityEngine;

public class DestroyEffect : MonoBehaviour {

	public float destroyTime ;

	float curTime ;

	// Use this for initialization
	void Start () {
	
	}

	void FixedUpdate () {
		curTime += Time.deltaTime;
		if(curTime >= destroyTime){
			GameObject.Destroy(this.gameObject);
		}
	}

	public void ResetTime(){
		curTime = 0;
	}
}
