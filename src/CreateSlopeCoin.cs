/*
 * Spawns coins on a slope once the MoneyProp prefab is loaded. The load callback picks one of
 * three inspector-assigned mount point arrays at random. It places a coin at every mount point in
 * that array, parents each coin to its mount point so it moves with it, and sets its addValue to
 * 1.
 */
using UnityEngine;

public class CreateSlopeCoin  : MonoBehaviour {

	public GameObject[] mountPoint1;

	public GameObject[] mountPoint2;

	public GameObject[] mountPoint3;


	// Use this for initialization
	
	void Start () {

		GamePrefabsLoad.LoadAllPrefabs(this, new string[]{ "MoneyProp" }, GamePrefabsLoad.LoadPrefabsType.Prop, delegate() {
			// All prefabs load done. Do whatever you want in following code.
			GameObject prefab = GamePrefabsLoad.propList["MoneyProp"];
			// The integer overload of Random.Range excludes its maximum, so i is 0, 1 or 2 with
			// equal chance and selects exactly one of the three mount point sets; the other two
			// sets get no coins.
			int i = Random.Range(0,3);
			switch(i){
			case 0:
				for(int k = 0 ; k < mountPoint1.Length ; k++ ){
					GameObject moneyObj = Instantiate(prefab) as GameObject;
					moneyObj.name = prefab.name;
					moneyObj.transform.position = mountPoint1[k].transform.position;
					moneyObj.transform.parent = mountPoint1[k].transform;
					moneyObj.GetComponent<PropControl>().addValue = 1f;
				}
				break;
			case 1:
				for(int k = 0 ; k < mountPoint2.Length; k++ ){
					GameObject moneyObj = Instantiate(prefab) as GameObject;
					moneyObj.name = prefab.name;
					moneyObj.transform.position = mountPoint2[k].transform.position;
					moneyObj.transform.parent = mountPoint2[k].transform;
					moneyObj.GetComponent<PropControl>().addValue = 1f;
				}
				break;
			case 2:
				for(int k = 0 ; k < mountPoint3.Length ; k++ ){
					GameObject moneyObj = Instantiate(prefab) as GameObject;
					moneyObj.name =prefab.name;
					moneyObj.transform.position = mountPoint3[k].transform.position;
					moneyObj.transform.parent = mountPoint3[k].transform;
					moneyObj.GetComponent<PropControl>().addValue = 1f;
				}
				break;
			}
		});
	}



	// Update is called once per frame
	void Update () {
		
	}



}
