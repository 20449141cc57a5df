/*
 * Floating progress tip that slides up from below the screen and fades out; it is loaded under the
 * guide dialog anchor, with its text set by Create.
 */
using UnityEngine;

public class MainLineUpdateTip : MonoBehaviour
{
    public TweenPosition tween;
	public TweenAlpha tweenAlpha;
	public TweenAlpha lblTweenAlpha;
    public UILabel lblTip;

	void Start()
	{
        // Starts 26 units below the bottom edge and ends at 70% of the half-height; e.g. a height
        // of 720 gives -386 to -252.
        tween.from = new Vector3(0, -(Screen.height / 2 + 26));
        tween.to = new Vector3(0, -(Screen.height / 2 * 0.7f));
		tweenAlpha.gameObject.SetActive(true);
		lblTweenAlpha.gameObject.SetActive(true);
		tween.enabled = true;
	}

    public static void Create(string str)
    {
        NetWorkTool.LoadPrefab<MainLineUpdateTip>("MainLineUpdateTip",GameObject.Find("PlayerGuide/GuidePanel/DialogMessageanchor"), delegate(MainLineUpdateTip mt, object[] obj)
        {
            mt.lblTip.text = (string)obj[0];
        },str);
    }

	public void OpenTweenAlpha()
	{
        tweenAlpha.enabled = true;
	    lblTweenAlpha.enabled = true;
	}

	public void overDestroy()
	{
		Destroy(gameObject);
	}
}
