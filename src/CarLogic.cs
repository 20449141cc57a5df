/*
 * Provides two touch and camera helpers, a pinch-direction test and an angle clamp; the fields are
 * not read by these methods.
 */
using UnityEngine;

public class CarLogic : MonoBehaviour {
	public float speed = 100;
	public GameObject target;
	float time = 0;
	Vector3 CameraTarget;
	public float zLong=0;
	private Vector2 oldPosition1;
	private Vector2 oldPosition2;

	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Points 100 apart before and 150 after give true; equal distances give false.
	/// </summary>
	public bool isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
	{
		float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
		float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
		if (leng1 < leng2)
		{
			//放大手势  即两点的距离在变大  
			return true;
		} else
		{
			//缩小  
			return false;
		}
	}
	/// <summary>
	/// Wraps by one turn only beyond ±360, then clamps: -370 becomes -10 before clamping to [min,
	/// max].
	/// </summary>
	public static float ClampAngle(float angle, float min, float max) {
		if ( angle < -360 )
			angle += 360;
		if ( angle > 360 )
			angle -= 360;
		return Mathf.Clamp( angle, min, max );
	}
}
