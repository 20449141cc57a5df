/*
 * Thin front for an Animation_Windown created on first use: opening sets the camera depth to 3 and
 * closing sets it to 1 before the window animates. Clean drops the instance so the next call
 * builds a fresh one.
 */
using UnityEngine;

public class WindownControl : MonoBehaviour {
		
		Animation_Windown animationWindown;
		void init(){
				if(animationWindown == null){
						animationWindown = new Animation_Windown ();//初始化动画
				}
		}
		public void Clean(){
				animationWindown = null;
		}
		public void openSubWindown(string Windowntag,GameObject CameraObj){
				init ();
				CameraObj.GetComponent<Camera>().depth = 3;
				animationWindown.openWindown (Windowntag, CameraObj);
		}
		
		public void closeWindown(string Windowntag,GameObject CameraObj){
				init ();
				CameraObj.GetComponent<Camera>().depth = 1;
				animationWindown.closeWindown (Windowntag, CameraObj);
		}
}
