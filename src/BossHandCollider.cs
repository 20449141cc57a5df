/*
 * Applies the boss hand's contact damage and hit effects to cars that touch its trigger, and shows
 * a ground-impact effect when the hand touches the road. Entering a car's BodyCollider arms a
 * one-shot damage flag. Every physics step of continued contact then runs Trigger, which spends
 * that flag once and replays the visual effects. The attack value is polled from the boss
 * controller until it turns positive, and hit sparks come from a pool shared through
 * StaticInfo.brain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 临时潜规则写法
/// </summary>
public class BossHandCollider : MonoBehaviour
{
    public bool isContinuousHurt;
    /// <summary>
    /// Prefab cloned when the spark pool needs to grow.
    /// </summary>
    public GameObject injuredEffect;
    /// <summary>
    /// Set on entering a car's body and cleared by the first Trigger that deals damage, so each
    /// contact costs HP once however long it lasts.
    /// </summary>
    private bool isSubHP = false;
    private BossControl bossCtrl;

    //添加在地面的效果
    private GameObject curInGroundEffect;

    //枪火花的特效
    private List<GameObject> gatlingGunSparkList;
    public float atk { get; set; }

    void Start()
    {
        atk = 0;
        bossCtrl = this.transform.root.GetComponent<BossControl>();
        CreateInGroundEffect();
    }

    void Update()
    {
        // Polls until atk is positive, skipping frames where StaticInfo.brain.bossControl is not
        // set.
        if (this.atk <= 0)
        {
            if (StaticInfo.brain.bossControl != null)
            {
                this.atk = StaticInfo.brain.bossControl.JumpHitAtk;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.name.Equals("BodyCollider"))
        {
            isSubHP = true;
        }
    }

    void OnTriggerStay(Collider other)
    {
        this.Trigger(other);
    }

    void OnDestroy()
    {
        DestroyInGroundEffect();
    }

    private void CreateInGroundEffect()
    {
        // The prefab arrives through a callback, so curInGroundEffect stays null until it runs;
        // the null checks elsewhere cover touches before that.
        GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "Boss3InGroundEffect" }, GamePrefabsLoad.LoadPrefabsType.Boss,
            delegate()
            {
                curInGroundEffect = Instantiate(GamePrefabsLoad.bossList["Boss3InGroundEffect"]) as GameObject;
                if (curInGroundEffect != null)
                {
                    curInGroundEffect.transform.position = this.transform.position;
                    curInGroundEffect.SetActive(false);
                }
            });
        
    }

    private void DestroyInGroundEffect()
    {
        if (curInGroundEffect != null)
        {
            Destroy(curInGroundEffect);
        }
    }

    public void OpenInGroundEffect(Vector3 position)
    {
        if (curInGroundEffect != null)
        {
            curInGroundEffect.SetActive(true);
            curInGroundEffect.transform.position = position;
        }

        // The camera shock jump fires on every touch, even while the effect object does not exist
        // yet.
        StaticInfo.brain.carContorl.cFollow.OpenCollideShockJump();

        StartCoroutine(YieldCloseInGroundEffect());
    }

    IEnumerator YieldCloseInGroundEffect()
    {
        yield return new WaitForSeconds(2);
        if (curInGroundEffect != null)
        {
            curInGroundEffect.SetActive(false);
        }
    }

    void Trigger(Collider other)
    {
        if (other.transform.name.Equals("BodyCollider"))
        {
            Transform root = other.transform.root;
            CarControl carCtrl = root.GetComponent<CarControl>();
            // Ghost or super cars get neither damage nor effects.
            if (carCtrl.IsCarGhost || carCtrl.IsCarSuper) { return; }
            // While IsOverExexuteSkillAction reports false the contact is ignored, but isSubHP
            // stays set, so the damage lands on the first later stay step that passes these
            // checks.
            if (bossCtrl != null && !bossCtrl.executeManager.IsOverExexuteSkillAction()) { return; }

            if (isSubHP)
            {
                isSubHP = false;
                carCtrl.carDataStatistics.AddHurtByBossCount();
                carCtrl.SubCarHp(CarControl.SubCarType.Attack, atk, CarControl.SubCarLogType.Attack);
            }

            if (carCtrl.tag.Equals("Player"))
            {
                carCtrl.cFollow.OpenHitShock();
            }
            // A car at zero HP gets the wreck handling on each overlapping step instead of sparks;
            // only the player's car is switched to the tail die state.
            if (carCtrl.carHp <= 0)
            {
                //车毁效果
                if (carCtrl.tag.Equals("Player"))
                {
                    carCtrl.ChangeDieState(CarControl.DieStateDir.Tail);
                }
                StaticInfo.brain.CreateBigBombEffect(carCtrl.transform.position + new Vector3(0, 0, 2f), Vector3.one, null);
            }
            else
            {
                // Effects go to the car's bounds point nearest the hand, jittered up to 0.2
                // sideways and up to 0.5 down, and pushed 0.3 forward in z.
                Vector3 CPOB = other.ClosestPointOnBounds(this.transform.position);
                float RandX = UnityEngine.Random.Range(-0.2f, 0.2f);
                float RandY = UnityEngine.Random.Range(0, -0.5f);
                CPOB += new Vector3(RandX, RandY, 0.3f);
                OpenInGroundEffect(CPOB);
                CreateEffect(CPOB, other.transform);
            }
        }

        //添加在地面的效果
        else if (other.name.Equals("RoadCollider"))
        {
            Vector3 CPOBGround = other.ClosestPointOnBounds(this.transform.position);
            OpenInGroundEffect(CPOBGround);
        }
    }
    

    private void CreateEffect(Vector3 CPOB, Transform tran)
    {
        // The pool belongs to StaticInfo.brain; it is cached here on first use and written back at
        // the end.
        if(gatlingGunSparkList == null){
            gatlingGunSparkList = StaticInfo.brain.gatlingGunSparkList;
        }
        GameObject _gatlingGunSpark = null;
        for(int i = 0; i < gatlingGunSparkList.Count; i++){
            if(gatlingGunSparkList[i] == null){
                gatlingGunSparkList.Remove(gatlingGunSparkList[i]);
            }else{
                // Reuses the first inactive spark, resetting its timer before reactivating it.
                if(!gatlingGunSparkList[i].activeSelf){
                    _gatlingGunSpark = gatlingGunSparkList[i];
                    _gatlingGunSpark.GetComponent<ActiveGatlingGunEffect>().ResetTime();
                    _gatlingGunSpark.SetActive(true);
                    break;
                }
            }
        }
        // Grows the pool only while it holds fewer than two entries; with two sparks both active,
        // this hit shows none.
        if(gatlingGunSparkList.Count < 2 && _gatlingGunSpark == null){
            _gatlingGunSpark = Instantiate(injuredEffect) as GameObject;
            gatlingGunSparkList.Add(_gatlingGunSpark);
        }
        if(_gatlingGunSpark != null){
            _gatlingGunSpark.transform.position = CPOB;
            // Parenting to the hit car makes the spark move with it.
            _gatlingGunSpark.transform.parent = tran;
        }
        StaticInfo.brain.gatlingGunSparkList = gatlingGunSparkList;
    }

}
