/*
 * Loads the E_Loading effect on Awake, places it under father1 at a fixed offset once loading
 * calls back, and releases the prefab when the object is destroyed.
 */
using UnityEngine;

public class LoadingUIChange : MonoBehaviour
{

    //动画部分
    public GameObject father1;
    public GameObject particle1;

    // Use this for initialization
    void Awake()
    {
        UIPrefabManager.share.LoadEffect("E_Loading", (sender, e) => {
            particle1 = UITool.CreatGameObjectAssetBundle("E_Loading", father1, new Vector3(1, 1, 1), new Vector3(-83.6f, -198.9f, 0));
        });
    }

    void OnDestroy()
    {
        UIPrefabManager.share.DestoryPrefab("E_Loading", null);
    }

	void Start ()
    {
       
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
