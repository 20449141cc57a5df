/*
 * Second logo screen: waits at least ShowTime for the hotfix check held on the PersistentObject,
 * then opens an update screen or switches to the preloaded Depot scene. Update runs each frame as
 * a small state machine. It starts the async Depot load as soon as the check reports newest, but
 * holds activation until the UI prefab loader reaches FinishLoadStatus, the load reaches 0.9 and
 * the cached login UI is ready. Leaving goes through Destroy, and OnDestroy picks the next screen
 * from the same update state.
 */
using UnityEngine;
using System.Collections;

public class CylemexLogo : LogoMonoBehaviour
{
    /// <summary>
    /// LoadStatus value of UIPrefabLoad that counts as finished; scene activation waits for it.
    /// </summary>
    public const int FinishLoadStatus = 15;

    private HotfixUpdateBehaviour m_hotFixUpdate;
    private AsyncOperation m_AsyncLoadLevel = null;

    private AUIHandler loginUI;

    protected override IEnumerator Start()
    {
        GameObject go = GameObject.Find("PersistentObject");
        CacheObject co = go.GetComponent<CacheObject>();
        // Slot 0 of CacheObjects is where ZenvalorLogo caches the login UI; the scene is only
        // activated once that UI reports cached.
        loginUI = (AUIHandler)co.CacheObjects[0];

        yield return StartCoroutine(base.Start());
    }

    protected override void onBeforeStartup()
    {
        m_hotFixUpdate = GameObject.Find("PersistentObject").GetComponent<HotfixUpdateBehaviour>();
        // Opposite of ZenvalorLogo, which sets it to true.
        MarkDestroy = false;
    }

    private void Update()
    {
        // While the check is still unknown, nothing happens until ShowTime has passed.
        if ((Time.time - m_StartTime) < ShowTime && m_hotFixUpdate.NeedToBeUpdate == HotfixUpdateBehaviour.UpdateState.eUnknow )
        {
            return;
        }
        // Loading starts early, even during ShowTime, once the check reports newest; the null test
        // keeps it to one load.
        if (m_hotFixUpdate.NeedToBeUpdate == HotfixUpdateBehaviour.UpdateState.eNewest && m_AsyncLoadLevel == null)
        {
            m_AsyncLoadLevel = Application.LoadLevelAsync("Depot");
            // Holds the load at 0.9 progress until activation is allowed below.
            m_AsyncLoadLevel.allowSceneActivation = false;
        }
        // Everything below runs only after ShowTime.
        if ((Time.time - m_StartTime) < ShowTime )
        {
            return;
        }
        if (m_hotFixUpdate.NeedToBeUpdate == HotfixUpdateBehaviour.UpdateState.eUnknow )
        {
            // No answer after ShowTime: OnDestroy opens the hotfix update screen. Nothing
            // more runs this frame.
            Destroy(gameObject);
            return;
        }
        // Either update case ends the logo; OnDestroy shows the matching screen.
        if (m_hotFixUpdate.NeedToBeUpdate == HotfixUpdateBehaviour.UpdateState.eNeeded || m_hotFixUpdate.NeedToBeUpdate == HotfixUpdateBehaviour.UpdateState.eFull)
        {
            Destroy(gameObject);
            return;
        }
        if (UIPrefabLoad.share_UIPrefabLoad.LoadStatus == CylemexLogo.FinishLoadStatus)
        {
            // Progress reaches 1 only after activation was allowed, so the logo is removed once
            // the scene has switched.
            if (m_AsyncLoadLevel.progress >= 1.0f)
            {
                Destroy(gameObject);
                m_AsyncLoadLevel = null;
                return;
            }
            // A held load stops at 0.9, so both it and the cached login UI must be ready before
            // the switch.
            if (m_AsyncLoadLevel.progress >= 0.9f && loginUI.cached)
            {
                m_AsyncLoadLevel.allowSceneActivation = true;
            }
        }        
	}

    void OnDestroy()
    {
        // eUnknow takes the same path as eNeeded, to the hotfix update screen.
        if (m_hotFixUpdate.NeedToBeUpdate == HotfixUpdateBehaviour.UpdateState.eNeeded || m_hotFixUpdate.NeedToBeUpdate == HotfixUpdateBehaviour.UpdateState.eUnknow)
        {
            Instantiate(Resources.Load("Logo/HotfixUpdate") as GameObject);
            Debug.Log("goto hot fix update");
        }
        else if (m_hotFixUpdate.NeedToBeUpdate == HotfixUpdateBehaviour.UpdateState.eFull)
        {
            GameObject downloadConfrimInst = Instantiate(Resources.Load("Logo/DownloadConfirm") as GameObject) as GameObject;
            if (downloadConfrimInst != null)
            {
                UIButton downloadConfrim = downloadConfrimInst.GetComponentInChildren<UIButton>();
                if (downloadConfrim != null)
                {
                    // Copied to a local that the click handler captures.
                    string gotoUrl = m_hotFixUpdate.FullUpdateUrl;
                    Debug.Log("set goto url = " + gotoUrl);
                    EventDelegate.Set(downloadConfrim.onClick, delegate() { Debug.Log("goto download " + gotoUrl); Application.OpenURL(gotoUrl); });
                }
            }
            Debug.Log("full fix update");
        }
        else
        {
            // Any other state is the normal path into the game.
            Debug.Log("goto game");
            ABLoader.instance.ClearUnusedResource();
        }
    }
}
