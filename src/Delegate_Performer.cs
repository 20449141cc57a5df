/*
 * Handlers for the window sender's event: the open and close handlers find an object with the
 * payload's tag and publish it through StaticInfo.windown, and they log and keep the previous
 * value when none is found; windownMove does nothing.
 */
using UnityEngine;

public class Delegate_performer : MonoBehaviour {
		public static void windownClose(object sender,Delegate_WindownTag tag){
				GameObject targetObj = GameObject.FindWithTag(tag.WindownTagName);
				if (targetObj == null) {
						//参数对象为空
						Debug.Log("请检查你输入的tag是否正确！");
				}else{
						StaticInfo.windown = targetObj;//将对象赋值到静态对象中
				}
		}

		public static void windownOpen(object sender,Delegate_WindownTag tag){
				GameObject targetObj = GameObject.FindWithTag(tag.WindownTagName);
				if (targetObj == null) {
						//参数对象为空
						Debug.Log("请检查你输入的tag是否正确！");
				}else{
						StaticInfo.windown = targetObj;//将对象赋值到静态对象中
				}
		}

		public static void windownMove(object sender,Delegate_WindownTag tag){

		}
}
