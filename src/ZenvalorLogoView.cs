using UnityEngine;

public class ZenvalorLogoView : ViewBase
{
	public UILabel m_Lab;
	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{

	}

	/// <summary>
	/// Private, so only this class changes the label text.
	/// </summary>
	void setText( string value)
	{
		m_Lab.text = value;
	}
}
