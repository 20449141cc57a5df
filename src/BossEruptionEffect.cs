/*
 * A pooled boss projectile that flies along its local back axis at a fraction of the brain car's
 * speed. It deactivates once it is 15 units of z behind that car or hits something. OnStart runs
 * on the first fixed step after each activation, snapping the height to 1 and caching the car and
 * speed. OnOver clears that flag, so the next activation sets them up again. Barrier and shield
 * hits cost atk; hits on a car's laser-gun target subtract hp and kill the car at zero hp.
 */
using UnityEngine;

public class BossEruptionEffect : MonoBehaviour {
    public float atk { get; set; }
    public float speed;
	public CarControl carCtrl;
	private bool isStart;
	/// <summary>
	/// With car speed 20 and ratio 0.6, the projectile travels 12 units per second.
	/// </summary>
	public float speedRatio = 0.6f;

	void Start () {

	}

	void FixedUpdate () {
        OnStart();
		// Scaled by deltaTime, so speed here is units per second.
		transform.Translate (Vector3.back * speed * Time.deltaTime);
        // Only z is compared: with the car at z 100, the projectile ends once it drops below z 85.
        if (transform.position.z < carCtrl.transform.position.z - 15f) {
            OnOver();
        }
	}

    void OnTriggerEnter(Collider other) {
        Trigger(other);
    }

    void OnTriggerStay(Collider other) {
        Trigger(other);
    }

    private void OnStart() {
        if (!isStart) {
            transform.position = new Vector3(transform.position.x, 1f, transform.position.z);
            isStart = true;
            carCtrl = StaticInfo.brain.carContorl;
            speed = carCtrl.speed * speedRatio;
        }
    }

    private void OnOver() {
        // Clearing isStart makes OnStart read the car and speed again when the object is enabled
        // again.
        isStart = false;
        gameObject.SetActive(false);
    }

	private void Trigger(Collider other){
        // Touching the road ends the projectile without dealing any damage.
        if (other.name.Equals("RoadCollider")) {
            OnOver();
        } else if (other.name.Equals("BarrierCollider")) {
            BarrierControl barrierControl = other.transform.parent.GetComponent<BarrierControl>();
            barrierControl.hp -= atk;
            // isPlayerAtk follows the type of the cached car.
            if (carCtrl.carType == CarControl.CarType.Player) {
				barrierControl.isPlayerAtk = true;
			} else {
				barrierControl.isPlayerAtk = false;
			}
			Vector3 CPOB = other.ClosestPointOnBounds(transform.position);
			float xPos = Random.Range (-0.2f, 0.2f);
			float yPos = Random.Range (0f, -0.5f);
            CPOB += new Vector3(xPos, yPos, 0.3f);
            OnOver();
        } else if (other.name.Equals("ArmouredCollider")) {
            Armoured armoured = other.transform.parent.GetComponent<Armoured>();
            // Ghost or super cars are immune; returning early leaves the projectile active, so it
            // keeps flying.
            if (armoured.carControl.IsCarGhost || armoured.carControl.IsCarSuper) {
                return;
            }
            Vector3 CPOB = other.ClosestPointOnBounds(transform.position);
			armoured.Injured (CPOB);
            armoured.WithstandAtk(atk);
            OnOver();
        } else if (other.name.Equals("ByLaserGunAtkPos")) {
            Transform myTransform = other.transform.parent;
            CarControl cc = myTransform.parent.GetComponent<CarControl>();
            if (cc.IsCarGhost || cc.IsCarSuper) {
                return;
            }
            cc.SubCarHp(CarControl.SubCarType.Attack, atk, CarControl.SubCarLogType.Attack);
            if (cc.tag.Equals("Player")) {
                cc.cFollow.OpenHitShock();
            }
			// Die states are chosen by tag, so a car tagged neither NPC nor Player loses hp but
			// gets no die state.
			if (cc.carHp <= 0) {
				if(cc.tag.Equals("NPC")){
                    NpcControl npcControl = (NpcControl)cc;					
					npcControl.ChangeDieState(CarControl.DieStateDir.Tail);
				}
                if (cc.tag.Equals("Player")) {
                    cc.ChangeDieState(CarControl.DieStateDir.Tail);
                }	
				StaticInfo.brain.CreateBigBombEffect(cc.transform.position + new Vector3 (0, 0, 2f), Vector3.one, null);
			} else {
				Vector3 CPOB = other.ClosestPointOnBounds(transform.position);
				float xPos = Random.Range (-0.2f, 0.2f);
				float yPos = Random.Range (0f, -0.5f);
                CPOB += new Vector3(xPos, yPos, 0.3f);
                StaticInfo.brain.CreateBigBombEffect(cc.transform.position + new Vector3(0, 0, 2f), Vector3.one, null);
			}
            OnOver();
        }
    }
}
