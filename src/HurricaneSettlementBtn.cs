using UnityEngine;

public class HurricaneSettlementBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void GotoContinue()
    {
        RankingAccountManager.isAccount = false;
        // Clears the ranking flag before leaving, so the underground scene that loads next does
        // not treat it as still set.
        UISkipScript.SkipSceneChange(UISkipScript.Type.Underground, UISkipScript.SkipSceneType.GoOnLoad);
    }
}
