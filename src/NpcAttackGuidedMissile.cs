/*
 * Launches one guided missile from the GuidedMissile prefab at the owner's position plus pos, sent
 * toward x = firePosX.
 */
using UnityEngine;

public class NpcAttackGuidedMissile : MonoBehaviour {
    public CarControl useControl { get; set; }
    public float atk { get; set; }
    public Vector3 pos { get; set; }
    public float firePosX { get; set; }
    public bool isForward { get; set; }

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// 开始射击
    /// </summary>
    public void OpenFire()
    {
        // Each call makes a new missile that starts at the owner's moveSpeedS and gets a max speed
        // 0.5 higher, e.g. 10 gives 10.5; sound 63 plays on launch.
        GameObject guidedMissile = GameObject.Instantiate(GamePrefabsLoad.weaponList["GuidedMissile"]) as GameObject;
        guidedMissile.transform.position = useControl.transform.position + pos;
        GuidedMissile curControl = guidedMissile.GetComponent<GuidedMissile>();
        curControl.atk = atk;
        curControl.goToPosX = firePosX;
        curControl.useControl = useControl;
        curControl.speed = useControl.moveSpeedS;
        curControl.isForward = isForward;
        curControl.SetMaxSpeed(curControl.speed + 0.5f);
        StaticInfo.GamingMusicSource.PlayEffect(63, true);
    }
}
