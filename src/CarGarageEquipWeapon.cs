/*
 * Builds and toggles the garage display models for one car's weapon slot: a pair of gatling guns,
 * one laser gun, and one guided missile per mount point, all taken from
 * GamePrefabsLoad.garageEquipList. With no manager assigned it searches under its grandparent. It
 * then waits until the manager's canInitEquipID reaches 2 and creates all models hidden.
 * ChangeWeapoShow makes one kind visible and records it. While the guided missile is the recorded
 * kind, each physics tick spins the missiles.
 */
using UnityEngine;

public class CarGarageEquipWeapon : MonoBehaviour
{
    //投影物显示状态
    public enum ShowType
    {
        GatlingGun,
        GuidedMissile,
        LaserGun,
    }

    public CarGarageEquipManage manage;
    /// <summary>
    /// Holds GatlingGun, the first enum value, until ChangeWeapoShow is called. It only steers
    /// WeaponLogic.
    /// </summary>
    public ShowType curShowType { get; private set; }

    public GameObject gatlingGunMountPoint;
    /// <summary>
    /// These stay null until initialization, so visibility calls made earlier change nothing here.
    /// </summary>
    private GameObject[] curGatlingGun;
    private Animator[] aniGatlingGun;
    public GameObject LaserGunMountPoint;
    private GameObject curLaserGun;
    public GameObject[] guidedMissileMountPoint;
    private GameObject[] curGuidedMissile;

    private bool isInitFinish { get; set; }
	// Use this for initialization
	void Start () {
        isInitFinish = false;
	}
	
	void FixedUpdate () {
        if (manage == null)
        {
            // The manager is searched for among the children of this object's grandparent, so this
            // object needs both a parent and a grandparent.
            manage = gameObject.transform.parent.parent.GetComponentInChildren<CarGarageEquipManage>();
        }

        // Creation runs once and every model starts inactive. A ChangeWeapoShow made before this
        // point records the type but leaves all models hidden until the next call.
        if (isInitFinish == false && manage.canInitEquipID >= 2)
        {
            CreateGatlingGun();
            CreateGuidedMissile();
            CreateLaserGun();

            isInitFinish = true;
        }
        if (!isInitFinish)
        {
            return;
        }
        WeaponLogic();
	}

    public void ChangeWeapoShow(ShowType showType)
    {
        curShowType = showType;
        switch (curShowType)
        {
            case ShowType.GatlingGun:
                OpenGatlingGun(true);
                OpenLaserGun(false);
                OpenGuidedMissile(false);
                break;

            case ShowType.GuidedMissile:
                OpenGatlingGun(false);
                OpenLaserGun(false);
                OpenGuidedMissile(true);
                break;

            case ShowType.LaserGun:
                OpenGatlingGun(false);
                OpenLaserGun(true);
                OpenGuidedMissile(false);
                break;
        }
    }

    public void CloseWeaponShow()
    {
        OpenGatlingGun(false);
        OpenLaserGun(false);
        OpenGuidedMissile(false);
    }

    private void WeaponLogic()
    {
        switch (curShowType)
        {
            case ShowType.GatlingGun:
                break;
            case ShowType.GuidedMissile:
                GuidedMissileRotation();
                break;
            case ShowType.LaserGun:
                break;
        }
    }

    private void CreateGatlingGun()
    {
        curGatlingGun = new GameObject[2];
        aniGatlingGun = new Animator[2];
        // Exactly two guns are made. The x offsets -1.3 + i * 2.6 give -1.3 for i = 0 and +1.3 for
        // i = 1. They are added to the mount point's own localPosition, with z shifted by 0.4 and
        // a 180 degree turn about z.
        for (int i = 0; i < 2; i++)
        {
            if (manage == null)
            {
                return;
            }

            curGatlingGun[i] = Instantiate(GamePrefabsLoad.garageEquipList["ShowGatlingGunModel"]) as GameObject;
            curGatlingGun[i].transform.parent = gatlingGunMountPoint.transform;
            curGatlingGun[i].transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
            curGatlingGun[i].transform.localPosition = gatlingGunMountPoint.transform.localPosition + new Vector3(-1.3f + i * 2.6f, 0, 0.4f);
            curGatlingGun[i].transform.localScale = new Vector3(1, 1, 1);
            curGatlingGun[i].SetActive(false);

            aniGatlingGun[i] = curGatlingGun[i].GetComponent<Animator>();
        }
    }

    private void OpenGatlingGun(bool b)
    {
        if (curGatlingGun == null)
        {
            return;
        }
        for (int i = 0; i < curGatlingGun.Length; i++)
        {
            if (curGatlingGun[i] != null)
            {
                curGatlingGun[i].SetActive(b);
            }
        }
    }

    private void CreateLaserGun()
    {
        if (manage == null)
        {
            return;
        }

        curLaserGun = Instantiate(GamePrefabsLoad.garageEquipList["ShowLaserGunModel"]) as GameObject;
        curLaserGun.transform.parent = LaserGunMountPoint.transform;
        curLaserGun.transform.position = LaserGunMountPoint.transform.position;
        curLaserGun.transform.localScale = new Vector3(1, 1, 1);
        // The laser gun takes the mount's world position but a fixed local rotation of 90 degrees
        // about both y and z.
        curLaserGun.transform.localEulerAngles = new Vector3(0, 90, 90);
        curLaserGun.SetActive(false);
    }

    private void OpenLaserGun(bool b)
    {
        if (curLaserGun != null)
        {
            curLaserGun.SetActive(b);
        }

    }

    private void CreateGuidedMissile()
    {
        // The array is sized to the mount points. With no mount points it is empty, and both the
        // visibility and rotation loops do nothing.
        curGuidedMissile = new GameObject[guidedMissileMountPoint.Length];
        if (manage == null)
        {
            return;
        }

        for (int i = 0; i < guidedMissileMountPoint.Length; i++)
        {
            curGuidedMissile[i] = Instantiate(GamePrefabsLoad.garageEquipList["ShowGuidedMissileModel"]) as GameObject;
            curGuidedMissile[i].transform.parent = guidedMissileMountPoint[i].transform;
            curGuidedMissile[i].transform.localScale = new Vector3(1, 1, 1);
            curGuidedMissile[i].transform.position = guidedMissileMountPoint[i].transform.position;
            curGuidedMissile[i].transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            curGuidedMissile[i].SetActive(false);
        }
    }

    private void OpenGuidedMissile(bool b)
    {
        if (curGuidedMissile == null)
        {
            return;
        }
        for (int i = 0; i < curGuidedMissile.Length; i++)
        {
            if (curGuidedMissile[i] != null)
            {
                curGuidedMissile[i].SetActive(b);
            }
        }
    }

    private void GuidedMissileRotation()
    {
        for (int i = 0; i < curGuidedMissile.Length; i++)
        {
            // Rotate works in local space by default. So each missile turns 0.3 degrees about its
            // own up axis per physics tick, about 15 degrees per second at Unity's default 0.02 s
            // fixed step.
            curGuidedMissile[i].transform.Rotate(Vector3.up * 0.3f);
        }
    }

}
