/*
 * Routes fire commands to whichever weapon component curWeaponType selects; the type and weapon
 * references are assigned from outside through the properties.
 */
using UnityEngine;

public class NpcAttack : MonoBehaviour {
    public enum WeaponType
    {
        Laser,
        Gatling,
        GuidedMissile,
    }

    public bool isFireFinish { get; set; }
    public NpcAttackGatling npcAttackGatling { get; set; }
    public NpcAttackLaser npcAttackLaser { get; set; }
    public WeaponType curWeaponType { get; set; }
    public NpcAttackGuidedMissile npcAttackGM { get; set; }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

    }

    /// <summary>
    /// The laser and gatling components are used without a null check, so the one matching
    /// curWeaponType must be set.
    /// </summary>
    public void OpenFire()
    {
        switch (curWeaponType)
        {
            case WeaponType.Laser:
                npcAttackLaser.OpenFire();
                break;
            case WeaponType.Gatling:
                npcAttackGatling.OpenFire();
                break;
            case WeaponType.GuidedMissile:
                // A guided missile fires once; its launcher object is then destroyed, and because
                // Unity treats destroyed objects as null, later calls do nothing.
                if (npcAttackGM != null)
                {
                    npcAttackGM.OpenFire();
                    Destroy(npcAttackGM.gameObject);
                }
                break;
        }
    }

    public void CloseFire()
    {
        switch (curWeaponType)
        {
            case WeaponType.Laser:
                npcAttackLaser.CloseFire();
                break;
            case WeaponType.Gatling:
                npcAttackGatling.CloseFire();
                break;
            // A launched missile has nothing to stop.
            case WeaponType.GuidedMissile:
                break;
        }
    }
}
