using UnityEngine;
using System.Collections;

/// <summary>
/// Restarts the given objects and scripts once every loopTime seconds, so their OnEnable/OnDisable
/// run again and animations start over.
/// </summary>
public class GarageRobotLoop : MonoBehaviour {

	// 机器参照类别 默认 机器头上和左边
	public	GameObject[] contents;
	public  MonoBehaviour[]	components;
	// 循环运动时间 目前为机器头上运动一圈的时间
	public	float loopTime = 40;
	
	// Use this for initialization
	void Start () {
		StartCoroutine( loop() );
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator loop() {
		while ( true ) {
			yield return new WaitForSeconds( loopTime );
			foreach ( GameObject obj in contents ) {
				// Turning off then on in the same frame gives the OnDisable/OnEnable pair without
				// the object disappearing for a frame.
				obj.SetActive( false );
				obj.SetActive( true );
			}
			foreach ( MonoBehaviour mono in components ) { 
				mono.enabled = false;
				mono.enabled = true;
			}
		}
	}

}
