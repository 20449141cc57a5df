/*
 * A MonoBehaviour with nothing but an empty constructor.
 */
using UnityEngine;

public class PlayerGuideManage : MonoBehaviour {

	public PlayerGuideManage()
	{

	}
	
}
