/*
 * Holds an HResult together with a uid string and an sn string.
 */
using UnityEngine;

public class NET_ORDERCHECK 
{
	public NET_ORDERCHECK()
	{

	}
	public HResult result { get; set; }

	public string uid { get; set; }

	public string sn { get; set; }

}
