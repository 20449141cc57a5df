/*
 * A homing bullet that, each fixed step, aims 1.5 units above targetTran and moves forward 1.7
 * times carControl's speed. It waits while the game is paused and destroys itself when the target
 * is gone or within 1.5 units. Hits damage a boss, mark the road, or damage any car except the
 * player's.
 */
using UnityEngine;

public class BossPlaneGatlingGun : MonoBehaviour {
	public GameObject injuredEffect;
    private float speed = 1f;
    public float atk { get; set; }
    public CarControl carControl { get; set; }
    public Transform targetTran { get; set; }
	
	void Start () {
	
	}
	
	void FixedUpdate () {
        if (StaticInfo.IsPauseGame) {
            return;
        }
        if (targetTran == null) {
            Destroy(gameObject);
            return;
        }
        // Distance is measured to the target's pivot, so the bullet can vanish here without
        // dealing damage unless a trigger fired first.
        if (Vector3.Distance(transform.position , targetTran.position) < 1.5f) {
            Destroy(gameObject);
            return;
        }
        Vector3 pos = targetTran.position + new Vector3(0, 1.5f, 0);
        transform.LookAt(pos);
        // This is recomputed every step with no deltaTime: carControl speed 10 gives 17 units per
        // step.
        speed = carControl.speed * 1.7f;
        transform.Translate(Vector3.forward * speed);
	}

    void OnTriggerEnter(Collider other) {
        HandleTrigger(other);
    }

    void OnTriggerStay(Collider other) {
        HandleTrigger(other);
    }

    private void HandleTrigger(Collider other) {
        // A boss hit subtracts hp and spawns the hit effect at the contact point, parented to the
        // boss so it follows it.
        if (other.name.Equals("InjureCollider")) {
            BossControl bossControl = other.transform.parent.GetComponent<BossControl>();
				bossControl.SubHp(atk);
                Vector3 CPOB = other.ClosestPointOnBounds(transform.position);
                GameObject go = Instantiate (injuredEffect) as GameObject;
                go.transform.position = CPOB;
				go.transform.parent = bossControl.transform;
				Destroy(gameObject);
			} else if (other.name.Equals("RoadCollider")) {
                Vector3 CPOB = other.ClosestPointOnBounds(transform.position);
				GameObject go = Instantiate (injuredEffect) as GameObject;
                go.transform.position = CPOB;
				// A road hit leaves its effect parented to the road collider.
				go.transform.parent = other.transform;
				Destroy(gameObject);
			} else if (other.name.Equals("ByLaserGunAtkPos")) {
                Transform myTransform = other.transform.parent;
				CarControl cc = myTransform.parent.GetComponent<CarControl>();
				// Player cars are ignored and the bullet keeps flying.
				if(cc.carType == CarControl.CarType.Player){
					return;
				}
				cc.SubCarHp(CarControl.SubCarType.Attack, atk, CarControl.SubCarLogType.Attack);
				if(cc.carHp <= 0){	
					if(cc.tag.Equals("NPC")){
                        NpcControl npcControl = (NpcControl)cc;
						// Special NPCs spawn their own death effect before the die state.
						if(cc.carType == CarControl.CarType.Special){
							npcControl.npcSpecial.CreateDieEffect();
						}
						npcControl.ChangeDieState(CarControl.DieStateDir.Tail);
					}else{
						cc.ChangeDieState(CarControl.DieStateDir.Tail);
					}
					StaticInfo.brain.CreateBigBombEffect(cc.transform.position + new Vector3 (0, 0, 2f), Vector3.one, null);
				}else{
					// A survivor keeps 30% of its current speed; the camera shake goes to
					// carControl's camera, not to the car that was hit.
					cc.speed *= 0.3f;
					cc.carEffect.OpenBombEffect();
					carControl.cFollow.OpenHitShock();
				}
				Destroy(gameObject);
        }
    }
}
