/*
 * Drives a scripted camera move through a sequence of configurations loaded from a JSON resource.
 * Two helper objects cloned from tranObj carry the animated state: posTran's position is the
 * camera offset, and rotTran's position is used as Euler angles. Start loads the configs and
 * prepares the first step. Pressing J starts the motion. Each fixed tick then moves both helpers
 * toward their targets and copies them onto the camera, advancing to the next config when both
 * arrive.
 */
using UnityEngine;
using LitJson;

public class CameraF_Test : MonoBehaviour 
{
    public ModelCameraConfig[] ModelCameraConfigs;
	public ModelCameraConfig modelCameraConfig;
	public GameObject followConfigParent;//设置基于一个跟随物体的相对位置

    public GameObject tranObj;
    private Transform posTran;
    private Transform rotTran;

    private float posSpeed;
    private float rotSpeed;

    private bool isFinishPos;
    private bool isFinishRot;

    Vector3 pos { get; set; }
    Vector3 rot { get; set; }
    Vector3 toPos { get; set; }
    Vector3 toRot { get; set; }
    int moveConfigID;
    private bool isOpenMoverCamera;

    Vector3 posDir = Vector3.zero;
    Vector3 rotDir = Vector3.zero;

    /// <summary>
    /// Maps each step of the sequence (moveConfigID) to an entry of ModelCameraConfigs, so the
    /// sequence here runs config 0 then config 1.
    /// </summary>
    int[] moveConfigIndex = new int[] { 0, 1 };
    public void InitMoveConfig()
    {
        GameObject go = null;
        if (posTran==null)
        {
            go = Instantiate(tranObj) as GameObject;
            go.transform.position = Vector3.zero;
            go.transform.eulerAngles = Vector3.zero;
            posTran = go.transform;
        }
        if (rotTran==null)
        {
            go = Instantiate(tranObj) as GameObject;
            go.transform.position = Vector3.zero;
            go.transform.eulerAngles = Vector3.zero;
            rotTran = go.transform;
        }
        // Needs ModelCameraConfigs to be filled first, which Start does by calling LoadConfig
        // before this method.
        modelCameraConfig = ModelCameraConfigs[moveConfigIndex[moveConfigID]];
        posSpeed = Vector3.Distance(pos, toPos);
        // Speed is the distance covered per fixed tick. For example, a distance of 10 with
        // PosMoveTime 2 gives 10 / 2 / 33 ≈ 0.15 per tick.
        posSpeed = posSpeed / modelCameraConfig.PosMoveTime/ 33f;

        rotSpeed = Vector3.Distance(rot, toRot);
        rotSpeed = rotSpeed / modelCameraConfig.RotMoveTime / 33f;
        posDir = (toPos - pos).normalized;
        rotDir = (toRot - rot).normalized;
        posTran.position = pos;
        // rotTran's position holds Euler angles rather than a place in space, so the rotation is
        // animated as a straight-line move.
        rotTran.position = rot; 
        isFinishPos = false;
        isFinishRot = false;
    }

    public void MoveConfigCamera()
    {
        if (!isOpenMoverCamera)
        {
            return;
        }
        if (!isFinishPos)
        {
            // Translate works in the helper's own space, but the helpers are created with zero
            // rotation, so this matches the world direction posDir.
            posTran.Translate(posDir * posSpeed);
            // Finishes once the remaining distance is within one step. The helper is not snapped
            // onto toPos.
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
        if (posTran==null||rotTran==null)
        {
            return;
        }
        transform.localEulerAngles = rotTran.position;
        Quaternion q = this.transform.transform.rotation;
        Vector3 finalPos = Vector3.zero;
        if (followConfigParent == null)
        {
            // The offset is rotated by the camera's freshly set rotation, so posTran holds a
            // position relative to the camera's own axes around the world origin.
            finalPos = q * posTran.position;
        }
        else
        {
            finalPos = q * posTran.position + followConfigParent.transform.position;
        }
       
        transform.position = finalPos;
        if (isFinishPos && isFinishRot)
        {
            moveConfigID++;
            // Once the index table is used up, the helpers are destroyed. After that,
            // ConfigCamera's null check stops any further camera updates.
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
    public void LoadConfig()
    {
        TextAsset json2 = Resources.Load("JsonData/ModelCameraConfig") as TextAsset;
        MissModelManage modelCfgData = (MissModelManage)JsonMapper.ToObject(json2.text, typeof(MissModelManage));
        ModelCameraConfigs = modelCfgData.ModelCameraConfig;

    }
	void Start () 
    {
        LoadConfig();
        InitMoveConfig();
	}
	void Update()
	{
	    if (Input.GetKeyDown(KeyCode.J))
	    {
            isOpenMoverCamera = true;
        }
	}
	void FixedUpdate()
	{
	    // Stepping in FixedUpdate keeps each per-tick speed step constant, independent of frame
	    // rate.
	    MoveConfigCamera();
    }
}
