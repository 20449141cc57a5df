/*
 * Shows the UIWait overlay and counts how long it stays visible. Update closes it through
 * NetworkMono.CloseWait once more than 10 seconds have passed, provided the current scene type is
 * not the main guide and the shared socket reports a connection. The counter resets only in
 * StartWait.
 */
using UnityEngine;

public class NetWait : MonoBehaviour
{
	public Transform UIWait;
	private float scale = 1;
	private float usetimes = 0;
	// Use this for initialization
	void Start ()
	{
		UIWait.localScale.Set (scale, scale, scale);
		CloseWait ();
	}
	// Update is called once per frame
	void Update ()
	{
		if (UIWait.gameObject.activeSelf) {
			usetimes += Time.deltaTime;
		}
		
		if (usetimes > 10 && UISkipScript.curSceneType != UISkipScript.Type.Pattern_Main_guide && CSocketNetwork.sharedNetwork.IsConnected) {
			NetworkMono.CloseWait ();
		}
		
	}
	public void StartWait ()
	{
		//防止起登录挂
		if (GameObject.Find ("ReconnectDialog")) {
			return;
		}
		
		usetimes = 0;
		UIWait.gameObject.SetActive (true);
	}

	public void StartWait (Vector3 position)
	{
		
		//防止起登录挂
		if (GameObject.Find ("ReconnectDialog")) {
			return;
		}
		
		usetimes = 0;
		
		
		UIWait.gameObject.SetActive (true);
		UIWait.localPosition = position;

	}
	//关闭waitting界面
	public void CloseWait ()
	{
		UIWait.gameObject.SetActive (false);
	}
}
