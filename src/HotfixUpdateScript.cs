/*
 * Drives the update scene, starting from the check result held by the HotfixUpdateBehaviour on
 * PersistentObject. It then does one of three things: offers a browser download for eFull, runs an
 * UpdateResInGameCtrl resource flow with a progress label and slider, or loads the JSON tables
 * directly. Every table callback calls CheckUpdateSuccess, which starts an asynchronous load of
 * the Depot scene once LoadStatus reaches 15. Update releases the held scene activation at 90% and
 * destroys this object when the load finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HotfixUpdateScript : MonoBehaviour 
{
	public UILabel m_labProgress;
	public UISlider m_sliderProgress;
	UpdateResInGameCtrl m_updateFlow;
	bool                m_Startup;

	AsyncOperation m_AsyncLoadLevel;

	HotfixUpdateBehaviour m_hotfixUpdate;

	// Use this for initialization
	void Start () 
	{
		m_hotfixUpdate = GameObject.Find("PersistentObject").GetComponent<HotfixUpdateBehaviour>();

		m_Startup = false;

		m_labProgress.text = "正确检测更新内容...";
		// Any state other than eUnknow starts the resource flow at once. Only eUnknow waits for
		// the check to finish.
		if( m_hotfixUpdate.NeedToBeUpdate == HotfixUpdateBehaviour.UpdateState.eUnknow){
			StartCoroutine(WaitForCheckUpdate());
		}else{
			m_updateFlow  = new UpdateResInGameCtrl();
			m_updateFlow.StartFlow();
		}
	}

	IEnumerator WaitForCheckUpdate()
	{
		while (m_hotfixUpdate.NeedToBeUpdate == HotfixUpdateBehaviour.UpdateState.eUnknow) {
			yield return 0;
		}
		if( m_hotfixUpdate.NeedToBeUpdate == HotfixUpdateBehaviour.UpdateState.eFull ){
			//弹出UI提示玩家前往browser更新
			GameObject go = (GameObject)Instantiate( UnityEngine.Resources.Load("Logo/DownloadConfirm") as GameObject ) ;
			if( go != null ){
				UIButton DownloadBtn = go.GetComponentInChildren<UIButton>();
				if( DownloadBtn != null ){
					string __url = m_hotfixUpdate.FullUpdateUrl;
					Debug.Log("set goto url = "+__url);
					EventDelegate.Set(DownloadBtn.onClick , () => {
						Debug.Log("goto download "+__url);
						Application.OpenURL( __url );
					});
				}
			}
			Debug.Log("full fix update");
		}else if( m_hotfixUpdate.NeedToBeUpdate == HotfixUpdateBehaviour.UpdateState.eNeeded ){
			m_updateFlow  = new UpdateResInGameCtrl();
			m_updateFlow.StartFlow();
        }
        else
        {
            UIPrefabLoad.share_UIPrefabLoad.Mono = m_hotfixUpdate;
            UIPrefabLoad.share_UIPrefabLoad.LoadStatus = 0;

            UIPrefabLoad.share_UIPrefabLoad.LoadJson((object sender, System.EventArgs e) =>
            {
                UIPrefabLoad.share_UIPrefabLoad.LoadStatus |= 1;
                UIJsonManager.Get.LoadJsons<SceneManage>("ModelSceneDetail", (SceneManage sm) =>
                {
                    Debug.LogError("读取场景配置表完成");
                    UIPrefabLoad.share_UIPrefabLoad.LoadStatus |= 8;
                    CheckUpdateSuccess();
                });
                // Called after every flag change, so whichever callback sets the last bit triggers
                // the scene load.
                CheckUpdateSuccess();
            });
            UIPrefabLoad.share_UIPrefabLoad.LoadCarsJson((object sender, System.EventArgs e) =>
            {
                UIPrefabLoad.share_UIPrefabLoad.LoadStatus |= 2;
                CheckUpdateSuccess();
            });
            UIPrefabLoad.share_UIPrefabLoad.LoadGameJson((object sender, System.EventArgs e) =>
            {
                UIPrefabLoad.share_UIPrefabLoad.LoadStatus |= 4;
                CheckUpdateSuccess();
            });
        }
	}


	void CheckUpdateSuccess()
	{
		if (UIPrefabLoad.share_UIPrefabLoad.LoadStatus == 15)
		{
			// Activation is held back so that Update can release it later. Unity stops reporting
			// progress at 0.9 until allowSceneActivation is true.
			m_AsyncLoadLevel = Application.LoadLevelAsync("Depot");
			m_AsyncLoadLevel.allowSceneActivation = false;
		}
	}
	// Update is called once per frame
	void Update ()
	{
		if( m_updateFlow != null && m_updateFlow.max() > 0 ){
			// Byte counts are shown in MB with two decimals. For example, 5,242,880 current and
			// 10,485,760 max read "5.00 MB / 10.00 MB".
			m_labProgress.text = (m_updateFlow.current()/1024.0f/1024.0f).ToString("f2") + " MB / " + (m_updateFlow.max()/1024.0f/1024.0f).ToString("f2")+" MB";
			m_sliderProgress.value = m_updateFlow.percentage();
		}
		
		// Once the flow reports 100%, the tables are loaded a single time. m_Startup keeps later
		// frames out of this block, which lets the else branch watch the scene load.
		if( m_updateFlow != null && m_updateFlow.percentage() >= 1.0f && !m_Startup ){
           

            GameObject hotfixGo = GameObject.Find("PersistentObject");
            // If PersistentObject or its behaviour is missing, nothing loads. Because m_Startup is
            // still false, the next frame tries again.
            if (hotfixGo == null)
            {
                return;
            }
            HotfixUpdateBehaviour _hotfixUpdate =  hotfixGo.GetComponent<HotfixUpdateBehaviour>();
            if (_hotfixUpdate == null)
            {
                return;
            }

            UIPrefabLoad.share_UIPrefabLoad.Mono = _hotfixUpdate;
            UIPrefabLoad.share_UIPrefabLoad.LoadStatus = 0;
            UIPrefabLoad.share_UIPrefabLoad.LoadJson((object sender, System.EventArgs e) =>
            {
                UIPrefabLoad.share_UIPrefabLoad.LoadStatus |= 1;
                UIJsonManager.Get.LoadJsons<SceneManage>("ModelSceneDetail", (SceneManage sm) =>
                {
                    Debug.LogError("读取场景配置表完成");
                    UIPrefabLoad.share_UIPrefabLoad.LoadStatus |= 8;
                    CheckUpdateSuccess();
                });
                CheckUpdateSuccess();
            });
            UIPrefabLoad.share_UIPrefabLoad.LoadCarsJson((object sender, System.EventArgs e) =>
            {
                UIPrefabLoad.share_UIPrefabLoad.LoadStatus |= 2;
                CheckUpdateSuccess();
            });
            UIPrefabLoad.share_UIPrefabLoad.LoadGameJson((object sender, System.EventArgs e) =>
            {
                UIPrefabLoad.share_UIPrefabLoad.LoadStatus |= 4;
                CheckUpdateSuccess();
            });
	
			m_Startup = true;

		}
		else if( m_AsyncLoadLevel != null ){
			// At 1.0 the scene has activated, so the update UI removes itself.
			if(m_AsyncLoadLevel.progress >= 1.0f){

				m_AsyncLoadLevel = null;
				Destroy(gameObject);

			}else if( m_AsyncLoadLevel.progress >= 0.9f)
				m_AsyncLoadLevel.allowSceneActivation = true;
		}
	}

}
