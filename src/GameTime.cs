/*
 * Formats an elapsed time in seconds as hours:minutes:seconds:milliseconds text on the UILabel
 * attached to this object, padding each part with leading zeros.
 */
using UnityEngine;

public class GameTime : MonoBehaviour {
	private UILabel label_Time;
	// Use this for initialization
	void Start () {
		label_Time = gameObject.GetComponent<UILabel> ();
	}
	public void GetTime(float ms){
		// The input is treated as seconds: 3725.5 becomes 3725500, which gives h=1, m=2, s=5,
		// ss=500 and the text 01:02:05:500.
		int scale = (int)(ms*1000f);
		int h = scale / 3600000;
		int m = (scale - h * 3600000) / 60000;
		int s = (scale - h * 3600000 - m * 60000) / 1000;
		int ss = (scale - h * 3600000- m * 60000 - s * 1000);
		label_Time.text = Int60String (h) + ":" + 
			Int60String (m) + ":" + 
				Int60String(s) + ":" + 
				Int1000String (ss);
	}
	string Int60String(int num){
		if (num < 10) {
			return "0"+num.ToString ();		
		}
		return num.ToString();
	}
	string Int1000String(int num){
		if (num < 10) {
			return "00"+num.ToString ();		
		} else if (num >= 10 && num < 100) {
			return "0"+num.ToString ();		
		}
		return num.ToString();
	}
}
