/*
 * Turns on layer 0 in effect_Camera's culling mask and leaves the other layers as they were.
 */
using UnityEngine;

public class Effect_LoginControl : MonoBehaviour{
	public Camera effect_Camera;
	public void openeffectMask(){

		effect_Camera.cullingMask = effect_Camera.cullingMask | (1);
	}
}
