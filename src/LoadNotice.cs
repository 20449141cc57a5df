using UnityEngine;

public class LoadNotice : MonoBehaviour
{
	/// <summary>
	/// Assigned in the Inspector; this component uses it nowhere itself.
	/// </summary>
	public GameObject notice;
	// Use this for initialization
	void Awake ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
			
	}
}
