/*
 * Drives a UICommonBg by sizing its background sprite, placing it and its back button, and setting
 * depth, layer and the back callback. The SetCommonBgInfo overloads bundle these calls, and most
 * place the background at a fixed local position unless one is given.
 */
using UnityEngine;

public class CommonBgController
{
	private UICommonBg _commonBg;
	
	public CommonBgController(UICommonBg commonBg)
	{
		_commonBg = commonBg;
	}
	
	#region API
	public void SetBackCallBack(UIEventListener.VoidDelegate callback){
		_commonBg.SetCallBack(callback);
	}
	
	public void SetPosition(Vector3 position){
		_commonBg.gameObject.transform.localPosition = position;
	}
	
	public void SetScale(int width, int height)
	{
		_commonBg.SprBg.width = width;
		_commonBg.SprBg.height = height;
		// Puts the back button at the background's top-right corner: half the width minus half the
		// button width minus 20, and half the height minus half the button height, offset by the
		// sprite's own position. Example: an 800x600 background with a 100x80 button gives (330,
		// 260).
		_commonBg.BackBtn.transform.localPosition = 
			new Vector3((width >> 1) - (_commonBg.SprBtnBg.width >> 1) - 20, 
			            (height >> 1) - (_commonBg.SprBtnBg.height >> 1), 0) + _commonBg.SprBg.transform.localPosition;
	}
	
	public void SetCloseBtnPosition(Vector3 position){
		_commonBg.BackBtn.transform.localPosition = position;
	}
	
	
	public void SetLayer(string layerName){
		UITool.setGameObjectChildLayer(_commonBg.gameObject, layerName);
	}
	
	public void SetDepth(int depth){
		_commonBg.SetDepth(depth);
	}
	
	public UICommonBg GetUICommonBg(){
		return _commonBg;
	}
	
	public void SetCloseBtnActive(bool isActive){
		_commonBg.BackBtn.SetActive(isActive);
	}
	#endregion
	
	#region 一次性设置
	public void SetCommonBgInfo(int w, int h, int depth, UIEventListener.VoidDelegate callback)
	{
		SetPosition(new Vector3(-49f, 48f, 0f));
		SetScale(w, h);
		SetDepth(depth);
		SetBackCallBack(callback);
	}
	
	/// <summary>
	/// The layer is set before the other steps, and it reaches only the children present at this
	/// moment.
	/// </summary>
	public void SetCommonBgInfo(int w, int h, int depth, string layer, UIEventListener.VoidDelegate callback)
	{
		SetLayer(layer);
		SetCommonBgInfo(w, h, depth, callback);
	}
	
	public void SetCommonBgInfo(int w, int h, string layer, UIEventListener.VoidDelegate callback)
	{
		SetLayer(layer);
		SetCommonBgInfo(w, h, callback);
	}
	
	/// <summary>
	/// This overload leaves the depth unchanged.
	/// </summary>
	public void SetCommonBgInfo(int w, int h, UIEventListener.VoidDelegate callback)
	{
		SetPosition(new Vector3(-49f, 48f, 0f));
		SetScale(w, h);
		SetBackCallBack(callback);
	}
	
	public void SetCommonBgInfo(int w, int h, Vector3 position, UIEventListener.VoidDelegate callback)
	{
		SetPosition(position);
		SetScale(w, h);
		SetBackCallBack(callback);
	}
	
	public void SetCommonBgInfo(int w, int h, Vector3 position, string layer, UIEventListener.VoidDelegate callback)
	{
		SetScale(w, h);
		SetPosition(position);
		SetLayer(layer);
		SetBackCallBack(callback);
	}
	#endregion
}
