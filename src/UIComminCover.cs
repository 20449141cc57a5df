/*
 * Cover prefab component that exposes its background sprite and sends clicks on its own object to
 * a callback.
 */
using UnityEngine;

public class UIComminCover : MonoBehaviour {

    public UISprite SprBg;

    public void SetClick(UIEventListener.VoidDelegate callback)
    {
        BtnCallBack.SetCallBack(this.gameObject,callback);
    } 
	
}
