/*
 * Record of one flow's name, version and status, mapped to JSON logs.
 */
using UnityEngine;

public class FlowLogBean {

	public float Version;

	public FlowLogBean()
	{
	}

	public string Name {
		get;
		set;
	}

	public EFlowStatus State {
		get;
		set;
	}
	
	public enum EFlowStatus
	{
		NaCl = 0 , Begin = 1 ,End = 2
		}
}
