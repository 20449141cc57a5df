/*
 * Runs the network mode menu. Start adds the top message bar under the anchor TopAnchor3, points
 * its static camera at this screen's camera and runs the UI unlock check. The button methods play
 * a sound and change scene. The page methods slide the list panel 200 units at a time and then
 * start a spring toward a fixed position for that direction.
 */
using UnityEngine;

public class NetModeManage : MonoBehaviour {

    private GameObject TopMessageObj;

    public UILabel bossNum;
    public UILabel jjcNum;
    public UISprite leftIocn;
    public UISprite rightIocn;

    public GameObject dragPanel;
    public int leftOffset;
    public int rightOffset;
    public GameObject listPanel;
	// Use this for initialization
	void Start () {
        
        TopMessageObj = GameObject.Instantiate(UISkipScript.TopMessage) as GameObject;
        TopMessageObj.SetActive(true);
        TopMessageObj.name = "TopMessage";

        TopMessageObj.transform.parent = GameObject.Find("TopAnchor3").transform;
        TopMessageObj.transform.localScale = Vector3.one;
        TopMessageObj.transform.FindChild("Script/TopMessageControl").gameObject.AddComponent<TopMessageControl>();

        TopMessageControl.camera = GameObject.Find("NetModePrefabs(Clone)/Camera");

        PlayerUIOpenManage.CheckUI();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void gotoBossBtn()
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        UISkipScript.ChangeScene(UISkipScript.Type.Boss);
    }

    public void GotoHurricane()
    {
        StaticInfo.UIMusicSource.PlayEffect(50);
        UISkipScript.ChangeScene(UISkipScript.Type.Underground);
    }

    public void gotoJJCBtn()
    {
        StaticInfo.UIMusicSource.PlayEffect(50);
        UISkipScript.ChangeScene(UISkipScript.Type.Arena);
    }

    public void num_Net(object data)
    {
        HResult getMsg = (HResult)data;
        // Only result 0 updates the text, and the label is shown when the text is set.
        if (getMsg.result == 0)
        {
            bossNum.gameObject.SetActive(true);
            bossNum.text = "参与人数：" + getMsg.text;
        }
    }

    public void leftPage()
    {
        // The left step is refused only once x is past leftOffset. With leftOffset 0, a panel at x
        // = 0 still moves to 200.
        if (listPanel.transform.localPosition.x > leftOffset)
        {
            return;
        }
        StaticInfo.UIMusicSource.PlayEffect(50);
        // The panel moves and its clip offset shifts by the same 200 the other way, so the visible
        // window stays in place while the content slides.
        listPanel.transform.localPosition += new Vector3(200, 0, 0);
        listPanel.GetComponent<UIPanel>().clipOffset -= new Vector2(200, 0);
        if (listPanel.GetComponent<SpringPanel>() != null)
        {
            // The spring always targets (-472, 199, 0) with strength 13, whatever the position
            // reached. A SpringPanel is added first if the panel has none.
            SpringPanel.Begin(listPanel.GetComponent<SpringPanel>().gameObject, new Vector3(-472, 199, 0), 13);
        }
        else
        {
            listPanel.AddComponent<SpringPanel>();
            SpringPanel.Begin(listPanel.GetComponent<SpringPanel>().gameObject, new Vector3(-472, 199, 0), 13);
        }
       
        
    }

    public void rightPage()
    {
        // The right step is refused once x is below rightOffset. It then moves 200 to the left and
        // springs toward (-628, 199, 0).
        if (listPanel.transform.localPosition.x < rightOffset)
        {
            return;
        }
        StaticInfo.UIMusicSource.PlayEffect(50);
        listPanel.transform.localPosition -= new Vector3(200, 0, 0);
        listPanel.GetComponent<UIPanel>().clipOffset += new Vector2(200, 0);
        if (listPanel.GetComponent<SpringPanel>() != null)
        {
            SpringPanel.Begin(listPanel.GetComponent<SpringPanel>().gameObject, new Vector3(-628, 199, 0), 13);
        }
        else
        {
            listPanel.AddComponent<SpringPanel>();
            SpringPanel.Begin(listPanel.GetComponent<SpringPanel>().gameObject, new Vector3(-628, 199, 0), 13);
        }
       
    }
}
