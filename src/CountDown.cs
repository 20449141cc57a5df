/*
 * Shows a once-per-second countdown on a UI label. SetTotleTime arms it. Update adds up frame
 * time, and each time a full second has passed it shows the current count and steps the count
 * down. Each new number replays a scale tween from fillScale to defaultScale. Once the count goes
 * negative, the object deactivates itself.
 */
using UnityEngine;
using System.Linq;

public class CountDown : MonoBehaviour {

	public Transform parent;

	public UILabel timeLable;

	public UISprite bg;

	public Vector3 defaultScale = Vector3.zero;

	public Vector3 position;

	public Vector3 fillScale = Vector3.zero * 1.5f;


	/// <summary>
	/// Remaining count in seconds. A negative value means finished and makes Update deactivate the
	/// object.
	/// </summary>
	public float totleTime;

	public float timeDuration = 0.2f;
	
	public bool auto;

	public float curTime;

	public bool isShowBg;

	public TweenScale tweenScale;

	/// <summary>
	/// Seconds added up since the last tick. It resets to zero on each tick, so any time past the
	/// full second is dropped rather than carried over.
	/// </summary>
	float curTotleTime;
 
	void Start () {

		if(!isShowBg && bg != null)
			bg.gameObject.SetActive(false);

		transform.localPosition = position;

		transform.localScale = fillScale;

		if(tweenScale != null)
		{
			tweenScale.duration = timeDuration;
			tweenScale.from = fillScale;
			tweenScale.to = defaultScale;
		}

		// Start only switches auto mode off for a non-positive count; a later SetTotleTime
		// switches it on again.
		if(auto && totleTime <= 0)
			auto = false;

	}


	void Update () {
		#region 测试功能
		Debug.Log("total time "+totleTime);
		#endregion

		if(auto)
		{
			if(totleTime < 0)
				auto = false;

			curTotleTime += Time.deltaTime;
			
			if(curTotleTime >= 1)
			{
				curTotleTime = 0;

				// Post-decrement, so the label shows the value before the step. With totleTime 3
				// the ticks show 3, 2, 1 and 0, leaving totleTime at -1, and the check below then
				// deactivates the object in the same frame.
				float time = totleTime --;

				SetCurrentTime(time >= 0 ? time : 0);
			}
		}

		if(totleTime < 0)
		{
			gameObject.SetActive(false);
		}

	}

	public void CloseCountDown()
	{
		// A count of -1 makes Update deactivate the object again if it is later re-enabled.
		totleTime = -1;
		gameObject.SetActive(false);
	}

	public void SetParent(Transform parent)
	{
		if(parent != null)
		{
			this.parent = parent;
			transform.parent = this.parent;
		}
	}

	public void SetCurrentTime(float time)
	{
		curTime = time;

		if(timeLable != null)
			timeLable.text = curTime.ToString();

		SetTimeAnimation();
	}

	void SetTimeAnimation()
	{
		if(tweenScale != null)
		{
			// The label is put back at the tween's start scale before the tween restarts, so each
			// number starts from fillScale.
			timeLable.transform.localScale = fillScale;
			tweenScale.ResetToBeginning();
			tweenScale.PlayForward();
		}
	}

	public void SetAnimationDurationTime(float duration)
	{
		// Only Start reads this value into the tween, so a call after Start does not change the
		// running duration.
		timeDuration = duration;
	}

	public void SetTotleTime(float time)
	{
		auto = true;
		totleTime = time;
	}
	
	public void SetFillRatio(float ratio)
	{
		// Non-positive ratios are ignored. With defaultScale (1,1,1) and ratio 1.5, fillScale
		// becomes (1.5,1.5,1.5); the tween's start value only changes if this is called before
		// Start.
		if(ratio > 0)
			fillScale = defaultScale * ratio;
	}

	public void SetBgAndName(string bgName)
	{
		if(string.IsNullOrEmpty(bgName))
			return;

		isShowBg = true;

		if(bg != null)
		{
			bg.gameObject.SetActive(true);
			bg.spriteName = bgName;
		}
	}

	public void SetBgAndName()
	{
		isShowBg = true;

		if(bg != null)
		{
			bg.gameObject.SetActive(true);
		}
	}

}
