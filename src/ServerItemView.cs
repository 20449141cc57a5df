using UnityEngine;

/// <summary>
/// One server row; its mediator is keyed by that server's SID.
/// </summary>
public class ServerItemView : ViewBase
{
	private int m_SID;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
