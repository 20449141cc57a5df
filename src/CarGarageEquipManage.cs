/*
 * Coordinates the garage car's equipment display. It starts loading the equipment models and
 * effects, counts finished loads in canInitEquipID, and passes nitrogen and weapon commands to
 * every assigned CarGarageEquipNitrogen and CarGarageEquipWeapon. Those components poll
 * canInitEquipID each physics tick and create their effect and weapon instances once it reaches 2.
 * Until then the instances do not exist. Instance() returns null until this component's first
 * FixedUpdate has run.
 */
using UnityEngine;
using System.Collections;

public class CarGarageEquipManage : MonoBehaviour {

    private static CarGarageEquipManage carGarageEquipManage;
    public static CarGarageEquipManage Instance()
    {
        return carGarageEquipManage;
    }

    /// <summary>
    /// Reset to 0 in Start and raised by one in each of the two load callbacks below. Equipment
    /// components treat 2 as both loads finished.
    /// </summary>
    public int canInitEquipID { get; set; } //是否可以初始化装备模型的标志

    public enum NitrogensState
    {
        In,
        Out, 
    }

    public CarGarageEquipNitrogen[] equipNitrogens;
    public CarGarageEquipWeapon[] equipWeapon;

    public GameObject showWeaponEffect;

    void Awake()
    {
        
    }

	void Start () {
        canInitEquipID = 0;
        StartCoroutine(ICreateAllPrefabs());
	}

    IEnumerator ICreateAllPrefabs()
    {
        // Loading begins 0.2 s after Start. The two loads are issued back to back, and only the
        // count of finished ones is tracked.
        yield return new WaitForSeconds(0.2f);
        GamePrefabsLoad.LoadAllPrefabs(this, GamePrefabsLoad.LoadPrefabsType.GarageEquip, delegate()
        {
            canInitEquipID++;
        });
        GamePrefabsLoad.LoadAllPrefabs(this, GamePrefabsLoad.garageEquipEffect, GamePrefabsLoad.LoadPrefabsType.Effect, delegate()
        {
            canInitEquipID++;
        });
    }
	
	void FixedUpdate () {
       
        // The shared instance is set on the first physics tick rather than in Awake, so Instance()
        // is null before then. A second manager leaves the first one in place.
        if (carGarageEquipManage == null)
        {
            carGarageEquipManage = this;
        }
	}

    public void ChangeNitrogensState(NitrogensState  ns)
    {
        switch(ns)
        {
            case NitrogensState.In:
                // Each nitrogen goes to Stop, which writes 1 to its animator's State parameter and
                // falls back to Wait on its next tick.
                for (int i = 0; i < equipNitrogens.Length; i++)
                {
                    if (equipNitrogens[i] != null)
                    {
                        equipNitrogens[i].ChangeState(CarGarageEquipNitrogen.State.Stop);
                        equipNitrogens[i].ResetPlayNitrogenTime();
                    }
                }
                break;
            case NitrogensState.Out:
                // Out hides every effect set and returns each nitrogen to Show.
                for (int i = 0; i < equipNitrogens.Length; i++)
                {
                    if (equipNitrogens[i] != null)
                    {
                        equipNitrogens[i].CloseAllEffect();
                    }
                }
                break;
        }
    }

    public void OpenAllCarNitrogens(int level)
    {
        StartCoroutine(OpenCarNit(level));
    }

    IEnumerator OpenCarNit(int level)
    {
        // After a 0.2 s delay each nitrogen opens at the given level. A nitrogen does nothing
        // visible for levels other than 1 to 3, apart from scheduling its own close.
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < equipNitrogens.Length; i++)
        {
            if (equipNitrogens[i] != null)
            {
                equipNitrogens[i].OpenEffect(level);
            }
        }
    }

    public void ChangeWeapon(int id , CarGarageEquipWeapon.ShowType showType)
    {
        // id must be a valid index into equipWeapon; null slots are skipped.
        if (equipWeapon[id] != null)
        {
            equipWeapon[id].ChangeWeapoShow(showType);
        }
    }

    public void ChangeAllWeapon(CarGarageEquipWeapon.ShowType showType)
    {
        if (showWeaponEffect != null)
        {
            // The effect object is switched off at once and switched back on 0.1 s later by
            // OpenWeaponEffect, so it reappears on every weapon change.
            showWeaponEffect.SetActive(false);
            StartCoroutine(OpenWeaponEffect());
        }
        for (int i = 0; i < equipWeapon.Length; i++)
        {
            if (equipWeapon[i] != null)
            {
                equipWeapon[i].ChangeWeapoShow(showType);
            }
        }
    }

    IEnumerator OpenWeaponEffect()
    {
        yield return new WaitForSeconds(0.1f);
        showWeaponEffect.SetActive(true);
    }

    public void CloseAllWeapon()
    {
        for (int i = 0; i < equipWeapon.Length; i++)
        {
            if (equipWeapon[i] != null)
            {
                equipWeapon[i].CloseWeaponShow();
            }
        }
    }
}
