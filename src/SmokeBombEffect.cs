using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 烟雾炸弹特效
/// </summary>
public class SmokeBombEffect : MonoBehaviour {

    /// <summary>
    /// 烟雾特效
    /// </summary>
    public GameObject effect;

    /// <summary>
    /// 车辆控制器
    /// </summary>
    public CarControl useControl
    {
        get;
        set;
    }

    /// <summary>
    /// 被烟雾伤害过的车辆列表
    /// </summary>
    private List<CarControl> injuredControl;

	// Use this for initialization
	void Start () 
    {
        injuredControl = new List<CarControl>();
	}
	
	/// <summary>
    /// 每一帧调用
	/// </summary>
	void Update () {
	
	}

    /// <summary>
    /// 触发器(进入)
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerEnter(Collider other)
    {
        CheckTrigger(other);
    }

    /// <summary>
    /// 触发器(进入+停留)
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerStay(Collider other)
    {
        CheckTrigger(other);
    }

    /// <summary>
    /// 检测
    /// </summary>
    /// <param name="other"></param>
    private void CheckTrigger(Collider other)
    {
        if (other.name.Equals("ByLaserGunAtkPos"))
        {
            Transform tans = other.transform.parent;

            CarControl control = tans.parent.GetComponent<CarControl>();
            // Only AINPC and Player cars are marked; all other car types are ignored.
            if (control.carType == CarControl.CarType.AINPC || control.carType == CarControl.CarType.Player)
            {
                //自己不用和自己玩啊...摔.....
                if (control.IsCarGhost || control.IsCarSuper)
            	    return;

                if (control.Equals(useControl))
                    return;

                // Each car is marked once per cloud, even though Stay fires on every step the car
                // stays inside.
                for (int i = 0; i < injuredControl.Count; i++)
                {
                    if (injuredControl[i].Equals(control))
                        return;
                }

                GameObject obj = Instantiate(effect) as GameObject;
                obj.transform.parent = control.transform;
                // The marker sits 0.5 above the car's origin and follows the car because it is
                // parented to it.
                obj.transform.position = control.transform.position + new Vector3(0,0.5f,0);
                injuredControl.Add(control);
            }
        }
    }
}
