/*
 * Disables the tunnel's end or side colliders on the first fixed step after another script sets
 * the matching flag, then clears the flag.
 */
using UnityEngine;

public class BranchTunnel : MonoBehaviour {

	public GameObject branchColliderEnd;
	public GameObject branchColliderL;
	public GameObject branchColliderR;
	public bool isCloseEnd{get;set;}
	public bool isCloseLR{get;set;}
	void Start () {
	
	}
	
	void FixedUpdate () {
		if (isCloseEnd) {
			branchColliderEnd.SetActive(false);
			isCloseEnd = false;
		}
		if (isCloseLR) {
			branchColliderL.SetActive(false);
			branchColliderR.SetActive(false);
			isCloseLR = false;
		}
	}
}
