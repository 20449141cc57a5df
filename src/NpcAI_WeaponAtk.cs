/*
 * Equips an NPC with a weapon and runs its attack rounds before it leaves the screen. InitNpcAI
 * stores the references, adds an NpcControlExt and picks a z window either ahead of or behind the
 * player. TakeWeapon instantiates the weapon onto the mount point and replaces the NPC's attack
 * list. Start repeats atk_count_ rounds of moving, lane matching and NpcWeaponAtk. NpcWeaponAtk
 * matches the player's speed, shows a laser warning marker and opens fire after once_atk_time_.
 * FixedUpdate keeps that marker ahead of the player and removes it on death or when the NPC comes
 * close.
 */
using System.Collections;
using UnityEngine;
using System;

public class NpcAI_WeaponAtk : MonoBehaviour {
    
    private int pos_z_beg_;
    private int pos_z_end_;
    private CarControl car_ctrler_;
    private NpcControl npc_ctrler_;
    private NpcControlExt npc_ctrler_ext_;

    private CarWeapon.WeaponTyep weaponType;

    /// <summary>
    /// Rounds per run of Start or InitFireWeapon.
    /// </summary>
    public int atk_count_       = 1;                    //武器其中发射次数
    public float once_atk_time_ = 1.0f;                 //每次发射武器所需要的时间
    /// <summary>
    /// speed_to_player_ and acc_to_player_ scale the player's top speed and acceleration while an
    /// attack is winding up.
    /// </summary>
    private float speed_to_player_ = 1.0f;              //NPC向玩家加速比例
    private float acc_to_player_   = 1.2f;         //NPC向玩家加速比例

    /// <summary>
    /// The front window is 20 to 120 and the rear window is -50 to -10; InitNpcAI passes one of
    /// them on to MoveToArea according to front_npc.
    /// </summary>
    private int front_beg_ = 20;                        //上边界
    private int front_end_ = 120;                        //下边界
    private int back_beg_ = -50;                        //上边界
    private int back_end_ = -10;                        //下边界
    /// <summary>
    /// Keeps NpcTakePlayerSpeed looping. NpcWeaponAtk sets it at the start of an attack and clears
    /// it after firing.
    /// </summary>
    private bool is_atking_ = true;

    /// <summary>
    /// Read once when Start begins, so it must be set before this component's first frame. When it
    /// is true, the NPC skips attacking and only leaves.
    /// </summary>
    public bool isLockFire {
        get;
        set;
    }

    private Brain brain_ { 
        get;
        set;
    }

    private ModelNpcData model_npc_data_ {
        get;
        set;
    }

	// Use this for initialization
    public bool InitNpcAI(CarControl car_ctrler, NpcControl npc_ctrler, Brain brain, ModelNpcData model_npc_data, bool front_npc)
    {
        // Any null argument fails setup and leaves the component without an NpcControlExt.
        if (null == car_ctrler || null == npc_ctrler || null == brain || model_npc_data == null)          //判断是否有空值
            return false;

        brain_              = brain;
        model_npc_data_     = model_npc_data;
        car_ctrler_         = car_ctrler;
        npc_ctrler_         = npc_ctrler;

        npc_ctrler_ext_ = gameObject.AddComponent<NpcControlExt>();
        npc_ctrler_ext_.Init_NpcControlExt(npc_ctrler, car_ctrler);


        // Front NPCs attack from ahead of the player, the others from behind.
        if (front_npc)
        {
            pos_z_beg_ = front_beg_;
            pos_z_end_ = front_end_;
        }
        else
        {
            pos_z_beg_ = back_beg_;
            pos_z_end_ = back_end_;
        }
           

        return true;
    }

    void FixedUpdate() {
		AtkTipEffectLogic();
    }

