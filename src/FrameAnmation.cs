using UnityEngine;
using System.Collections;

/// <summary>
/// 使用图片作为UIProgressBar进度显示..
/// </summary>
public class FrameAnmation : MonoBehaviour {

    /// <summary>
    /// The array sprite.　渲染的Array
    /// </summary>
    public UISprite[] arraySprite;
    /// <summary>
    /// The anmation speed.　更新的速度
    /// </summary>
    public float anmationSpeed;

    /// <summary>
    /// The start value.  开始的值
    /// </summary>
    public float startValue;
    /// <summary>
    /// The end value.  结束的值
    /// </summary>
    public float endValue = 1f;
    /// <summary>
    /// The current value. 当前值
    /// </summary>
    private float currentValue;
    /// <summary>
    /// The last time. 最后一次更新的时间
    /// </summary>
    private float lastTime;
    /// <summary>
    /// The interval time. 每次更新的间隔
    /// </summary>
    public float intervalTime;
    /// <summary>
    /// The callback. 回调
    /// </summary>
    public EventDelegate.Callback callback;

    /// <summary>
    /// Openanmation.动画开始
    /// </summary>
    /// <param name="callback">Callback.</param>
    public void OpenAnmation(EventDelegate.Callback callback=null)
    {
        this.callback = callback;
        currentValue = startValue;
        StartCoroutine(UpdateAnmation());
    }
    /// <summary>
    /// Updates the anmation.
    /// </summary>
    /// <returns>The anmation.</returns>
    public IEnumerator UpdateAnmation()
    {
        // Each step adds anmationSpeed to the fill, at most once per intervalTime, and stops once
        // endValue is reached. A non-positive speed never ends; the last fill can go past
        // endValue.
        while (currentValue < endValue)
        {
            
			if (lastTime + intervalTime < Time.time)
			{
				currentValue += anmationSpeed;
				for (int i = 0; i < arraySprite.Length; i++)
				{
					arraySprite[i].fillAmount = currentValue;
				}
				
				lastTime=Time.time;
			}
            yield return 0;
        }
		Debug.LogError("Callback");
        Callback();
    }
	/// <summary>
	/// 播放结束后的动作
	/// </summary>
    public void Callback()
    {
		Debug.LogError("callback");
        if (callback!=null)
        {
            callback();
        }
    }
}
