using UnityEngine;

/// <summary>
/// フェードインテスト用スクリプト
/// </summary>
[RequireComponent(typeof(CameraFadeIn))]
public class TestCameraFadeIn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Pressing J starts a fade-in, so the effect can be checked without any game flow.
        if (Input.GetKeyDown (KeyCode.J))
            GetComponent<CameraFadeIn> ().Fade ();
	}
}
