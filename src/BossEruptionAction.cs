/*
 * Runs a boss fire-breathing attack as a state machine stepped in FixedUpdate. CreateEruption
 * picks a release count and enters Turn. Turn starts the fire animation. Idle waits
 * releaseInterval seconds and then asks BossControl for a target wheel. ChangeTrack waits until
 * the boss stops moving to the player, and Release fires before going back to Idle. Effect prefabs
 * load through GamePrefabsLoad callbacks in Start, and path effects are pooled in a list and
 * reused once inactive. Update hides path effects the car has passed, and EndEruption resets the
 * attack when the count runs out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BossEruptionAction : MonoBehaviour {
    public BossControl bossControl;
    public CarControl carCtrl;
    public Transform eruptionParent;
    public Transform eruptionPathParent;
    /// <summary>
    /// True means no attack is running, and EruptionLogic does nothing until CreateEruption sets it
    /// to false.
    /// </summary>
    public bool isFinishEruption = true;
    BossAnimator bossAnim;

    GameObject eruptionEffect;
    GameObject eruptionAllPathEffect;

    EruptionState curState;
    /// <summary>
    /// Releases left in the current attack; the release made at a count of 1 shows the whole-path
    /// effect instead of the mouth effect.
    /// </summary>
    int releaseCount = 0;

    List<GameObject> eruptionPathEffectList = new List<GameObject>();

    float curReleaseTime = 0;
    float releaseInterval = 4;
    /// <summary>
    /// Marks the first release of an attack, which plays the sound and delays its path effect by
    /// 1.4 seconds.
    /// </summary>
    bool onceRelease = true;
	/// <summary>
	/// BossControl must be fetched before carCtrl and InitData read from it.
	/// </summary>
	void Start () {
        bossAnim = GetComponent<BossAnimator>();
        bossControl = GetComponent<BossControl>();
        carCtrl = bossControl.carContorl;
        InitData();
        LoadEruptionEffect();
        LoadAllPathEffect();
        PreloadEruptionPathEffect();
	}

    void Update()
    {
        for (int i = 0; i < eruptionPathEffectList.Count; i++)
        {
            if(eruptionPathEffectList[i] != null && eruptionPathEffectList[i].activeInHierarchy)
            {
                // A path effect is hidden once the car is more than 60 units past it on z; for
                // example, an effect at z 100 stays while the car is at 160 and is hidden at 161.
                if(eruptionPathEffectList[i].transform.position.z + 60 < carCtrl.transform.position.z)
                {
                    eruptionPathEffectList[i].SetActive(false);
                }
            }
        }
        if(eruptionAllPathEffect != null && eruptionAllPathEffect.activeInHierarchy)
        {
            if(eruptionAllPathEffect.transform.position.z + 130 < carCtrl.transform.position.z)
            {
                eruptionAllPathEffect.SetActive(false);
            }
        }
    }

	/// <summary>
	/// Static bosses and a paused game leave the state machine where it is.
	/// </summary>
	void FixedUpdate ()
    {
        if (bossControl.isStaticBoss)
        {
            return;
        }
        if (StaticInfo.IsPauseGame)
        {
            return;
        }
        EruptionLogic();
	}

    void OnDestroy()
    {
        if(eruptionEffect != null)
        {
            Destroy(eruptionEffect);
            eruptionEffect = null;
        }
        if(eruptionAllPathEffect != null)
        {
            Destroy(eruptionAllPathEffect);
            eruptionAllPathEffect = null;
        }
        if(eruptionPathEffectList != null && eruptionPathEffectList.Count > 0)
        {
            for (int i = 0; i < eruptionPathEffectList.Count; i++)
            {
                if(eruptionPathEffectList[i] != null)
                {
                    Destroy(eruptionPathEffectList[i]);
                }
            }
        }
        eruptionPathEffectList.Clear();
        eruptionPathEffectList = null;
    }

    void PreloadEruptionPathEffect()
    {
        // When the prefab has loaded, one inactive instance is added to the pool ahead of the
        // first release.
        GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "Boss2EruptionPathEffect" }, GamePrefabsLoad.LoadPrefabsType.Boss,
            delegate
            {
                GameObject obj = Instantiate(GamePrefabsLoad.bossList["Boss2EruptionPathEffect"]) as GameObject;
                obj.SetActive(false);
                eruptionPathEffectList.Add(obj);
            }
        );
    }

    void InitData()
    {
        // Replaces the default interval of 4 with the value set on BossControl.
        releaseInterval = bossControl.eruptionReleaseInterval;
    }

    //释放火焰
    public void CreateEruption()
    {
        isFinishEruption = false;
        onceRelease = true;

        // releaseCount is set before the state changes, so EruptionLogic does not end the attack
        // on its first step.
        RandHitCount();
        curState = EruptionState.Turn;
        
    }

    //调节距离玩家的距离
    void AdjustKeepDistance(float max, float min)
    {
        if(bossControl != null)
        {
            bossControl.keepMaxDistance = max;
            bossControl.keepMinDistance = min;
        }
    }

    void EruptionLogic()
    {
        if (isFinishEruption == false)
        {
            // Checked before the state switch, so the step after the last release ends the attack.
            if (releaseCount <= 0)
            {
                EndEruption();
                return;
            }
            switch (curState)
            {
                case EruptionState.Turn:
                    Turn();
                    break;
                case EruptionState.Idle:
                    Idle();
                    break;
                case EruptionState.ChangeTrack:
                    ChangeTrack();
                    break;
                case EruptionState.Release:
                    Release();
                    break;
            }
        }
    }

    public void EndEruption()
    {
        // The guard keeps repeated calls from calling FinishFire more than once per attack.
        if (!isFinishEruption)
        {
            releaseCount = 0;
            isFinishEruption = true;
            curReleaseTime = 0;
            if(eruptionEffect != null)
            {
                eruptionEffect.SetActive(false);
            }
            bossAnim.FinishFire();
        }
    }

    //关闭所有火焰路径
    public void RemoveAllEruptionPath()
    {
        for (int i = 0; i < eruptionPathEffectList.Count; i++)
        {
            if(eruptionPathEffectList[i] != null && eruptionPathEffectList[i].activeInHierarchy)
            {
                eruptionPathEffectList[i].SetActive(false);
            }
        }

        if(eruptionAllPathEffect != null && eruptionAllPathEffect.activeInHierarchy)
        {
            eruptionAllPathEffect.SetActive(false);
        }
    }

    //旋转到喷火的角度
    void Turn()
    {
        bossAnim.OpenEruptionAnimator();
        curState = EruptionState.Idle;
    }
    //喷火间隔
    void Idle()
    {
        // Called from FixedUpdate, so Time.deltaTime is the fixed step; with an interval of 4 and
        // a step of 0.02, a release follows every 200 steps.
        curReleaseTime += Time.deltaTime;
        if (curReleaseTime >= releaseInterval)
        {
            curReleaseTime = 0;

            // ChangeTrack then waits for isMoveToPlayer to turn false before releasing.
            bossControl.SetTargerWheelId();
            curState = EruptionState.ChangeTrack;
        }
    }
    void ChangeTrack()
    {
        if (!bossControl.isMoveToPlayer)
        {
            curState = EruptionState.Release;
        }
    }
    //开始喷火
    void Release()
    {
        // With a count of 12, the releases made at counts 12 down to 2 use the mouth effect and
        // path effects, and the one made at count 1 shows the whole-path effect.
        if (releaseCount == 1)
        {
            ActiveAllPathEffect();
        }
        else
        {
            
            eruptionEffect.SetActive(true);

            // Only the first release of an attack plays sound 45 and waits before dropping its
            // path effect; later releases drop one at once.
            if(onceRelease)
            {
                StaticInfo.GamingMusicSource.PlayEffect(45, false);
                onceRelease = false;
                StartCoroutine(YieldOpenEruptionPathEffect());
            }
            else
            {
                CreateEruptionPathEffect();
            }
        }
        
  
        // After the release at count 1 this reaches 0, and the next EruptionLogic call ends the
        // attack.
        releaseCount--;
        curState = EruptionState.Idle;
    }

    IEnumerator YieldOpenEruptionPathEffect()
    {
        yield return new WaitForSeconds(1.4f);
        CreateEruptionPathEffect();
    }

    IEnumerator YieldCloseEruptionEffect()
    {
        yield return new WaitForSeconds(2);
        Debug.LogError("喷火结束!!");
    }

    void LoadEruptionEffect()
    {
        GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "Boss2EruptionEffect" }, GamePrefabsLoad.LoadPrefabsType.Boss,
            delegate
            {
                eruptionEffect = Instantiate(GamePrefabsLoad.bossList["Boss2EruptionEffect"]) as GameObject;
                eruptionEffect.transform.parent = eruptionParent;
                // Positions and turns the mouth effect relative to eruptionParent, so it follows
                // that transform.
                eruptionEffect.transform.localPosition = new Vector3(0.616664f, -1.451719f, -0.05781188f);
                eruptionEffect.transform.localRotation = Quaternion.Euler(20.63887f, 88.62939f, 175.7797f);
                eruptionEffect.SetActive(false);
            }
        );
    }

    void LoadAllPathEffect()
    {
        GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "Boss2EruptionAllPathEffect" }, GamePrefabsLoad.LoadPrefabsType.Boss,
            delegate
            {
                eruptionAllPathEffect = Instantiate(GamePrefabsLoad.bossList["Boss2EruptionAllPathEffect"]) as GameObject;
                eruptionAllPathEffect.SetActive(false);
            }
        );
    }

    void ActiveAllPathEffect()
    {
        eruptionAllPathEffect.SetActive(true);
        // The whole-path effect is placed at x and y zero, level with the boss on z.
        eruptionAllPathEffect.transform.position = new Vector3(0, 0, transform.position.z);
    }

    void CreateEruptionPathEffect()
    {
        GameObject obj = null;
        obj = FindOrLoadEruptionPathEffect();
        if(obj != null)
        {
            obj.SetActive(true);
            // The instance is placed at the boss's current world position and is not parented to
            // it, so it stays behind as the boss moves on.
            obj.transform.position = transform.position;
        }       
    }

    GameObject FindOrLoadEruptionPathEffect()
    {
        GameObject obj = null;
        // Returns the first inactive pooled instance; when every entry is active, a new one is
        // created and added, so the pool grows with demand.
        for (int i = 0; i < eruptionPathEffectList.Count; i++)
        {
            if(!eruptionPathEffectList[i].activeInHierarchy)
            {
                return eruptionPathEffectList[i];
            }
        }
        obj = LoaderuptionPathEffect();
        eruptionPathEffectList.Add(obj);
        return obj;
    }

    GameObject LoaderuptionPathEffect()
    {
        GameObject obj = Instantiate(GamePrefabsLoad.bossList["Boss2EruptionPathEffect"]) as GameObject;
        obj.SetActive(false);
        return obj;
    }

    public void RandHitCount()
    {
        // The integer overload excludes the upper bound, so an attack has 12 to 15 releases.
        releaseCount = UnityEngine.Random.Range(12, 16);
    }

    enum EruptionState
    {
        Turn = 0,
        Idle = 1,
        ChangeTrack = 2,
        Release = 3,
    }
}
