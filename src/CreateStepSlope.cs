/*
 * Places slope barriers at x offsets taken from the pos list, each one after GamePrefabsLoad
 * reports the StepSlopeBarrier prefab loaded. Setp3 drops a random number of barriers on distinct
 * random offsets. Setp5 picks one of five fixed offset patterns, so pos must hold at least five
 * entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreateStepSlope : MonoBehaviour {

    
    public enum CreateType {
        Setp3,
        Setp5,
    }

    public CreateStepSlope.CreateType curCreateType;


	/*
	 * 
	 * 只创建小于等于5个路障
	 * 
	 */ 
	
	public List<float> pos;



	private int randCount;
	
	private int commonType;

	// Use this for initialization
	void Start () {
        switch (curCreateType)
        {
		case CreateType.Setp3:
			// The upper bound is exclusive, so with three offsets randCount is 1 or 2, which
			// always leaves at least one offset free.
			randCount = Random.Range(1,pos.Count);

			for(int i = 0 ; i < randCount ; i++ ){

				GamePrefabsLoad.LoadAllPrefabs(this, new string[]{ "StepSlopeBarrier" }, GamePrefabsLoad.LoadPrefabsType.Barrier, delegate() {
					CreateStepSlopeBar1();
				});
			}
			break;
		case CreateType.Setp5:
			commonType = Random.Range(0,5);

			int[] indexArr = null;
			switch(commonType){
			case 0:
				indexArr = new int[]{0,2,4};
				break;
			case 1:
				indexArr = new int[]{1,2,3};
				break;
			case 2:
				indexArr = new int[]{0,1,2};
				break;
			case 3:
				indexArr = new int[]{2,3,4};
				break;
			case 4:
				indexArr = new int[]{1,3};
				break;
			}

			for(int i = 0 ;i < indexArr.Length ; i++ ){
				// posX is declared inside the loop body, so each callback captures its own value
				// rather than the last one.
				float posX = pos[indexArr[i]];
				GamePrefabsLoad.LoadAllPrefabs(this, new string[]{ "StepSlopeBarrier" }, GamePrefabsLoad.LoadPrefabsType.Barrier, delegate() {
					CreateStepSlopeBar2(posX);
				});
			}
			break;
	   }
	}




	private void CreateStepSlopeBar1(){

		int i = Random.Range(0,pos.Count);
		float posX = pos[i];
		
		GameObject barrierProp = Instantiate(GamePrefabsLoad.barrierList["StepSlopeBarrier"]) as GameObject;
		barrierProp.transform.position = gameObject.transform.position + 
			new Vector3(posX,0,0);
		barrierProp.transform.parent = this.gameObject.transform;
		// Removing the used offset stops later callbacks from stacking two barriers at the same x.
		pos.Remove(posX);
	}

	private void CreateStepSlopeBar2(float x){
		GameObject barrierProp = Instantiate(GamePrefabsLoad.barrierList["StepSlopeBarrier"]) as GameObject;
	
		barrierProp.transform.position = gameObject.transform.position + 
			new Vector3(x,0,0);
		barrierProp.transform.parent = this.gameObject.transform;
	}






	// Update is called once per frame
	void Update () {
		
	}

	


}
