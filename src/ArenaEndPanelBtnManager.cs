/*
 * Handles the buttons on the arena end panel. BackBtn and showBtn switch which of two button
 * groups is visible. AgainBtn, ChangeCarBtn and ContinueBtn hand off to UISkipScript, which loads
 * the loading, garage or arena scene.
 */
using UnityEngine;

public class ArenaEndPanelBtnManager : MonoBehaviour {

    public GameObject showBtns;
	public GameObject winBtns;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void BackBtn(){
		if (showBtns != null) {
						showBtns.SetActive (false);
				}
		if (winBtns != null) {
			winBtns.SetActive(true);
		}
	}

    //再来一轮
    public void AgainBtn()
    {
        UISkipScript.SkipSceneChange(UISkipScript.Type.Loading, UISkipScript.SkipSceneType.GoOnLoad);
    }

    //继续竞技
    public void ChangeCarBtn()
    {
        UISkipScript.SkipSceneChange(UISkipScript.Type.Garage, UISkipScript.SkipSceneType.GoOnLoad);
    }

	public void showBtn(){
		// Plays entry "24" on the shared gaming audio source before the groups are swapped;
		// ContinueBtn does the same before it leaves the scene.
		StaticInfo.GamingMusicSource.PlaySource("24");
		if (winBtns != null) {
						winBtns.SetActive (false);
				}
		if (showBtns != null) {
						showBtns.SetActive (true);
				}
	}

	public void ContinueBtn(){
		StaticInfo.GamingMusicSource.PlaySource("24");
		SkipScene ();
	}
	
	void SkipScene ()
	{
		UISkipScript.SkipSceneChange(UISkipScript.Type.Arena, UISkipScript.SkipSceneType.GoOnLoad);
	}
}