    //装备NPC加特林枪
    private void TakeGatlingGun(bool shoot_foward)
    {
        // The prefab must already be in weaponList under this key.
        GameObject weapon_obj = Instantiate(GamePrefabsLoad.weaponList["NpcGatlingGun"]) as GameObject;

        NpcAttack npc_attack = weapon_obj.GetComponent<NpcAttack>();
        npc_attack.curWeaponType = NpcAttack.WeaponType.Gatling;
        NpcAttackGatling npc_attck_gatling = weapon_obj.GetComponent<NpcAttackGatling>();
        npc_attck_gatling.isForward = shoot_foward;
        npc_attck_gatling.useControl = npc_ctrler_;
        npc_attck_gatling.atk = model_npc_data_.NpcWeaponAtk;

        npc_attack.npcAttackGatling = npc_attck_gatling;
        if (npc_ctrler_.npcWeaponMountPoint != null)
        {
            weapon_obj.transform.parent = npc_ctrler_.npcWeaponMountPoint.transform;
            weapon_obj.transform.position = npc_ctrler_.npcWeaponMountPoint.transform.position;
            if (shoot_foward)
            {
                // Facing forward adds a 180° turn about Y to the mount's rotation; otherwise the
                // weapon copies the mount's rotation.
                weapon_obj.transform.eulerAngles = npc_ctrler_.npcWeaponMountPoint.transform.eulerAngles + new Vector3(0, 180f, 0);
            }
            else
            {
                weapon_obj.transform.eulerAngles = npc_ctrler_.npcWeaponMountPoint.transform.eulerAngles;
            }
        }

        // A local scale of 1 after parenting makes the weapon take on the mount's scale.
        weapon_obj.transform.localScale = new Vector3(1, 1, 1);

        // Replaces the NPC's attack list, so from then on only this weapon fires.
        npc_ctrler_.npcAttack = new System.Collections.Generic.List<NpcAttack>() { npc_attack };

        model_npc_data_.IsGatlingGun = 1;
    }

    //装备NPC激光枪
    private void TakeLaserGun(bool shoot_foward)
    {
        GameObject weapon_obj = Instantiate(GamePrefabsLoad.weaponList["NpcLaserGun"]) as GameObject;

        NpcAttack npc_attack = weapon_obj.GetComponent<NpcAttack>();
        npc_attack.curWeaponType = NpcAttack.WeaponType.Laser;
        NpcAttackLaser npc_attck_laser = weapon_obj.GetComponent<NpcAttackLaser>();
        npc_attck_laser.useControl = npc_ctrler_;
        npc_attck_laser.atk = model_npc_data_.NpcWeaponAtk;        
        npc_attack.npcAttackLaser = npc_attck_laser;
        if (npc_ctrler_.npcWeaponMountPoint != null)
        {
            weapon_obj.transform.parent = npc_ctrler_.npcWeaponMountPoint.transform;
            weapon_obj.transform.position = npc_ctrler_.npcWeaponMountPoint.transform.position;
            if (shoot_foward)
            {
                // Laser orientation is set in local space: (0,90,90) facing forward, (0,-90,-90)
                // facing back.
                weapon_obj.transform.localEulerAngles = new Vector3(0, 90, 90);
            }
            else
            {
                weapon_obj.transform.localEulerAngles = new Vector3(0, -90, -90);
            }
        }

        weapon_obj.transform.localScale = new Vector3(1, 1, 1);

        npc_ctrler_.npcAttack = new System.Collections.Generic.List<NpcAttack>() { npc_attack };

        model_npc_data_.IsLaserGun = 1;
    }

