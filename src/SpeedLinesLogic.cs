/*
 * Keeps the speed-line effect 1 above and 20 behind the driving car at x 0. Its textures scroll at
 * 1.5 + moveSpeedS × 0.05, so moveSpeedS 20 gives 2.5. The first step only caches the car.
 */
using UnityEngine;

public class SpeedLinesLogic : MonoBehaviour {

    public Brain brain;

    private CarControl carControl;
    public ScrollUv[] scrollUvs;
    private float defaultSpeed = 1.5f;
	// Use this for initialization
	void Start () {
	}

    public void ChangeSpeedLinesSpeed(float speed)
    {
    }
	
	void FixedUpdate () {
		if (carControl == null)
        {
            carControl = brain.carContorl;
            return;
        }
        Vector3 newPos = carControl.transform.position + new Vector3(0, 1, -20);
        newPos.x = 0;
        transform.position = newPos;
        for (int i = 0; i < scrollUvs.Length; i++) {
            scrollUvs[i].scrollSpeed_X = (defaultSpeed + carControl.moveSpeedS * 0.05f);
        }
    }
}
