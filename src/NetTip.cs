/*
 * Pop-up tip dialog with one, two or three UILabel buttons and a two-phase scale animation. Each
 * Show overload clears the static click delegates for the buttons it uses, activates RootSecend,
 * sets the labels and subscribes the caller's callbacks. ShowTip then grows mGameObject from
 * StartScan past MaxScan using repeated DoS2M calls, and DoM2F settles it back to FitScan. The
 * delegates are static, so every NetTip instance shares them. Start must run before any Show,
 * because the scale vectors stay zero until it builds them.
 */
using UnityEngine;

public class NetTip : MonoBehaviour
{
	public GameObject mGameObject;
	
	//弹出框
	public GameObject LeftButton;
	public GameObject MiddleButton;
	public GameObject RightButton;
	public GameObject RootSecend;

	
	public delegate void DelegateButtonClick ();

	/// <summary>
	/// Assigned and reset here; being static, they hold whatever the last Show subscribed.
	/// </summary>
	public static DelegateButtonClick DelegateButtonClickLeft;
	public static DelegateButtonClick DelegateButtonClickMiddle;
	public static DelegateButtonClick DelegateButtonClickRight;
	public static DelegateButtonClick DelegateHide;
	
	public GameObject TipText;
	
	//缩放速度
	//规则  小于(TimeS2M * 规定速度) (1 / TimeS2M)	起始时间到达最大值的速度
	float StartScanNum = 0.001f;
	float FitScanNum = 1f;
	//最大值
	float MaxScanNum = 1.02f;
	//起始时间到最大值的时间
	float TimeS2M = 0.1f;
	/// <summary>
	/// Time in seconds to shrink from MaxScan back to FitScan.
	/// </summary>
	float TimeM2F = 0.05f;
	//规定速度
	//由规定速度和时间求的路程
	float FixScanTime = 0.01f;

	Vector3 StartScan;
	Vector3 FitScan;
	Vector3 MaxScan;
	
	/// <summary>
	/// Scale change per second; each tick adds speed multiplied by FixScanTime.
	/// </summary>
	Vector3 SpeedS2M;
	Vector3 SpeedM2F;
	
	/// <summary>
	/// Shared by both phases and reset to 0 at the end of each one.
	/// </summary>
	float UseTime;
	
	// Use this for initialization
	void Start ()
	{
		StartScan = new Vector3 (StartScanNum, StartScanNum, StartScanNum);
		FitScan = new Vector3 (FitScanNum, FitScanNum, FitScanNum);
		MaxScan = new Vector3 (MaxScanNum, MaxScanNum, MaxScanNum);
		DelegateHide = HideTip;
		if (RootSecend.activeSelf) {
			RootSecend.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	//一个按钮的时候 加载通用组件打了点
	public void Show (string middle, string tipText, DelegateButtonClick ClickEven)
	{
		OneShow ();
		MiddleButton.GetComponentInChildren<UILabel> ().text = middle;
		TipText.GetComponentInChildren<UILabel> ().text = tipText;
		// OneShow has just nulled this delegate, so after += only this callback is subscribed.
		DelegateButtonClickMiddle += ClickEven;
	}
	//两个按钮的时候使用上面的按钮
	public void Show (string Left, string Right, string tipText, DelegateButtonClick ClickEvenLeft, DelegateButtonClick ClickEvenRight)
	{
		TowShow ();
		LeftButton.GetComponentInChildren<UILabel> ().text = Left;
		RightButton.GetComponentInChildren<UILabel> ().text = Right;
		
		// Unlike the one-button overload, this one needs the UILabel on TipText itself, not on a
		// child.
		TipText.GetComponent<UILabel> ().text = tipText;
		DelegateButtonClickLeft += ClickEvenLeft;
		DelegateButtonClickRight += ClickEvenRight;
	}
	//有三个按钮的时候使用基本按钮
	public void Show (string Left, string middle, string Right, string tipText, DelegateButtonClick ClickEvenLeft, DelegateButtonClick ClickEvenMiddle, DelegateButtonClick ClickEvenRight)
	{
		ThreeShow ();
		LeftButton.GetComponentInChildren<UILabel> ().text = Left;
		MiddleButton.GetComponentInChildren<UILabel> ().text = middle;
		RightButton.GetComponentInChildren<UILabel> ().text = Right;
		
		TipText.GetComponent<UILabel> ().text = tipText;
		DelegateButtonClickLeft += ClickEvenLeft;
		DelegateButtonClickMiddle += ClickEvenMiddle;
		DelegateButtonClickRight += ClickEvenRight;
	}
	//一个button的情况
	void OneShow ()
	{
		ShowTip ();
		DelegateButtonClickMiddle = null;
		LeftButton.SetActive (false);
		MiddleButton.SetActive (true);
		RightButton.SetActive (false);
	}

	void TowShow ()
	{
		DelegateButtonClickLeft = null;
		DelegateButtonClickRight = null;
		ShowTip ();
		LeftButton.SetActive (true);
		MiddleButton.SetActive (false);
		RightButton.SetActive (true);
	}

	void ThreeShow ()
	{
		DelegateButtonClickLeft = null;
		DelegateButtonClickMiddle = null;
		DelegateButtonClickRight = null;
		ShowTip ();
		LeftButton.SetActive (true);
		MiddleButton.SetActive (true);
		RightButton.SetActive (true);
	}

	void ShowTip ()
	{
		RootSecend.SetActive (true);
		TwwenScan ();
	}

	void HideTip ()
	{
		RootSecend.SetActive (false);
	}
	//做出提示
	void TwwenScan ()
	{
		mGameObject.transform.localScale = StartScan;
		// With the defaults, SpeedS2M is (1.02 - 0.001) / 0.1 = 10.19 per second, or about 0.1019
		// per 0.01 s tick. SpeedM2F is (1 - 1.02) / 0.05 = -0.4 per second, or -0.004 per tick.
		SpeedS2M = (MaxScan - StartScan) / TimeS2M;
		SpeedM2F = (FitScan - MaxScan) / TimeM2F;
		// InvokeRepeating finds the method by its name string, so renaming DoS2M or DoM2F breaks
		// the animation without a compile error.
		InvokeRepeating ("DoS2M", 0, FixScanTime);
	}
	//第一阶段大小动画必须在线程下销毁在update里销毁会出现误差问题
	void DoS2M ()
	{
		if (UseTime < TimeS2M) {
			mGameObject.transform.localScale += SpeedS2M * FixScanTime;
			UseTime += FixScanTime;
		} else {
			UseTime = 0;
			CancelInvoke ("DoS2M");
			// Float build-up can stop the steps a little short of or past the target, so the scale
			// is snapped to exactly MaxScan before the second phase starts.
			mGameObject.transform.localScale = MaxScan;
			InvokeRepeating ("DoM2F", 0, FixScanTime);
		}
	}
	//第二阶段大小回归动画
	void DoM2F ()
	{
		if (UseTime < TimeM2F) {
			mGameObject.transform.localScale += SpeedM2F * FixScanTime;
			UseTime += FixScanTime;
		} else {
			UseTime = 0;
			CancelInvoke ("DoM2F");
			// Snapped to FitScan for the same reason, which ends the animation at exactly scale 1.
			mGameObject.transform.localScale = FitScan;
		}
	}
}
