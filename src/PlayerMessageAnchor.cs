/*
 * Polls each frame until the referenced GetPlayerMessage exposes a UI camera, then hands that
 * camera to the sibling UIAnchor once, recenters an object named windowAnchor, and disables
 * itself.
 */
using UnityEngine;
public class PlayerMessageAnchor : MonoBehaviour {
	
	
	public GetPlayerMessage UIAnchorCamera;
	
	private bool isFirst = false;

	// Update is called once per frame
	void Update () {
		
		if (UIAnchorCamera.P_UICamera != null && !isFirst)
		{
			isFirst = true;
			SetAnchorCamera();
		}
		
	}
	void SetAnchorCamera()
	{		
		gameObject.GetComponent<UIAnchor>().uiCamera = UIAnchorCamera.P_UICamera;
		
		if(gameObject.name == "windowAnchor")
		{
			gameObject.transform.position = Vector3.zero;
		}
		gameObject.GetComponent<PlayerMessageAnchor>().enabled = false;
	}
}
