/*
 * Keeps a mine on the track. Each step it reads a reference position from useControl or useObj,
 * with useObj winning when both are set, and destroys the mine once that position is more than 400
 * units ahead in z. MoveTarget pushes the mine toward a point. Touching armour deals damage and
 * detonates; touching a car body detonates without damage. Detonating spawns injuredEffect, whose
 * MineEffect receives the owner and atk and deals the blast damage.
 */
using UnityEngine;

public class MineAnimator : MonoBehaviour
{
    public GameObject injuredEffect { get; set; }
    public CarControl useControl { get; set; }
    public GameObject useObj { get; set; }
    public float atk { get; set; }

    private bool isMove { get; set; }//是否推动
    private Vector3 moveTarget { get; set; }//推动的目标
    private float moveSpeed { get; set; }//推动速度
    private Vector3 moveDir { get; set; }//推动的方向向量

    private Vector3 pos;
    // Use this for initialization
    void Start()
    {
    }

    void FixedUpdate()
    {
        if (useControl != null)
        {
            pos = useControl.transform.position;
        }

        if (useObj != null)
        {
            pos = useObj.transform.position;
        }

        if (isMove)
        {
            // Moves 2 units per step toward moveTarget, using Translate in local space, and stops
            // within 2 units; from 7 units away it goes 5, 3, then 1 and stops after the third
            // step.
            moveDir = moveTarget - this.transform.position;
            this.transform.Translate(moveDir.normalized * 2);
            if (Vector3.Distance(this.transform.position, moveTarget) < 2)
            {
                isMove = false;
            }
        }

        // Only the z gap counts, so a mine the reference has passed by more than 400 units is
        // removed.
        if (pos.z - this.transform.position.z > 400) //距离400米，销毁
        {
            Destroy(this.gameObject);
        }
    }

    public void MoveTarget(Vector3 moveTarget)
    {
        isMove = true;
        this.moveTarget = moveTarget;
        moveDir = moveTarget - this.transform.position;
    }

    void OnTriggerEnter(Collider other)
    {
        HandleTrigger(other);
    }


    private void HandleTrigger(Collider other)
    {
        if(other.name.Equals("ArmouredCollider"))
        {
            // Armour on the owning car is passed over.
            Armoured arm = other.transform.parent.GetComponent<Armoured>();
            if (useControl != null)
            {
                if (useControl.Equals(arm.carControl))
                {
                    return;
                }
            }
            if (arm.carControl.Equals(useControl))
            {
                return;
            }
            // An armour hit deals damage directly and then still spawns the blast, which can deal
            // more.
            Vector3 hitPoint = other.ClosestPointOnBounds(this.transform.position);
            arm.Injured(hitPoint);
            arm.WithstandAtk(atk);
            CreateEffect();
            Destroy(this.gameObject);
        }
        else if(other.name.Equals("BodyCollider"))
        {
            Transform bodyTransform = other.transform.parent;
            // Here CarControl sits on the body collider's direct parent, one level up.
            CarControl car = bodyTransform.GetComponent<CarControl>();

            if(car.IsCarGhost)//幽灵状态
            {
                return; 
            }
            if(car.IsCarSuper)//超神状态
            {
                return;
            }
            if(car.IsCarRoadKing)//路霸状态
            {
                return;
            }

            if (useControl != null)
            {
                if (useControl.Equals(car))
                {
                    return;
                }
            }
            // A body hit deals no damage here; the spawned MineEffect does.
            CreateEffect();
            Destroy(this.gameObject);
        }
    }

    private void CreateEffect()
    {
        GameObject effObj = Instantiate(injuredEffect) as GameObject;
        // The blast is placed 1 unit ahead of the mine in z.
        effObj.transform.position = this.transform.position + new Vector3(0, 0, 1);
        MineEffect mineEff = effObj.GetComponent<MineEffect>();
        // Hands the blast one owner: useObj when there is no useControl, otherwise useControl.
        if (useControl == null)
        {
            mineEff.useObj = useObj;
        }
        else
        {
            mineEff.useControl = useControl;
        }
        mineEff.atk = this.atk;
    }
}
