/*
 * Announces a newly unlocked mode. It plays a frame animation, then fades in and shows the mode
 * sprite chosen in Init. When the dialog ends it wires the button and an indicator arrow, and a
 * click destroys the parent and switches to that mode's scene.
 */
using UnityEngine;

public class NewPatternOpen : MonoBehaviour
{
    public FrameAnmation framAnimation;
    public TweenAlpha tweenAlpha;
    public UISprite sprPatter;
    public UIButton btnGoScene;
    public GameObject goArrows;
    private int patter;
		
    public void Start()
    {
        goArrows.SetActive(false);
        // Cleared so that DialogOver creates a fresh arrow through NewbieTool.
        goArrows = null;
        framAnimation.OpenAnmation(OpenTweenAlpha);
    }

    public void Init(int i)
    {
	// Unlisted types keep the prefab's sprite but are still stored for the scene jump.
	switch((UISkipScript.Type)i){
	case UISkipScript.Type.TeamBoss:
		sprPatter.spriteName = "ZX_BOSS";
		break;
	case UISkipScript.Type.WorldBoss:
		sprPatter.spriteName = "ZX_net";
		break;
	case UISkipScript.Type.YesterdayGloryHall:
		sprPatter.spriteName = "ZX_wj";
		break;
	case UISkipScript.Type.ArenaRank:
		sprPatter.spriteName = "ZX_JJC";
		break;
	case UISkipScript.Type.ArenaBattle:
		sprPatter.spriteName = "ZX_DXKB";
		break;
	}
	
	patter = i;
    }

    public void OpenTweenAlpha()
    {
        tweenAlpha.enabled = true;
    }

    public void CreateArrowCallback(GameObject go)
    {
        goArrows = go;
        goArrows.transform.parent = transform.FindChild("Button").transform;
        goArrows.transform.localScale = Vector3.one;
        goArrows.transform.localPosition = Vector3.one;
        NGUITools.SetLayer(goArrows, transform.FindChild("Button").gameObject.layer);
        go.SetActive(true);
    }

    public void LoadgoArrowsCallback(GameObject go) { }

    public void DialogOver()
    {
        EventDelegate.Add(btnGoScene.onClick,SkipScene);
        if(goArrows == null) NewbieTool.CreateIndicate(transform.FindChild("Button").gameObject, CreateArrowCallback,"UI/NewbieGuideFile/TipArrows");
    }

    public void SkipScene()
    {
        // The parent object is destroyed, not just this component's object.
        Destroy(transform.parent.gameObject);
        UISkipScript.ChangeScene((UISkipScript.Type)patter);
    }

}
