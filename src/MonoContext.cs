/*
 * Singleton hub with three jobs. It queues actions to run on Unity's main thread, optionally after
 * a delay, and runs actions on the thread pool. It also draws error text over the whole screen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MonoContext : MonoBehaviour 
{
	private static MonoContext s_Context;
    public static string szError;
    public string ErrorLog
    { get; set; }

	public static MonoContext sharedMonoContext {
		get {
			return s_Context;
		}
	}

	List<DelayAction> m_Actions;

	struct DelayAction
	{
		public Action _action;
		public DateTime _absTime;

		public DelayAction(Action a , float _fd  )
		{
			_action = a;
			// The delay is in milliseconds. With 500, the action runs on the first Update after
			// half a second has passed.
			_absTime = DateTime.Now.AddMilliseconds(_fd);
		}
	}

	void Awake()
	{
		// A second instance throws, so sharedMonoContext keeps pointing at the first instance to
		// wake.
		if(s_Context != null )
			throw new Exception("Multiple MonoContext Error!");
		
		m_Actions = new List<DelayAction>();
		
		s_Context = this;
	}

	public void RunOnMainThread(Action act , float delay = 0)
	{
		lock(m_Actions)
		{
			m_Actions.Add(new DelayAction(act , delay));
		}
	}

	public void RunAsync(Action act)
    {
        if (act != null)
        {
            System.Threading.ThreadPool.QueueUserWorkItem((a) => ((Action)a).Invoke(), act);
        }
	}

    void OnGUI()
    {
        if (!string.IsNullOrEmpty(ErrorLog))
            GUI.Label(new Rect(0, 0, Screen.width, Screen.height), ErrorLog);
        if (!string.IsNullOrEmpty(szError))
        {
            GUIStyle a = new GUIStyle();
            a.fontSize = 20;
            a.normal.textColor = new Color(1, 0, 0, 1);
            // szError is drawn in red at font size 20, on top of ErrorLog.
            GUI.Label(new Rect(0, 0, Screen.width, Screen.height), szError, a);
        }
    }	

	// Update is called once per frame
	void Update () 
	{
		if(m_Actions.Count == 0)return;

		lock(m_Actions){
			DateTime now = DateTime.Now;
			// Iterating over a snapshot lets a running action queue more actions. The lock is
			// re-entrant on the main thread, and any new entries wait until a later frame.
			foreach (DelayAction a in m_Actions.ToArray()) {
				if(a._absTime < now)
				{
					m_Actions.Remove(a);
					a._action();
				}
			}
		}
	}

}
