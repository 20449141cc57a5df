using UnityEngine;

/// <summary>
/// 武器旋转
/// </summary>
public class WeaponRotation : MonoBehaviour {

    /// <summary>
    /// Y轴度数
    /// </summary>
    private float angle;

	// Use this for initialization
	void Start () {
	
	}
	
	// FixedUpdate is called once per physics step
	void FixedUpdate()
	{
        // The pickup turns 2 degrees per physics step and does not stop while the game is paused.
        angle += 2f;
        transform.rotation = Quaternion.Euler(new Vector3(0, angle, 0));
	}
}
