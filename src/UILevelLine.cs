/*
 * Draws the connector sprite between level nodes. SetFlip shows it and flips it vertically on even
 * indices, so consecutive lines alternate.
 */
using UnityEngine;

public class UILevelLine : MonoBehaviour {
	
	[HideInInspector]
	public Transform MyTransform;
	
	private UISprite _sprLine;
	
	void Awake(){
		_sprLine = gameObject.GetComponent<UISprite>();
		MyTransform = gameObject.transform;
	}
	
	public void SetFlip(int index){
		gameObject.SetActive(true);
		_sprLine.flip = (index%2==0?UISprite.Flip.Vertically:UISprite.Flip.Nothing);
	}
}
