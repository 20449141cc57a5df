/*
 * Shows a diamond cost and an mm:ss countdown on two child labels. It recomputes the remaining
 * seconds from a stored expiry time about once per second until they reach zero.
 */
using UnityEngine;
using System.Collections;

public class CarGarageCD : MonoBehaviour {
	private int m_Seconds;
	private int m_Cost;
	private System.DateTime m_ExpireTime;
	
	private UILabel Label_Time;
	private UILabel Label_Diamond;
	
	void Start () {
		
	}
	
	public int Seconds {
		get {
			return m_Seconds;
		}
	}
	
	public int Cost {
		get {
			return m_Cost;
		}
	}
	
	public void StartCountDown(int Seconds,int Cost)
	{
		m_Seconds = Seconds;
		m_Cost = Cost;
		// The expiry is kept as wall-clock time, so each tick derives the remaining seconds from
		// it rather than decrementing a counter.
		m_ExpireTime = System.DateTime.Now.AddSeconds(Seconds);
		
		// The labels are only looked up here, so StartCountDown must run before the coroutine uses
		// them.
		Label_Time = gameObject.transform.FindChild("Label-Time").gameObject.GetComponent<UILabel>();
		Label_Diamond = gameObject.transform.FindChild("Label-Diamond").gameObject.GetComponent<UILabel>();
		
		Label_Diamond.text = Cost.ToString ();
		
		StartCoroutine("CountDown");
	}
	
	public void StopAll()
	{
		this.StopCoroutine ("CountDown");
	}
	
	public void ClearCountDown()
	{
		// Zeroing m_Seconds makes the running coroutine exit at its next loop check.
		m_Seconds = 0;
		m_Cost = 0;
	}
	
	System.Collections.IEnumerator CountDown()
	{
		while (m_Seconds > 0) {
			m_Seconds = (int)(m_ExpireTime - System.DateTime.Now).TotalSeconds;
			// For example, 125 remaining seconds shows as 02:05, since 125 / 60 = 2 and 125 % 60 =
			// 5.
			Label_Time.text = string.Format ("{0:00}:{1:00}", m_Seconds / 60, m_Seconds % 60);
			yield return new WaitForSeconds(1f);
		}
	}
	
	void Update () {
		
	}
}
