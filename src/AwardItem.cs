/*
 * Shows one reward entry. SetInfo first picks the sprite atlas from a numeric type, then sets the
 * sprite name and the label text.
 */
using UnityEngine;

public class AwardItem : MonoBehaviour {

	private enum AtlasState
	{
		Common=0,
		Card=1,
		Clip=2,
		Exchange=3,
	}
	public UISprite Sp;
	public UILabel num;
	public UIAtlas giftAtlas;
	public UIAtlas cardAtlas;
	public UIAtlas carAtlas;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void SetInfo(int type, string id, string text)
	{
		SetAtlas (type);
		Sp.spriteName = id;
		num.text = text;
	}
	
	private void SetAtlas(int type)
	{
		// Types 0, 2 and 3 use the gift atlas and type 1 the card atlas. Any other value leaves
		// the sprite's current atlas in place.
		switch ((AtlasState)type) {
		case AtlasState.Common:
		case AtlasState.Clip:
		case AtlasState.Exchange:
			Sp.atlas = giftAtlas;
			break;
		case AtlasState.Card:
			Sp.atlas = cardAtlas;
			break;
		}
	}
}
