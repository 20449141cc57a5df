/*
 * Plays a '&'-separated text one piece at a time on a UILabel, fading each piece in to full alpha
 * and then out again before showing the next. Init splits the text and calls Next. Next sets the
 * label and starts the fade-in, which chains to the fade-out, which chains back to Next. After the
 * last piece, Callback restores the camera and runs the caller's callback. Tapping the object
 * shortens the phase that is playing.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(TweenAlpha))]
[RequireComponent(typeof(UILabel))]
public class ListTextAlpha : MonoBehaviour
{
	public UILabel lblText;
	string[] array;
	int index;
	TweenAlpha tweenAlpha;
	float from;
	float to;
	EventDelegate.Callback callback;
	Camera camera;
	/// <summary>
	/// Peak alpha reached between the fade-in and the fade-out.
	/// </summary>
	float center = 1.0f;

	float speed = 3.0f;
	
	void Awake()
	{
		if (camera == null)
		{
			camera = GameObject.Find("PlayerGuideCamera").GetComponent<Camera>();
		}
		// Clears to transparent black while the text plays; Callback switches the camera back to
		// Depth clearing.
		camera.clearFlags = CameraClearFlags.SolidColor;
		camera.backgroundColor = new Color(0f, 0f, 0f, 0f);

        lblText = GetComponent<UILabel>();
        tweenAlpha = GetComponent<TweenAlpha>();
        
    }


	public void Callback()
	{
		camera.clearFlags = CameraClearFlags.Depth;
		if (callback != null)
		{
			callback();
		}
	}

	public void Init(string str, float speed, EventDelegate.Callback callback = null)
	{
		index = 0;
		// For example, "Hi&Go" gives two pieces, and an empty string gives one empty piece.
		array = str.Split('&');
		this.speed = speed;
		this.callback = callback;

		BtnCallBack.SetCallBack(this.gameObject, SetDuration);
        Next();
	}

	public void Next()
	{
		if (index >= array.Length)
	    {
			Callback();
	        return;
        }

	    lblText.text = array[index];
		SetFrontAlpha1();     
        index++;
	}

	public void SetFrontAlpha1()
	{
		// Defers the tween setup by one frame, so it runs outside the tween's own finish handler
		// that calls Next.
		StartCoroutine(test(SetFrontAlpha));
	}

	  
    public void SetFrontAlpha()
    {
        tweenAlpha.ResetToBeginning();
        tweenAlpha.from = from;
        tweenAlpha.to = center;
		tweenAlpha.delay = 0.0f;
        tweenAlpha.duration = speed;
        tweenAlpha.onFinished.Clear();
        tweenAlpha.AddOnFinished(SetAfterAlpha);
        tweenAlpha.PlayForward();
    }

	public IEnumerator test(EventDelegate.Callback callback)
	{
		yield return 0;
		if (callback != null)
		{
			callback();
		}
	}

    public void SetAfterAlpha()
    {
		StartCoroutine(test(SetAfterAlpha1));     
    }

	/// <summary>
	/// With speed 3 the current phase becomes 0.6 s; the next phase goes back to the full speed.
	/// </summary>
	public void SetDuration(GameObject go)
	{
		tweenAlpha.duration = speed * 0.2f;
	}

	public void SetAfterAlpha1()
    {
        tweenAlpha.ResetToBeginning();
        tweenAlpha.from = center;
        tweenAlpha.to = to;
		tweenAlpha.delay = 0.0f;
        tweenAlpha.duration = speed;
        tweenAlpha.onFinished.Clear();
        tweenAlpha.AddOnFinished(Next);
        tweenAlpha.PlayForward();
    }
}
