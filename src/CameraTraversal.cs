/*
 * Moves the camera through a sequence of CameraSpline paths and can also run configured position
 * and rotation moves. DoTraversal loads the splines, enables the component and positions the
 * enumerator on the first spline. Update then advances t by frame time over each spline's
 * duration, placing and aiming the camera, and either continues with the next spline or ends and
 * disables itself. NormalIndex4 sets up a config move, which callers then advance by calling
 * MoveConfigCamera each frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraTraversal : MonoBehaviour {
	List<CameraSpline> camSplines;
	List<CameraSpline>.Enumerator splineEnumerator;
	
	bool _ended;
	public bool ended {
		get {
			return _ended;
		}
		private set {
			_ended = value;
		}
	}
	
	float t;
	
	public void DoTraversal(GameObject[] objs) {
		// An object without a CameraSpline component yields a null entry.
		DoTraversal(System.Array.ConvertAll(objs, findSpline));
	}
	
	CameraSpline findSpline(GameObject obj) {
		CameraSpline c = obj.GetComponent<CameraSpline>();
		return c;
	}
	
	public void DoTraversal(CameraSpline[] splines) {
		t = 0;
		
		// Clearing first means a new traversal replaces the earlier list; the list itself is
		// created in Awake.
		camSplines.Clear();
		foreach (CameraSpline spline in splines) {
			camSplines.Add(spline);
		}
		
		traversalStart();
		
		// The enumerator is taken only after the list is filled, and MoveNext places it on the
		// first spline.
		splineEnumerator = camSplines.GetEnumerator();
		splineEnumerator.MoveNext();
	}
	
	void Awake () {
		camSplines = new List<CameraSpline>();
		enabled = false;
	}
	
	// Use this for initialization
	void Start () {
		
	}

	#region update
	// Update is called once per frame
	void Update () {
		if (ended) {
			return ;
		}
		
		if (t < 1) {
			// getting the CameraSpline
			CameraSpline thisSpline = splineEnumerator.Current;
			
			// Example: with time 5 and a 0.02 s frame, t grows by 0.004, so one spline takes about
			// 250 frames. Clamping makes the last step land exactly on 1, so the t == 1 test below
			// fires.
			t += Time.deltaTime / thisSpline.time;
			t = Mathf.Clamp01(t);
			
			// interpolate current position
			transform.position = splineEnumerator.Current.GetMovePoint(t);
	
			transform.LookAt(splineEnumerator.Current.GetLookPoint(t));
			
			if (t == 1) {
				if (splineEnumerator.MoveNext()) {
					t = 0;
				} else {
					traversalEnd();
				}
			}			
		}
	}
	#endregion
	
	void traversalStart() {
		ended = false;
		enabled = true;
	}
	
	void traversalEnd() {
		ended = true;
		enabled = false;
	}
	
	Transform posTran;
	Transform rotTran;

	/// <summary>
	/// Indices into StaticInfo.ModelCameraConfig, played in order; moveConfigID is the current
	/// position in this array.
	/// </summary>
	int[] moveConfigIndex = new int[] { 0, 1 };
	public void NormalIndex4( GameObject follow)
	{
		initMoveConfig(new int[1] { 4 },follow);
	}
	void initMoveConfig(int[] mcIndex, GameObject followObj = null)
	{
		followConfigParent = followObj;
		moveConfigIndex = mcIndex;
		moveConfigID = 0;
		InitMoveConfig();
	}


	int moveConfigID;
	private GameObject followConfigParent { get; set; }
	private Vector3 toPos { get; set; }
	private Vector3 toRot { get; set; }

	private float posMoveTime;
	private float rotMoveTime;

	void InitMoveConfig()
	{
		// The helper transforms are created once and reused; posTran holds the camera offset and
		// rotTran's position holds Euler angles.
		if (posTran == null)
		{
			GameObject p = new GameObject("posTran");
			p.transform.position = Vector3.zero;
			p.transform.eulerAngles = Vector3.zero;
			posTran = p.transform;
		}
		if (rotTran == null)
		{
			GameObject r = new GameObject("rotTran");
			r.transform.position = Vector3.zero;
			r.transform.eulerAngles = Vector3.zero;
			rotTran = r.transform;
		}
		ModelCameraConfig mcConfig = StaticInfo.ModelCameraConfig[moveConfigIndex[moveConfigID]];
		if (followConfigParent != null)
		{
			transform.parent = followConfigParent.transform;
		}
		float[] startPos = mcConfig.StartPos;
		float[] toPos = mcConfig.ToPos;
		posMoveTime = mcConfig.PosMoveTime;
		float[] startRot = mcConfig.StartRot;
		float[] toRot = mcConfig.ToRot;
		rotMoveTime = mcConfig.RotMoveTime;
		Vector3 sPos = new Vector3(startPos[0], startPos[1], startPos[2]);
		this.toPos = new Vector3(toPos[0], toPos[1], toPos[2]);
		posDir = (this.toPos - sPos).normalized;
		Vector3 sRot = new Vector3(startRot[0], startRot[1], startRot[2]);
		this.toRot = new Vector3(toRot[0], toRot[1], toRot[2]);
		rotDir = (this.toRot-sRot).normalized;
		posSpeed = Vector3.Distance(this.toPos, sPos);
		// The speed is a distance per call: distance 10 over 2 s gives 10 / 2 / 33, about 0.15 per
		// call.
		posSpeed = posSpeed / posMoveTime / 33;
		rotSpeed = Vector3.Distance(this.toRot, sRot);
		rotSpeed = rotSpeed / rotMoveTime / 33;
		posTran.position = sPos;
		rotTran.position = sRot;
		isFinishPos = false;
		isFinishRot = false;
	}
	
	private float posSpeed;
	private float rotSpeed;

	Vector3 posDir;
	Vector3 rotDir;

	bool isFinishPos;
	bool isFinishRot;

	public void MoveConfigCamera()
	{
		if (!isFinishPos)
		{
			posTran.Translate(posDir * posSpeed);
			// The move stops once it is within one step of the target, because fixed float steps
			// rarely land exactly on it.
			if (Vector3.Distance(posTran.position, toPos) <= posSpeed)
			{
				isFinishPos = true;
			}
		}
		if (!isFinishRot)
		{
			rotTran.Translate(rotDir * rotSpeed);
			if (Vector3.Distance(rotTran.position, toRot) <= rotSpeed)
			{
				isFinishRot = true;
			}
		}
		ConfigCamera();
	}
	
	
	void ConfigCamera()
	{
		if (posTran == null || rotTran == null)
		{
			return;
		}
		// The Euler angles read from rotTran set the rotation, which then turns the offset into
		// world space; the followed object's position is added when one is set.
		transform.localEulerAngles = rotTran.position;
		Quaternion qua = transform.transform.rotation;
		Vector3 pos = Vector3.zero;
		if (followConfigParent == null)
		{
			pos = qua * posTran.position;
		}
		else
		{
			pos = (qua * posTran.position) + followConfigParent.transform.position;
		}
		transform.position = pos;
		rotMoveTime -= Time.deltaTime;
		posMoveTime -= Time.deltaTime;
		// The code moves to the next config only once both timers have run out and both moves have
		// reached their targets; after the last config, the helpers are destroyed.
		if (rotMoveTime <= 0 && posMoveTime <= 0 && isFinishPos && isFinishRot)
		{
			moveConfigID++;
			if (moveConfigID <= moveConfigIndex.Length - 1)
			{
				InitMoveConfig();
			}
			else
			{
				Destroy(posTran.gameObject);
				Destroy(rotTran.gameObject);
			}
		}
	}
}