    private void TakeGuidedMissle(bool shoot_foward)
    {

        //指引导弹目前一定是发射后台
        brain_.ResetFireGMPosList();
        // A fresh list, which the two launchers below are added to.
        npc_ctrler_.npcAttack = new System.Collections.Generic.List<NpcAttack>();
        for(int i=0;i<2;++i)
        {
            GameObject weapon_obj = Instantiate(GamePrefabsLoad.weaponList["NpcGuidedMissile"]) as GameObject;

            NpcAttack npc_attack = weapon_obj.GetComponent<NpcAttack>();
            npc_attack = weapon_obj.GetComponent<NpcAttack>();
            npc_attack.curWeaponType = NpcAttack.WeaponType.GuidedMissile;

            NpcAttackGuidedMissile npc_atk_gml = weapon_obj.GetComponent<NpcAttackGuidedMissile>();
            npc_atk_gml.useControl = npc_ctrler_;
            npc_atk_gml.atk = model_npc_data_.NpcWeaponAtk;
            // Each launcher draws a lane index from the brain's list and removes it, so the two
            // target different entries; firePosX is that lane's x.
            int rand_index = UnityEngine.Random.Range(0, brain_.fireGMPosList.Count);
            npc_atk_gml.firePosX = npc_ctrler_.wheelPosX[brain_.fireGMPosList[rand_index]];
            brain_.fireGMPosList.RemoveAt(rand_index);
            npc_attack.npcAttackGM = npc_atk_gml;
            if (npc_ctrler_.npcWeaponMountPoint != null)
            {
                // Offsets the pair along x: -1 for the first launcher, +1 for the second.
                Vector3 pos = npc_ctrler_.npcWeaponMountPoint.transform.position + new Vector3(-1 + i*2, 0, 0);
                npc_atk_gml.pos = pos;
                weapon_obj.transform.parent = npc_ctrler_.npcWeaponMountPoint.transform;
                weapon_obj.transform.position = pos;
                // 270° about X added to the mount's rotation.
                weapon_obj.transform.eulerAngles = npc_ctrler_.npcWeaponMountPoint.transform.eulerAngles + new Vector3(270, 0, 0);
                weapon_obj.transform.localScale = new Vector3(1, 1, 1);
            }

            npc_ctrler_.npcAttack.Add(npc_attack);
        }
        model_npc_data_.IsLaserGun = 1;
    }

    public bool TakeWeapon(CarWeapon.WeaponTyep weapon_type, bool shoot_foward)
    {
        // Before InitNpcAI there is no NPC controller, so nothing is equipped, yet the method
        // still returns true.
        if (npc_ctrler_ == null)
            return true;

        // Stored so that CreateAtkTipEffect can tell whether a laser is equipped; types outside
        // the three cases equip nothing.
        weaponType = weapon_type;
        switch (weapon_type)
        {
            case CarWeapon.WeaponTyep.GatlingGun:
                TakeGatlingGun(shoot_foward);
                break;
            case CarWeapon.WeaponTyep.LaserGun:
                TakeLaserGun(shoot_foward);
                break;
            case CarWeapon.WeaponTyep.GuidedMissle:
                TakeGuidedMissle(shoot_foward);
                break;
        }
        return true;
    }

    //in atk, npc speed to (speed_to_player_ * player speed)
    private IEnumerator NpcTakePlayerSpeed()
    {
        // Every frame while attacking, the NPC's top speed is 1.0x and its acceleration 1.2x the
        // player's. The loop exits the frame after is_atking_ is cleared.
        while (is_atking_)
        {
            npc_ctrler_.maxSpeed    = car_ctrler_.maxSpeed * speed_to_player_;
            npc_ctrler_.acceleration = car_ctrler_.acceleration * acc_to_player_;
            yield return null;
        }
    }

    private GameObject laserFireTipEffectObj;              //武器发射预警光效

    private IEnumerator NpcWeaponAtk()
    {
        is_atking_ = true;
        
        // Not awaited, so the speed match runs alongside the wind-up below.
        StartCoroutine(NpcTakePlayerSpeed());

        //创建武器瞄准动画
        CreateAtkTipEffect();

        // After the wind-up, every attack on the list opens fire at once.
        yield return new WaitForSeconds(once_atk_time_);
        
        for (int i = 0; i < npc_ctrler_.npcAttack.Count; ++i)
        {
            npc_ctrler_.npcAttack[i].OpenFire();
        }

        is_atking_ = false;
    }

