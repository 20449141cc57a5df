/*
 * A shield on a car that takes hits either by counting them or by draining a hit-point pool. When
 * it is used up, it turns the car's weapon trigger back on and destroys itself. Injured only
 * spawns a hit effect, so callers pair it with WithstandAtk.
 */
using UnityEngine;

public class Armoured : MonoBehaviour {
    public enum HurtType{
		Count,
		Hp
	}
    
	public Armoured.HurtType curHurtType{ get; set; }
    public CarControl carControl { get; set; }
    public float withstandAtk { get; set; }
    public float withstandAtkCount { get; set; }

	void Start () {
	
	}
	
	void FixedUpdate () {
	
	}

	/// <summary>
	/// Spawns the hit effect as a sibling of the shield, at the contact point.
	/// </summary>
	public void Injured(Vector3 pos) {
		GameObject injuredEffect = Instantiate (GamePrefabsLoad.weaponList ["ArmouredInjured"]) as GameObject;
        injuredEffect.transform.parent = transform.parent;
		injuredEffect.transform.position = pos;
	}

    public void WithstandAtk(float atk) {
        switch(curHurtType){
            case HurtType.Count:
				// Each call uses up one hit whatever atk is, so a count of 3 breaks on the third
				// call.
				withstandAtkCount--;
				if (withstandAtkCount == 0) {
                    carControl.weaponTrigger.SetActive (true);
					Destroy (gameObject);
				}
                break;
            case HurtType.Hp:
				// With withstandAtk 10 and atk 4 the pool goes 6, 2, then -2, so the third hit
				// breaks the shield and spawns an explosion using the shield's position and
				// rotation.
				withstandAtk -= atk;
				if (withstandAtk <= 0) {
					GameObject PBBombEffect = Instantiate (GamePrefabsLoad.weaponList ["ArmouredBomb"]) as GameObject;
                    PBBombEffect.transform.parent = transform.parent;
					PBBombEffect.transform.position = transform.position;
					PBBombEffect.transform.eulerAngles = transform.eulerAngles;
                    carControl.weaponTrigger.SetActive (true);
					Destroy (gameObject);
				}
                break;
        }
    }
}
