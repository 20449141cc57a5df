/*
 * Loads the named effect prefab and hangs one instance on the mount point, switched on or off by
 * isAction. With an empty or null name nothing loads and createObj stays null.
 */
using UnityEngine;

public class PropHangEffect : MonoBehaviour {

    public string effectName;
    public GameObject mountPoint;
    public bool isAction = true;
    public GameObject createObj { get; private set; }

    // Use this for initialization
    void Start () {
        if (effectName != null && effectName.Length > 0)
        {
            GamePrefabsLoad.LoadAllPrefabs(this, new string[] { effectName }, GamePrefabsLoad.LoadPrefabsType.Effect, () =>
            {
                createObj = Instantiate(GamePrefabsLoad.effectList[effectName]) as GameObject;
                createObj.transform.position = mountPoint.transform.position;
                createObj.transform.localScale = new Vector3(1,1,1);
                // Scale is set before parenting, and the parent setter keeps world scale, so the
                // effect ends up with a world scale of one.
                createObj.transform.parent = mountPoint.transform;
                createObj.SetActive(isAction);
            });
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
