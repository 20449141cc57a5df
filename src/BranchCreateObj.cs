/*
 * Drops random pickups along a road section as the player's car drives through it. Each unpaused
 * fixed step first picks up the brain, then its car control, from StaticInfo, one per step. Once
 * both are set, whenever the car is inside the section's z range and has passed the next spawn
 * threshold, one pickup is created in a random lane and the threshold moves forward by
 * addCreatePosZ.
 */
using UnityEngine;

public class BranchCreateObj : MonoBehaviour {
	Brain brain;
	CarControl carControl;

	public GameObject roadParent;
	public int[] createPosID;
	public float originPosZ ;
	public float endPosZ;
	public float createPosY;
	public float initCreateObjZ;
	public float addCreatePosZ;

	int createCount;
	float addDisZ;

	public int npcOdds;
	public int nitrogenbottleOdds;
	public int hpOdds;
	public int coinOdds;
	public int debrisOdds;



	// Use this for initialization
	void Start () {
		// The first threshold is the start of the section, so the first pickup spawns as soon as
		// the car enters it.
		addDisZ  = roadParent.transform.position.z + originPosZ;
	}
	
	void FixedUpdate () {
		if (StaticInfo.IsPauseGame) {
			return;		
		}
		if (brain == null) {
			brain = StaticInfo.brain;		
		}else if(carControl==null){
			carControl = StaticInfo.brain.carContorl;		
		}else{
			Vector3 roadPos = roadParent.transform.position;
			Vector3 myCarPos = carControl.transform.position;
		
			if (myCarPos.z >= roadPos.z + originPosZ && myCarPos.z < roadPos.z + endPosZ) {
				if (myCarPos.z >= addDisZ) {

					int r = Random.Range(0,createPosID.Length);
					int r1 =0;

					// Random.Range with ints excludes the upper bound, so guide index 1000 limits
					// the choice to nitrogen or HP.
					if(StaticInfo.GuideOrderIndex == 1000){
						r1 = Random.Range(0,2);
					}else{
						r1 = Random.Range(0,4);
					}
					
					// Spawn z grows per pickup: road z 100, initCreateObjZ 20, addCreatePosZ 10
					// and createCount 2 give 140.
					float posy = roadPos.z + initCreateObjZ + createCount * addCreatePosZ;
					
					switch(r1){
					case 0:
						brain.CreateGoods ("NitrogenbottleProp", createPosID [r],posy, createPosY, null);
						break;
					case 1:
						brain.CreateGoods ("HpProp", createPosID [r], posy, createPosY, null);
						break;
					case 2:
						brain.CreateGoods ("CoinProp", createPosID [r], posy, createPosY, null);
						break;
					case 3:
						brain.CreateGoods ("DebrisProp", createPosID [r], posy, createPosY, null);
						break;
					}
		
					addDisZ += addCreatePosZ;

					createCount++;


				}
			
			}
		
		}
	
	}

}
