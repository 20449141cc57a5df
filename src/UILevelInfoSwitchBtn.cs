/*
 * Provides one difficulty tab in the level popup. Init sets Index, its lock state and its sprite,
 * and UILevelInfo later moves the selection with SetGray and SetWhite.
 */
using UnityEngine;

[RequireComponent(typeof(UIEventListener))]
public class UILevelInfoSwitchBtn : MonoBehaviour
{
	public UISprite SprBg;
	public UISprite SprLock;
	public BoxCollider M_BoxCollider;
	public int Index{get;set;}
    private bool _isPass;
	
	private string[] _bgStrs = {"1", "2", "3","jingying"};

	public void Init(int parentDepth, int levelType, int difficulty){
        Index = levelType;

		// With difficulty 1, tab 0 is gray and clickable, tab 1 is white, and tabs 2–3 show the
		// lock with their collider off.
		if (levelType <= difficulty)
        {
			if(levelType==difficulty)
			{
            	SetBtnState(true, Color.white);
			}
            else
            {
                SetBtnState(true, Color.gray);
            }
		}
		else{
            SetBtnState(false, Color.gray);
		}
		// levelType indexes _bgStrs, so it must be in the range 0–3.
		SprBg.spriteName = string.Format("levelselect_{0}star", _bgStrs[levelType]);
	}

	public void SetCallback(UIEventListener.VoidDelegate callback){
		BtnCallBack.SetCallBack(gameObject, callback);
	}

	public void SetEliteBtn(){
		SprBg.MakePixelPerfect();
		SprLock.transform.localPosition= new Vector3(-20, 0, 0);
		gameObject.transform.localPosition = new Vector3(292, 2, 0);
	}

	public void SetGray(){
		SetBtnState(true, Color.gray);
	}

	public void SetWhite(){
		SetBtnState(true, Color.white);
	}

	void SetBtnState(bool isCollider, Color color, int depth){
		SetBtnState(isCollider, color);
		SprBg.depth = depth;
	}

	void SetBtnState(bool isCollider, Color color){
		M_BoxCollider.enabled = isCollider;
		// The lock icon is shown exactly when clicks are disabled.
		SprLock.gameObject.SetActive(!isCollider);
		SprBg.color = color;
	}
}
