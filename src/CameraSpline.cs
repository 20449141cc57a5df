/*
 * Finds the child BezierSpline components named "Move" and "Look" on Awake and samples them at a
 * parameter t, giving a camera position path and a separate look-at target path.
 */
using UnityEngine;

public class CameraSpline : MonoBehaviour {
	public float time = 5f;
	
	private BezierSpline move, look;

	void Awake() {
		BezierSpline[] splineArray = gameObject.GetComponentsInChildren<BezierSpline>();
		foreach (BezierSpline oneSpline in splineArray) {
			switch(oneSpline.name) {
			case "Move":
				move = oneSpline;
				break;
			case "Look":
				look = oneSpline;
				break;
			}
		}
		// Both paths are required, so Awake throws when either is absent.
		if(move == null || look == null) {
			throw new System.ArgumentException("CameraSpline doesn't have move or look spline child.");
		}
	}

	public Vector3 GetMovePoint(float t) {
		return move.GetPoint(t);
	}
	
	public Vector3 GetLookPoint(float t) {
		return look.GetPoint(t);
	}
}
