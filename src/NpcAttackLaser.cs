/*
 * Keeps at most one laser beam effect for an NPC car. OpenFire makes the beam under
 * effectMountPoint, and CloseFire destroys it. FixedUpdate stops sound 24 and destroys the beam
 * when the owner dies.
 */
using UnityEngine;

public class NpcAttackLaser : MonoBehaviour {
    public CarControl useControl { get; set; }
    public float atk { get; set; }
    public GameObject effectMountPoint;
    public GameObject flickerEffect;

    private LaserGunEffect LGEffect;
    GameObject curFireEffect;
	// Use this for initialization
	void Start () {
	
	}

    void FixedUpdate()
    {
        if (StaticInfo.IsPauseGame)
            return;

        if (!StaticInfo.IsBeginOperationStatus) return;
        if (!StaticInfo.brain.isOperationGame) return;

        // This check repeats every fixed step while the owner is dead, not just once.
        if (useControl.carStatus.curStatus == (int)CarStatus.status.Die)
        {
            StaticInfo.GamingMusicSource.StopEffect(24);
            if (curFireEffect != null)
            {
                Destroy(curFireEffect);
            }
        }
    }

    public void OpenFire()
    {
        // Does nothing while a beam exists, so repeated calls don't stack beams.
        if (curFireEffect == null)
        {
            // The muzzle flicker is switched off when a beam starts.
            flickerEffect.SetActive(false);//开枪时把枪口的Flicker特效关闭
            curFireEffect = GameObject.Instantiate(GamePrefabsLoad.effectList["LaserGunEffect"]) as GameObject;
            curFireEffect.transform.parent = effectMountPoint.transform;
            curFireEffect.transform.position = effectMountPoint.transform.position;
            curFireEffect.transform.eulerAngles = effectMountPoint.transform.eulerAngles;
            LGEffect = curFireEffect.GetComponent<LaserGunEffect>();
            LGEffect.useControl = useControl;
            LGEffect.atk = atk;
            StaticInfo.GamingMusicSource.PlayEffect(64, true);
        }
    }

    /// <summary>
    /// Call only after OpenFire, since LGEffect is set there.
    /// </summary>
    public bool IsFinish()
    {
        return LGEffect.isFinish;
    }

    public void CloseFire()
    {
        if (curFireEffect != null)
        {
            // Clearing the field lets the next OpenFire create a new beam.
            Destroy(curFireEffect);
            curFireEffect = null;
        }
    }
}