    private bool isCreateAtkTip = true;
    IEnumerator Start()
    {
        // Each round: move into the z window, steer to the player's lane at that moment, pause 0.5
        // s, then attack. Afterwards the NPC leaves the screen.
        if (!isLockFire)
        {
            int i = 0;
            while (i < atk_count_)
            {
                yield return StartCoroutine(npc_ctrler_ext_.MoveToArea(pos_z_beg_, pos_z_end_));

                yield return StartCoroutine(npc_ctrler_ext_.WheelToRoad(car_ctrler_.wheelID));

                yield return new WaitForSeconds(0.5f);
                yield return StartCoroutine(NpcWeaponAtk());

                ++i;
            }
        }
        npc_ctrler_ext_.NpcLeaveScreen();

    }

    //创建武器射击动画提示特效
    public void CreateAtkTipEffect()
    {
        // Runs only for lasers, and only once per component, because the latch is cleared straight
        // away rather than when the asynchronous load finishes.
        if(weaponType == CarWeapon.WeaponTyep.LaserGun && isCreateAtkTip)
        {
            // The marker is created in the load callback, so it appears only once the prefab has
            // loaded.
            GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "LaserFireTipEffect" }, GamePrefabsLoad.LoadPrefabsType.Weapon, delegate()
            {
                GameObject LaserFireTipEffect = Instantiate(GamePrefabsLoad.weaponList["LaserFireTipEffect"]) as GameObject;
                DestroyEffect LaserFireTipEffectDestroyEffect = LaserFireTipEffect.AddComponent<DestroyEffect>();
                LaserFireTipEffectDestroyEffect.destroyTime = 2.0f;
                LaserFireTipEffect.transform.parent = gameObject.transform;
                //计算激光发射坐标需要等待一定时间再计算，代替方法攻击初始化位置
                Vector3 pos = gameObject.transform.position;
                float difDis =  pos.z - brain_.carContorl.transform.position.z;
                // pos.z minus difDis equals the player's z, so the marker sits 13 ahead of the
                // player at the NPC's x. An NPC at 150 and a player at 100 give 113.
                LaserFireTipEffect.transform.position = new Vector3(pos.x,0,pos.z-difDis+13);
                laserFireTipEffectObj = LaserFireTipEffect;

            });
            isCreateAtkTip = false;
        }
    }

    //光效关闭逻辑
    void AtkTipEffectLogic()
    {
        // Once destroyed, Unity's overloaded null check reports the marker as null, so this block
        // stops running for it.
        if(laserFireTipEffectObj != null)
        {
            if(npc_ctrler_.carStatus.curStatus == (int)CarStatus.status.Die)//死了
            {
                Destroy(laserFireTipEffectObj);
                laserFireTipEffectObj = null;
                return;
            }
            //计算激光发射坐标需要等待一定时间再计算，代替方法攻击初始化位置
            Vector3 pos = gameObject.transform.position;
            float difDis = pos.z - brain_.carContorl.transform.position.z;

			// Each tick the marker follows 10 ahead of the player, 3 closer than where it was
			// spawned.
			laserFireTipEffectObj.transform.position = new Vector3(pos.x,0,pos.z-difDis+10);
            // Removed once the NPC is within 5 ahead of the player, or behind them.
            if (difDis <= 5)
            {
                Destroy(laserFireTipEffectObj);
                laserFireTipEffectObj = null;
            }
        }

    }


    /// <summary>
    /// An attack loop driven by an outside caller with a fixed lane instead of the player's. It
    /// skips MoveToArea and leaving the screen, and stops as soon as either controller reference is
    /// null between waits.
    /// </summary>
    public IEnumerator InitFireWeapon(int wheel) {
        int i = 0;
        while (i < atk_count_) {
            if(npc_ctrler_ == null || car_ctrler_ == null)
            {
                yield break;
            }

            yield return StartCoroutine(npc_ctrler_ext_.WheelToRoad(wheel));
            if (npc_ctrler_ == null || car_ctrler_ == null)
            {
                yield break;
            }

            yield return new WaitForSeconds(0.5f);
            if (npc_ctrler_ == null || car_ctrler_ == null)
            {
                yield break;
            }
            yield return StartCoroutine(NpcWeaponAtk());

            ++i;
        }
    }

}
