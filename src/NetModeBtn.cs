using UnityEngine;

/// <summary>
/// Mode-select buttons; the guide check runs once the screen starts.
/// </summary>
public class NetModeBtn : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        StaticInfo.playerguideManage.CheckGuide();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void backBtn()
    {
        StaticInfo.UIMusicSource.PlayEffect(50);
        // Sound effect 50 plays before the scene change.
        UISkipScript.ChangeScene(UISkipScript.Type.Cover);
    }
}
