/*
 * Opens and closes a tagged UI window with scale tweens and changes which layers a camera renders
 * and takes events from. Each call raises a sender event whose handler finds the window by tag and
 * stores it in StaticInfo.windown, so the event must be raised before Windown is read from there.
 * Opening chains two tweens through the tween's onFinished list. Closing chains a shrink with
 * Windown_ActiveOff, which restores layer 0 events, destroys the window's parent and hides the
 * window.
 */
using UnityEngine;
using System.Collections.Generic;

public class Animation_Windown {
		public GameObject Windown;
		/// <summary>
		/// Created on first use by Init; each public method subscribes one handler, raises the
		/// event and unsubscribes it, so handlers do not pile up.
		/// </summary>
		Delegate_windownSender dws;
		/// <summary>
		/// Only closeWindown assigns this, and Windown_ActiveOff changes the camera only when it is
		/// set.
		/// </summary>
		GameObject camera;
		public Animation_Windown ()
		{}
		public void Init(){//检测参数
				if(dws== null){
					dws = new Delegate_windownSender ();//初始化代理脚本
				}
		}
		public void openWindown(string tagName,GameObject camera){
				Init ();
				if(camera == null){
					Debug.Log ("传入对象不正确");
				}
				dws.WindownAnimation_Event += Delegate_performer.windownOpen;
				dws.Windowndelegate(tagName);//将要执行打开代理事件的对象tagName传入
				Windown = StaticInfo.windown;//静态类得到窗口对象
				// The & 31 keeps the shift inside an int; for example, layer 8 gives 1 << 8 = 256.
				camera.camera.cullingMask |= 1 <<( Windown.layer & 31); //添加camera的渲染层
				UICamera uiCam = camera.GetComponent<UICamera>();
				uiCam.eventReceiverMask = (int)uiCam.eventReceiverMask | (1 << (Windown.layer&31));//添加事件接收层
				camera.GetComponent<UICamera>().eventReceiverMask = ~1;//删除Default层的事件接收
				Windown_TweenScaleOpen();
				dws.WindownAnimation_Event -= Delegate_performer.windownOpen;//移除代理
		}
		public void closeWindown (string tagName,GameObject camera) {
				Init ();
				if(camera == null){
						Debug.Log ("传入对象不正确");
				}
				this.camera = camera;
				dws.WindownAnimation_Event += Delegate_performer.windownClose;
				dws.Windowndelegate(tagName);
				dws.WindownAnimation_Event -= Delegate_performer.windownClose;//移除代理
				Windown = StaticInfo.windown;//静态类得到窗口对象
				Windown_TweenScaleClose();
		}
		void Windown_TweenScaleOpen(){
				EventDelegate.Remove (Windown.GetComponent<TweenScale> ().onFinished, Windown_ActiveOff);//防止重复添加：先移除代理
				EventDelegate.Add (Windown.GetComponent<TweenScale> ().onFinished, Windown_TweenScaleOpen_return);//动画结束后执行打开方法
				Windown.GetComponent<TweenScale> ().from = new Vector3 (0f, 0f, 0f);
				// Grows to 1.25 in 0.2 s, then Windown_TweenScaleOpen_return settles it back to 1,
				// giving a bounce of about 0.4 s in all.
				Windown.GetComponent<TweenScale> ().to = new Vector3 (1.25f, 1.25f, 1.25f);
				Windown.GetComponent<TweenScale> ().duration = 0.2f;
				Windown.GetComponent<TweenScale> ().PlayForward ();
		}
		void Windown_TweenScaleOpen_return(){
				Windown.GetComponent<TweenScale> ().from = Windown.GetComponent<TweenScale> ().to;
				Windown.GetComponent<TweenScale> ().to =new Vector3(1f,1f,1f);
				Windown.GetComponent<TweenScale> ().duration = 0.2f;
				Windown.GetComponent<TweenScale>().ResetToBeginning();
				// It removes itself so the settle tween's own finish does not start it again.
				EventDelegate.Remove (Windown.GetComponent<TweenScale> ().onFinished, Windown_TweenScaleOpen_return);
				Windown.GetComponent<TweenScale> ().PlayForward ();
		}
		void Windown_TweenScaleClose(){
				EventDelegate.Add (Windown.GetComponent<TweenScale> ().onFinished, Windown_ActiveOff);//动画结束执行关闭方法
				Windown.GetComponent<TweenScale> ().from = Windown.GetComponent<TweenScale> ().to;
				Windown.GetComponent<TweenScale> ().to = new Vector3(0f,0f,0f);
				Windown.GetComponent<TweenScale> ().duration = 0.2f;
				Windown.GetComponent<TweenScale>().ResetToBeginning();
				Windown.GetComponent<TweenScale> ().PlayForward ();
		}
		void Windown_ActiveOff(){
				if (camera != null) {
						UICamera uiCam = camera.GetComponent<UICamera> ();
						uiCam.eventReceiverMask = (int)uiCam.eventReceiverMask | (1 << 0);//添加事件接收层
						camera.GetComponent<UICamera> ().eventReceiverMask = ~(1 << (Windown.layer));//删除窗口事件接收层
						// Destroy is deferred to the end of the frame, so the SetActive below
						// still runs on a live object.
						GameObject.Destroy (Windown.transform.parent.gameObject);
				}
				if(Windown == null){
						Debug.Log ("Windown is null");
				}
				else{
					Windown.SetActive(false);
				}
		}
}
