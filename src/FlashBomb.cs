/*
 * A projectile belonging to the car in useControl arcs forward every physics step. It hurts
 * another car's armour, or spawns bombEffect on the road or on an AI car, and then destroys
 * itself. If it gets 200 units ahead of its car without a hit, it spawns the effect at ground
 * height. useControl must be set before Start, and continueTime is passed on to the spawned
 * effect.
 */
using UnityEngine;

public class FlashBomb : MonoBehaviour {

	public GameObject bombEffect;
	private float speed;
	private float speedY;

	public CarControl useControl { get; set; }

	public float continueTime { get; set; }

	// Use this for initialization
	void Start () {
		// Forward speed is the owner's speed plus 2, so the bomb outruns its car.
		speed = useControl.speed + 2.0f;
		speedY = 0.5f;
	}
	
	void FixedUpdate () {
		if (StaticInfo.IsPauseGame) {
			return;
		}
		
		// speedY starts at 0.5 and drops 0.015 per step, so the bomb rises for about 33 steps and
		// then falls.
		speedY -= 0.015f;
		transform.Translate (Vector3.up * speedY);
		transform.Translate (Vector3.forward * speed);

		if (transform.position.z > useControl.transform.position.z + 200) {
			GameObject effect = Instantiate (bombEffect) as GameObject;
			Vector3 v = transform.position;
			effect.transform.position = new Vector3 (v.x, 0, v.z);
			FlashBombEffect fe = effect.GetComponent<FlashBombEffect> ();
			fe.useControl = useControl;
			fe.continueTime = continueTime;
			Destroy (gameObject);
		}
	}

	private void OnTriggerEnter(Collider other) {
		HandleHit (other);
	}

	private void OnTriggerStay(Collider other) {
		HandleHit (other);
	}

	void HandleHit(Collider other) {
		if (other.name.Equals ("ArmouredCollider")) {
			Armoured a = other.transform.parent.GetComponent<Armoured> ();

			// Ghost or super cars and the owner's own armour leave the bomb alive.
			if (a.carControl.IsCarGhost || a.carControl.IsCarSuper) {
				return;
			}

			if (a.carControl.Equals (useControl)) {
				return;
			}	
			Vector3 v = other.ClosestPointOnBounds (transform.position);
			a.Injured (v);
			a.WithstandAtk (5);
			Destroy (gameObject);
		} else if (other.name.Equals ("RoadCollider")) {
			Vector3 v = other.ClosestPointOnBounds (transform.position);
			GameObject effect = Instantiate (bombEffect) as GameObject;
			effect.transform.position = v;
			// Parenting keeps the effect on that road piece as it moves.
			effect.transform.parent = other.transform;
			Destroy (gameObject);
		} else if (other.name.Equals ("ByLaserGunAtkPos")) {
			Transform t = other.transform.parent;
			CarControl a = t.parent.GetComponent<CarControl> ();
			// Only AI cars other than the owner get the effect, attached 0.5 units above them.
			if (a.carType == CarControl.CarType.Player) {
				return;
			}
			if (a.carType != CarControl.CarType.AINPC) {
				return;
			}
			if (a.IsCarGhost || a.IsCarSuper) {
				return;
			}
			if (a.Equals (useControl)) {
				return;
			}
			GameObject gun = Instantiate (bombEffect) as GameObject;
			gun.transform.parent = a.transform;
			gun.transform.position = a.transform.position + new Vector3 (0f, 0.5f, 0f);
			FlashBombEffect bomb = gun.GetComponent<FlashBombEffect>();
			bomb.useControl = useControl;
			bomb.continueTime = continueTime;
			Destroy (gameObject);
		}
	}
}
