/*
 * Builds the dark overlay for the player guide and a cut-out rectangle over one target button,
 * with extra size and offset set in the inspector. The overlay is a 2000 by 2000 centred sprite.
 * It is created only when none is found at its path, either from Resources or through
 * UIPrefabManager with a chosen alpha.
 */
using UnityEngine;

public class PlayerGuideUIMask : MonoBehaviour {


    public GameObject Black;
    public GameObject GUidePannel;
    public GameObject GUideBGPannel;
    public GameObject UnMaskRect;
    public int UnMaskRect_width;
    public int UnMaskRect_height;
    public float UnMaskRect_offectx = 0;
    public float UnMaskRect_offecty = 0;
    string BG_Path = "UI/Guide/GuideBG";
    string BG_Rect = "UI/Guide/UnMask";
    public string ButtonBagroudPath = string.Empty;
    public string ButtonObjPath = string.Empty;
	
	// Update is called once per frame
	void Update () {
	
	}
    public void GuideRect()
    {
        // Any earlier cut-out is destroyed first, so repeated calls leave a single one. If the
        // target is then not found, none remains.
        if (UnMaskRect != null)
        {
            Destroy(UnMaskRect);
        }
        GameObject ButtonBackgroud = GameObject.Find(ButtonBagroudPath);
        if (ButtonBackgroud == null)
        {
            return;
        }
        // The UnMask prefab is loaded from Resources and parented to the target's background so
        // that it moves with it.
        UnMaskRect = Instantiate(Resources.Load(BG_Rect)) as GameObject;
        UnMaskRect.name = "UnMaskRect";
        UnMaskRect.transform.parent = ButtonBackgroud.transform;
        UnMaskRect.transform.position = ButtonBackgroud.transform.position;
        // Sized through localScale: a 120 by 60 sprite with UnMaskRect_width 20 and
        // UnMaskRect_height 10 gives scale (140, 70, 1).
        UnMaskRect.transform.localScale = new Vector3(ButtonBackgroud.GetComponent<UISprite>().width + UnMaskRect_width, 
                                                      ButtonBackgroud.GetComponent<UISprite>().height + UnMaskRect_height, 1f);
        // The offsets are added to the local position, and z is set to -1.
        UnMaskRect.transform.localPosition = new Vector3(UnMaskRect.transform.localPosition.x + UnMaskRect_offectx, 
            UnMaskRect.transform.localPosition.y + UnMaskRect_offecty,-1f);
    }

    public void CreateAllMask()
    {
        // The check looks for GuidePanel/BlackBackgroud; when no object exists at that path, a new
        // overlay is created under GUidePannel.
        if (GameObject.Find("GuidePanel/BlackBackgroud") == null)
        {
            Black = Instantiate(Resources.Load(BG_Path)) as GameObject;
            Black.name = "BlackBackgroud";
            Black.transform.parent =GUidePannel.transform;
            Black.GetComponent<UISprite>().pivot = UIWidget.Pivot.Center;
            Black.transform.localPosition = Vector3.zero;
            Black.transform.localScale = Vector3.one;
            Black.GetComponent<UISprite>().width = 2000;
            Black.GetComponent<UISprite>().height = 2000;
        }
        
    }

    public void CreateButtonMask(float alpha)
    {
        // Same existence check under Panel; an overlay that already exists only has its alpha
        // updated.
        if (GameObject.Find("Panel/BlackBackgroud") == null)
        {
            string[] loadPrefabList = new string[] { "GuideBG" };

            // The overlay is created in the load callback, under GUideBGPannel, with the requested
            // alpha.
            UIPrefabManager.share.LoadPrefabsAtOnce(loadPrefabList, (senderx3, ex3) => { 
                Black = UIPrefabManager.share.Create("GuideBG");
                Black.name = "BlackBackgroud";
                Black.transform.parent = GUideBGPannel.transform;
                Black.GetComponent<UISprite>().pivot = UIWidget.Pivot.Center;
                Black.transform.localPosition = Vector3.zero;
                Black.transform.localScale = Vector3.one;
                Black.GetComponent<UISprite>().width = 2000;
                Black.GetComponent<UISprite>().height = 2000;
                Black.GetComponent<UISprite>().alpha = alpha;
            });
        
            
        }
        else
        {
            GameObject.Find("Panel/BlackBackgroud").GetComponent<UISprite>().alpha = alpha;
        }
    }
	
}
