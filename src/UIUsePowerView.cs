/*
 * Plays a three-step effect sequence, then calls FinishCallback. Open loads three effect assets.
 * When all have arrived they are created hidden and the first one is shown. After 0.5 s the second
 * one tweens toward a target that depends on the scene, and polling every 0.1 s waits for it to
 * arrive. Then the third one is shown at a point that depends on the scene, and after 0.5 s more
 * it is hidden and FinishCallback runs.
 */
using UnityEngine;

public class UIUsePowerView : MonoBehaviour {

    public GameObject CoverObj;
    public System.Action FinishCallback;

    private GameObject Eff_01;
    private GameObject Eff_02;
    private GameObject Eff_03;
    private UIUsePowerTween PowerTween;

    /// <summary>
    /// A bitmask of loaded effects, with bit 1 for the first, 2 for the second and 4 for the third.
    /// </summary>
    private int _index;
	
	void Awake()
    {
        _index = 0;
    }

    public void Open()
    {
        LoadResources();
    }

    private void LoadResources()
    {
        // Clearing the mask makes a repeated Open wait for all three loads again.
        _index = 0;
        UIPrefabManager.share.LoadEffect(UIPrefabPath.COMMON_USEPOWER_EFF_01, delegate(object senderx, System.EventArgs ex)
        {
            // Each load sets its own bit, so completion order does not matter and a repeated
            // callback does not count twice.
            _index |= 1;
            LoadPrefabCallback();
        });

        UIPrefabManager.share.LoadEffect(UIPrefabPath.COMMON_USEPOWER_EFF_02, delegate(object senderx, System.EventArgs ex)
        {
            _index |= 2;
            LoadPrefabCallback();
        });

        UIPrefabManager.share.LoadEffect(UIPrefabPath.COMMON_USEPOWER_EFF_03, delegate(object senderx, System.EventArgs ex)
        {
            _index |= 4;
            LoadPrefabCallback();
        });
    }

    private void LoadPrefabCallback()
    {
        //全部资源已加载
        if (_index == UISkipScript.NumCount(3))
        {
            //实例化
            Create(ref Eff_01, UIPrefabPath.COMMON_USEPOWER_EFF_01);
            Create(ref Eff_02, UIPrefabPath.COMMON_USEPOWER_EFF_02);
            Create(ref Eff_03, UIPrefabPath.COMMON_USEPOWER_EFF_03);

            Eff_01.transform.localPosition = new Vector3(-134, 270, 0);
            Eff_01.SetActive(true);
            
            //调整层级
            if (UISkipScript.curSceneType == UISkipScript.Type.Level)
                UITool.setGameObjectChildLayer(CoverObj, "store");

            // The first effect stays visible for 0.5 s before the next step.
            Invoke("CheckEff02", 0.5f);
        }
    }

    private void CheckEff02()
    {
        Eff_01.SetActive(false);
        Eff_02.SetActive(true);
        PowerTween = Eff_02.GetComponent<UIUsePowerTween>();
        // The tween starts near the first effect's position and ends at one of two targets,
        // depending on whether the current scene is Level.
        PowerTween.Init(new Vector3(-136, 260), UISkipScript.curSceneType == UISkipScript.Type.Level ? new Vector3(-62, -230) : new Vector3(362, -262));
        InvokeRepeating("CheckEff03", 0.1f, 0.1f);
    }

    private void CheckEff03()
    {
        if(!PowerTween.IsMove())
        {
            Eff_02.SetActive(false);
            Eff_03.SetActive(true);
            Eff_03.transform.localPosition = UISkipScript.curSceneType == UISkipScript.Type.Level ? new Vector3(0, -230, 0) : new Vector3(375, -262);
            // Polling stops once the tween arrives, so the third effect is shown only once.
            CancelInvoke("CheckEff03");
            Invoke("Callback", 0.5f);
        }
    }

    private void Callback()
    {
        Eff_03.SetActive(false);
        if (FinishCallback != null)
        {
            FinishCallback();
        }
    }

    /// <summary>
    /// Creates the asset as a child of this object and hides it until its step in the sequence.
    /// </summary>
    private void Create(ref GameObject obj, string path)
    {
        obj = UITool.CreatGameObjectAssetBundle(path, gameObject);
        obj.SetActive(false);
    }
}
