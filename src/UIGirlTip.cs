/*
 * Tip bubble that fades in with TweAlpha. The two-argument SetInfo also copies the icon's alpha
 * onto the label and the text background once per tween duration until the tween stops.
 */
using UnityEngine;

public class UIGirlTip : MonoBehaviour 
{
	public UISprite SprIcon;
	
	public UISprite SprTextBg;
	
	public UILabel LabText;
	
	public TweenAlpha TweAlpha;
	
	private void OnDisable()
	{
		CancelInvoke("SetAlpha");
	}
	
	public void SetInfo(string iconName, string text)
	{
		SprIcon.spriteName = iconName;
		LabText.text = text;
		TweAlpha.PlayForward();
		InvokeRepeating("SetAlpha",0f,TweAlpha.duration);
	}

	public void SetInfo()
	{
		LabText.text = "今天的任务已经\n全部完成了喲！";
		TweAlpha.PlayForward();
	}

	private void SetAlpha()
	{
		if(TweAlpha.enabled == false)
		{
			CancelInvoke("SetAlpha");
		}
		
		LabText.alpha = SprIcon.alpha;
		SprTextBg.alpha = SprIcon.alpha;
	}
}
