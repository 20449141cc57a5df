/*
 * One-shot guide trigger. The first body collider seen on enter or stay shows guide tip 14 if
 * carControl has a common weapon, and the trigger destroys itself either way. The stay handler
 * repeats the same check, which also covers a car already overlapping the trigger.
 */
using UnityEngine;

public class TriggerWeaponGuide : MonoBehaviour {
	
	public CarControl carControl { get; set; }
	
	private void Start () {
		
	}
	
	private void Update () 
	{

	}
	
	private void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.name.Equals ("BodyCollider"))
		{
			if (carControl.commonWeapon != null) 
			{
				NewbieTool.CreatePlayingMethodTipFactory(14, null);
			}
			GameObject.Destroy(gameObject);
		}
	}
	
	private void OnTriggerStay(Collider other) {
		if (other.gameObject.name.Equals ("BodyCollider"))
		{
			if (carControl.commonWeapon != null) 
			{
				NewbieTool.CreatePlayingMethodTipFactory(14, null);
			}
			GameObject.Destroy(gameObject);
		}
	}
	
	private void OnTriggerExit(Collider other) {}
}
