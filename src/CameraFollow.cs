/*
 * Places and turns a chase camera around the player object, with one public method per camera mode
 * (normal follow, jump, drift, boost, boss, look-at effects, start sweep, death, end and scripted
 * guide paths), several of which set carControl.curCameraType back to Common when their return
 * movement finishes. The modes share a set of additive offsets: followPlayerX for the lateral
 * target, changeVelua and changeZoomOut along Z, changeHigh, the SWheelPos values,
 * changeWheelRX/LX for drift, and shockX, shockY and shockRot* for shake. Most modes add these to
 * the base pose cameraPos/cameraRot. FixedUpdate moves the lateral target, picks the zoom
 * multiplier from StaticInfo.CameraType, times collision shakes and eases offsets back, but writes
 * no transform; AdjustCamera and the other mode methods apply the offsets. Guide paths read
 * StaticInfo.GuideCameraConfig entries and animate two helper transforms that hold an offset and
 * euler angles.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
    /// <summary>
    /// FixedUpdate does nothing at all unless brain.isOperationGame is true.
    /// </summary>
    public Brain brain;
    public BloomAndLensFlares flares;
    public CarControl carControl;
    public GameObject playerContorl;
    /// <summary>
    /// Distance scale chosen every FixedUpdate from StaticInfo.CameraType (3 gives 3.2, 2 gives 2,
    /// 1 gives 1.3, anything else 1). It multiplies the zoom targets and step sizes, so camera
    /// types further back also move faster.
    /// </summary>
    private float multiplier;
    public GameObject[] SpeedLines; //게임 도중 나타나는 바람 빛

	public Vector3[] beginCameraPos;
	public Vector3[] beginCameraRot;
	
	public MotionBlur mb;

    /// <summary>
    /// Base pose for the active camera type, loaded from cameraRot and cameraPos. Every pose
    /// formula adds the offsets below to these values.
    /// </summary>
    public float cameraRotX; //카메라 x 
    public float cameraRotY; //카메라 y
    public float cameraPosY;  //카메라 상하
    public float cameraPosZ;  //카메라 z
    private float finalMotionRotX;	
    private float finalMotionRotZ;
    /// <summary>
    /// Start reads cameraRot and cameraPos at this index, and nothing in this class assigns it, so
    /// that read uses element 0.
    /// </summary>
    private int curUseCameraID;

    /// <summary>
    /// Indexed by StaticInfo.CameraType together with cameraRot, and ChangeCameraAngle wraps the
    /// index by cameraRot.Length, so both arrays need the same length.
    /// </summary>
    public Vector3[] cameraPos;  //camera position array
    public Vector3[] cameraRot; //camera rotation array
    
    /// <summary>
    /// Z offset added to cameraPosZ. Values seen in this class: rest -0.8 × multiplier,
    /// acceleration targets such as -2.5 × multiplier, drift down to -4 × multiplier, zoom up to
    /// about 0.4, boost up to 28.
    /// </summary>
    private float changeVelua;
    /// <summary>
    /// Extra height from jumps. CorrectOffsetPos steps it back toward 0 by 0.2 per call.
    /// </summary>
    private float changeHigh; //셔터
    /// <summary>
    /// Extra pitch used only by JumpCamera, kept between 0 and 20 degrees.
    /// </summary>
    private float changeRotX; //셔터회전
    /// <summary>
    /// Rest pitch and yaw for the active type. FixedUpdate's recovery lowers cameraRotX no further
    /// than SaveRotX, and CorrectOffsetPos compares yaw against SaveRotY.
    /// </summary>
    private float SaveRotX;
	private float SaveRotY;
	
    /// <summary>
    /// Lateral X the camera aims for in the standard pose. FixedUpdate derives it from the branch
    /// state or the player's X.
    /// </summary>
    private float followPlayerX;
    /// <summary>
    /// Eased value followPlayerX is copied from. It keeps its value between steps so branch changes
    /// slide instead of jumping.
    /// </summary>
    private float lastFollowPlayerX;
    /// <summary>
    /// Sideways drift offsets. RX runs from 0 up to 2.0 for right drifts and LX from 0 down to -2.0
    /// for left drifts.
    /// </summary>
    private float changeWheelRX;
    private float changeWheelLX; //드리프트
    
    /// <summary>
    /// Elapsed time of the timed shakes in FixedUpdate. The tail, broad and hit shocks all add to
    /// and reset this one counter.
    /// </summary>
    private float collideShockTime;
    private float shockX;	//X축 진폭
    private float shockY;	//Y축 진폭
    private float shockRotY;	//회전카메라 진폭 y
    private float shockRotX;	//회전카메라 진폭 x
    private float shockRotZ;	//회전카메라 진폭 z
    
    public bool isOpenShockX {get;set;} //충격시, X축 진폭
    public bool isOpenShockY {get;set;} //충격시, Y축 진폭
    /// <summary>
    /// Phase of the shockY oscillation. ShockCameraY, ShockCameraY2 and SharplyShockXY all read and
    /// flip it, so whichever runs next continues from the phase the last one left.
    /// </summary>
    private bool isShockDown = true;
    public bool isOpenShockY2 {get;set;}
    private bool isOpenRotY {get;set;}
    private bool isOpenRotX {get;set;} //충격시, 꼬리박을 때 or 자동차 점프에 꼬리 박는 시간
    private bool isOpenRotZ {get;set;} //충격시 
    
    /// <summary>
    /// Phase flags for the X shake, yaw shake, pitch shake and Z tilt. isShockLeft is shared by
    /// ShockCameraX and SharplyShockXY.
    /// </summary>
    private bool isShockLeft = true;	
    private bool isRotLeft = true;
    private bool isRotDonw = true;
    private bool isRotInclinedLeft = true;
    
    public bool isOpenBroadShock {get;set;} //운전 중에, 왼쪽; 오른쪽부딪힘 카메라 좌우 4도 진폭
    public bool isOpenTailShock {get;set;} //운전 중에, 뒤 or 위에 부딪힘 카메라 상하 3도 진폭
    public bool isOpenHitShock {get;set;} // 운전 중에 부딪힘 카메라 좌우기울기 2.5도 진폭
    
    /// <summary>
    /// While true, AdjustCamera runs the stronger shake from SharplyShockXY for 0.5 s instead of
    /// ShockCameraX and ShockCameraY.
    /// </summary>
    public bool isSharplyShockXY {get;set;}
    private float sharplyShockTime;
    private bool isOnlyOneSharplyShock;
    
    /// <summary>
    /// Starts a single strong shake. isOnlyOneSharplyShock makes AdjustCamera also switch the X and
    /// Y shake flags off when the 0.5 s ends; a strong shake started only through isSharplyShockXY
    /// leaves them as they were.
    /// </summary>
    public void OpenOnlyOneSharplyShock(){
        isOnlyOneSharplyShock = true;
        isSharplyShockXY = true;
        isOpenShockX = true;
        isOpenShockY = true;
    }
    
    /// <summary>
    /// True while followPlayerX is still easing back after a branch. In the Noting case it makes
    /// the target approach in 0.3 steps instead of snapping to it.
    /// </summary>
    private bool isBranchChangeCamera;
    
    /// <summary>
    /// Holds the last Random.Range(0, 2) result, so it is 0 or 1.
    /// </summary>
    private int randRILID;
    
    /// <summary>
    /// Working value written into Time.timeScale by EffectCameraStrengthen. It drops 0.05 per call
    /// and never goes below 0.4.
    /// </summary>
    private float timeScale = 1;
    
 	/// <summary>
 	/// Angles captured with LookAt in the look-at modes and then stepped 13 degrees per call back
 	/// to cameraRotX and cameraRotY.
 	/// </summary>
 	private float lookX;
	private float lookY;
    
    /// <summary>
    /// When true, the next BossSpeedcollisionCamera call copies the current pose into the
    /// bossSpecial values. The method sets it true again after the return phase completes.
    /// </summary>
    private bool initBossSpecialVelua = true;
    private float bossSpecialRotX;
    private float bossSpecialRotY;
    private float bossSpecialPosX;
    private float bossSpecialPosY;
    private float bossSpecialPosZ;
    /// <summary>
    /// Selects the outgoing phase (true) or the return phase (false) of BossSpeedcollisionCamera.
    /// bossSpecialFollowPosX is the X the camera slides to before it starts turning.
    /// </summary>
    public bool isbossSpecialStar {get;set;}
    public float bossSpecialFollowPosX {get;set;}
    /// <summary>
    /// Set once the outgoing lateral slide has reached bossSpecialFollowPosX; the method then moves
    /// on to the rotation part.
    /// </summary>
    private bool isBossSpecialZeroX;
    
    /// <summary>
    /// Yaw used by RotateCamera. It changes by rotateSpeed (3 degrees) per call, out to its limit
    /// and back to 0.
    /// </summary>
    private float rotateCameraY;
    private float rotateCameraMaxY;
    /// <summary>
    /// isOpenRotateCamera chooses turning out (true) or back (false); isRotateCFinish is set when
    /// the outward turn reaches its limit.
    /// </summary>
    public bool isOpenRotateCamera {get;set;}
    private bool isRightRotateCamera;
    private float rotateSpeed = 3f;
    public bool isRotateCFinish {get;set;}
    
    /// <summary>
    /// Yaw used by GotoEffectCamera and ReturntoEffectCamera, limited to ±140 degrees.
    /// </summary>
    private float angelRot;
    
    /// <summary>
    /// Timer shared by EffectCameraStrengthen and GotoEffectCamera. Each resets it to 0 when its
    /// sequence ends, and it adds Time.deltaTime, which shrinks while timeScale is lowered.
    /// </summary>
    private float stopTime;
    private bool isChangeEffect;
    /// <summary>
    /// Extra Z offset for the effect modes. GotoEffectCamera lowers it to -3.5,
    /// ReturntoEffectCamera raises it back, and CorrectFollowX sets it to 0 when alignment
    /// completes.
    /// </summary>
    private float changeZoomOut;
    
    /// <summary>
    /// When true, the next outward BoostCamera call takes a snapshot of changeVelua, the lateral X
    /// and the camera height.
    /// </summary>
    private bool isInitBoost = true;
    /// <summary>
    /// Per-call increase of changeVelua during the outward boost. It grows by 0.002 each call, so
    /// the zoom speeds up.
    /// </summary>
    private float boostSpeed;
    private float tempBoostChangeVelua;
    private float tempBosstX;
    
    /// <summary>
    /// True for the outward boost movement; false runs the return to the normal pose.
    /// </summary>
    public bool isOpenBoostC {get;set;}
    /// <summary>
    /// Camera height fixed at the start of a boost. Both boost branches hold Y at this value.
    /// </summary>
    private float boostCarPosY;
    
    /// <summary>
    /// Set once the outward boost has pushed changeVelua to 28.
    /// </summary>
    public bool isBoostAlignment {get;set;}
    
    /// <summary>
    /// Speed at which changeVelua climbs back to the rest distance after acceleration. It starts
    /// from the last accSpeed and is capped at 0.03.
    /// </summary>
    private float resetCameraSpeed;
    
    /// <summary>
    /// Phase of the acceleration zoom in AccelerationCameraLogic. Only ResetTriggerAcceleration
    /// returns it to Go.
    /// </summary>
    private TriggerAccelerationType curTriggerAccelerationType;
    public enum TriggerAccelerationType{
    	Go,
    	Return,
    	Hold,
    }
    
    /// <summary>
    /// Ramp speed for the acceleration zoom. accGo is added per call in the Go phase (cap 0.035)
    /// and accReturn in the Return phase (cap 0.02).
    /// </summary>
    private float accSpeed;
    private float accGo = 0.004f;
    private float accReturn = 0.001f;
    
    /// <summary>
    /// Amplitudes and per-call steps used by SharplyShockXY, set through SetSharplyShockValue.
    /// </summary>
    private float shockMaxX;
    private float shockMaxY;
    private float shockSpeedX;
    private float shockSpeedY;
    
    private float SWheelPosX; //S구간 카메라 비틀기X값
    private float SWheelPosY; //S구간 카메라 비틀기Y값
    private float SWheelPosZ; //S구간 카메라 비틀기Z값
    
    //begin camera effect
    private float beginAngleX;
    /// <summary>
    /// Pose values for the start sweep in BeginEffectCamera. The method eases them from a high, far
    /// start pose toward the chase pose.
    /// </summary>
    private float beginAngleY;
    private float beginPosY;
    private float beginPosZ;
    /// <summary>
    /// Per-call step sizes for the start sweep. Each is computed once as a fraction of the
    /// remaining gap, so the sweep moves at a constant rate within each phase.
    /// </summary>
    private float tempBeginAngleX;
    private float tempBeginAngleY;
    private float tempBeginPosZ;
    private float tempBeginPosY;
    /// <summary>
    /// BeginEffectCamera only handles value 0, and nothing in this class assigns this field.
    /// </summary>
    private int beginCameraType;
    
    /// <summary>
    /// Enable the pitch and yaw clamps in TempTortuousCamera. Each turns itself off once and stays
    /// off until ResetTortuousFixationVelua is called.
    /// </summary>
    private bool isTortuousFixationX = true;
    private bool isTortuousFixationY = true;
    
    //die camera
    private float dieLookRotX;
    /// <summary>
    /// Death camera offsets. DieEffectCamera sets them on every call: 1 unit higher and -6 ×
    /// multiplier further along the rotated Z axis.
    /// </summary>
    private float dieLookPosY;
    private float dieLookPosZ;
    /// <summary>
    /// Time since the death camera started. A value of 0 marks the first call, which captures the
    /// look direction.
    /// </summary>
    private float dieCameraTimeCount;
    
    /// <summary>
    /// One-shot flags for the two phases of BeginEffectCamera. Nothing in this class sets them back
    /// to true.
    /// </summary>
    private bool isInitOne = true;
    private bool isInitTwo = true;
	/// <summary>
	/// Indices into StaticInfo.GuideCameraConfig, played in order by the guide camera.
	/// </summary>
	private int[] moveConfigIndex = new int[]{0,1};

    /// <summary>
    /// Loads the base pose from entry curUseCameraID and stores its pitch and yaw as the rest
    /// values. The first FixedUpdate reads these through FixedUpdate's recovery.
    /// </summary>
    void Start () {
		isSharplyShockXY = false;
        isOpenBroadShock = false; /// default setting;
        isOpenShockX = false;
        isOpenShockY = false;
        
        cameraRotX = cameraRot[curUseCameraID].x;
        cameraRotY = cameraRot[curUseCameraID].y;
        cameraPosY = cameraPos[curUseCameraID].y;
        cameraPosZ = cameraPos[curUseCameraID].z;
        SaveRotX = cameraRotX;
        SaveRotY = cameraRotY;
    }
    
    /// <summary>
    /// Stores the current type in StaticInfo.Setting and saves the profile, then advances the type
    /// and wraps it. With four entries, type 3 becomes 0. It then loads the new base pose and
    /// places the camera at once.
    /// </summary>
    public void ChangeCameraAngle(){
    	StaticInfo.Setting.CameraType = StaticInfo.CameraType;
    	FileOperation.SaveProfile();
        // The type is stored before the increment, so the saved profile holds the type being left.
        StaticInfo.CameraType++;
        if (StaticInfo.CameraType >= cameraRot.Length){
        	StaticInfo.CameraType = 0;
        }
        cameraRotX = cameraRot[StaticInfo.CameraType].x;
        cameraRotY = cameraRot[StaticInfo.CameraType].y;
        cameraPosY = cameraPos[StaticInfo.CameraType].y;
        cameraPosZ = cameraPos[StaticInfo.CameraType].z;
        SaveRotX = cameraRotX;
        // Standard chase pose used throughout the class: player position plus base offsets and
        // every additive Y and Z offset. X is replaced by the follow target and lateral offsets,
        // not taken from the player's X.
        Vector3 pos = playerContorl.transform.position + new Vector3(0, cameraPosY + shockY + changeHigh + SWheelPosY, cameraPosZ + changeVelua + SWheelPosZ);
        pos.x = followPlayerX + shockX + changeWheelRX + changeWheelLX + SWheelPosX;
        transform.position = pos;
        transform.localEulerAngles = new Vector3(cameraRotX + shockRotX, cameraRotY + shockRotY, 0 + shockRotZ);
    }
    
    void Update () {
    	
    }

    /// <summary>
    /// Runs each physics step in this order: lateral follow target, distance multiplier, timed
    /// collision shakes, then recovery. Recovery runs only when no timed shake is active.
    /// </summary>
    void FixedUpdate () {
    	if (!brain.isOperationGame){
    		return;
    	}
        if (playerContorl == null){
        	return;
        }
        // On a branch the lateral target slides 0.1 per step to a fixed X (-5 for Left, 3.7 for
        // Right). Going from 0 to -5 takes 50 steps. The flag makes the later return to the player
        // glide instead of jump.
        switch (carControl.curBranchType){
        	case CarControl.BranchType.Left:
        		if (lastFollowPlayerX > -5){
                	lastFollowPlayerX -= 0.1f;
                    if (lastFollowPlayerX <= -5)
                    {
                        lastFollowPlayerX = -5;
                    }
                }
                else if (lastFollowPlayerX < -5)
                {
                    lastFollowPlayerX += 0.1f; 
                    if (lastFollowPlayerX >= -5)
                    {
                        lastFollowPlayerX = -5;
                    }
                }
                followPlayerX = lastFollowPlayerX;
                isBranchChangeCamera = true;
        		break;
        	case CarControl.BranchType.Right:
        		if (lastFollowPlayerX > 3.7f){
                	lastFollowPlayerX -= 0.1f;
                    if (lastFollowPlayerX <= 3.7f)
                    {
                        lastFollowPlayerX = 3.7f;
                    }
                }
                else if (lastFollowPlayerX < 3.7f)
                {
                    lastFollowPlayerX += 0.1f; 
                    if (lastFollowPlayerX >= 3.7f)
                    {
                        lastFollowPlayerX = 3.7f;
                    }
                }
                followPlayerX = lastFollowPlayerX;
                isBranchChangeCamera = true;
        		break;
        	case CarControl.BranchType.Noting:
        		// With no branch, the target is 70% of the player's X; a player at X 2 gives 1.4.
        		float toX = playerContorl.transform.position.x * 0.7f;
        		// After a branch the target approaches in 0.3 steps and snaps when it crosses. The
        		// flag clears only on a later step that finds the values exactly equal, and from
        		// then on the target tracks directly.
        		if (isBranchChangeCamera){
	        		if (lastFollowPlayerX > toX){
	        			lastFollowPlayerX -= 0.3f;
	        			if (lastFollowPlayerX <= toX){
	        				lastFollowPlayerX = toX;
	        			}
	        		}
	        		else if (lastFollowPlayerX < toX){
	        			lastFollowPlayerX += 0.3f;
	        			if (lastFollowPlayerX >= toX){
	        				lastFollowPlayerX = toX;
	        			}
	        		}
	        		else {
	        			isBranchChangeCamera = false;
	        		}
	        		followPlayerX = lastFollowPlayerX;
        		}
        		else {
        			followPlayerX = toX;
        			lastFollowPlayerX = followPlayerX;
        		}
        		break;
        }
        
        // The multiplier is recomputed every step, so a type change takes effect on the next
        // physics step.
        if (StaticInfo.CameraType == 3){
        	multiplier = 3.2f;
        }
        else if (StaticInfo.CameraType == 2){
        	multiplier = 2f;
        }
        else if(StaticInfo.CameraType == 1){
        	multiplier = 1.3f;
        }
        else{
        	multiplier = 1f;
        }


//카메라 운전하면서 뒤 or 위에 충격받을시 (X=3도 진폭, 0.35sec) //
        if (isOpenTailShock)
        {
        	// The tail shock keeps the pitch shake and X shake running. Once more than 0.35 s has
        	// built up in the shared counter, it turns them and itself off and resets the counter.
        	isOpenRotX = true;
            isOpenShockX = true;
            collideShockTime += Time.deltaTime;
            if(collideShockTime > 0.35f)
            {
            	isOpenRotX = false;
            	isOpenShockX = false;
                collideShockTime = 0;
                isOpenTailShock = false;
            }
        }
            
//카메라 운전하면서 좌우물체와 충격시 (Y=4도 진폭, 0.5sec)//
        if (isOpenBroadShock)
        {
        	// The side collision shock runs the Y position shake and yaw shake for 0.5 s on the
        	// same counter.
        	isOpenShockY = true;
            isOpenRotY = true;
            collideShockTime += Time.deltaTime;
            if (collideShockTime > 0.5f)
            {
            	isOpenShockY = false;
            	isOpenRotY = false;
                isOpenBroadShock = false;
                collideShockTime = 0;
            }
        }
                
//카메라 운전하면서 물체랑 부딪힘 시(Z축 기울기, 0.4sec) //
        if (isOpenHitShock)
        {
            // The hit shock drives only the Z tilt here, for 0.4 s. OpenHitShock also starts a
            // tail shock, so pitch and X shake run alongside it.
            isOpenRotZ = true;
            collideShockTime += Time.deltaTime;
            if (collideShockTime > 0.4f)
            {
            	isOpenRotZ = false;
                isOpenHitShock = false;
                collideShockTime = 0;
            }
        }

        //카메라 진폭 수치 복귀//

        if (!isOpenTailShock && !isOpenBroadShock && !isOpenHitShock)
        {
            // Recovery moves each shake angle 0.1 degree per step toward 0 and snaps at 0. A yaw
            // shake at 4 degrees settles in 40 steps.
            if (shockRotY > 0)
            {
                shockRotY -= 0.1f;
                if (shockRotY <= 0)
                {
                    shockRotY = 0;
                }
            }
            else if (shockRotY < 0)
            {
                shockRotY += 0.1f;
                if (shockRotY >= 0)
                {
                    shockRotY = 0;
                }
            }
            if (shockRotX > 0)
            {
                shockRotX -= 0.1f;
                if (shockRotX <= 0)
                {
                    shockRotX = 0;
                }
            }
            else if (shockRotX < 0)
            {
                shockRotX += 0.1f;
                if (shockRotX >= 0)
                {
                    shockRotX = 0;
                }
            }

            if (shockRotZ > 0)
            {
                shockRotZ -= 0.1f;
                if (shockRotZ <= 0)
                {
                    shockRotZ = 0;
                }
            }
            else if (shockRotZ < 0)
            {
                shockRotZ += 0.1f;
                if (shockRotZ >= 0)
                {
                    shockRotZ = 0;
                }
            }
            
            // Drift offsets are also pulled back during recovery, at 0.023 per step.
            ResetChangeWheel();
            
	        //부딪혔을 때 ( 충격시 카메라 각도전환)
	        //카메라 각도
	        cameraRotX -= 0.5f;
	        // Pitch falls 0.5 degrees per step but stops at SaveRotX, so a raised pitch settles at
	        // the rest pitch and a lower one is lifted straight to it.
	        if (cameraRotX <= SaveRotX)
	        {
	            cameraRotX = SaveRotX;
	        }
	        //카메라 좌우
	        if (cameraRotY <= 360 && cameraRotY > 180)
	        {
	            // Yaw in (180, 360] rises toward 360 and yaw in [0, 180) falls toward 0, at 1.3
	            // degrees per step, so both sides settle at a zero heading. Exactly 180 is left as
	            // it is.
	            cameraRotY += 1.3f;
	            if (cameraRotY >= 360)
	            {
	                cameraRotY = 360;
	            }
	        }
	        else if (cameraRotY >= 0 && cameraRotY < 180)
	        {
	            cameraRotY -= 1.3f;
	            if (cameraRotY <= 0)
	            {
	                cameraRotY = 0;
	            }
	        }
        }
    }

    /// <summary>
    /// Starts the 0.5 s side shock with the yaw shake heading negative first. The Right variant
    /// below starts it positive.
    /// </summary>
    public void OpenCollideShockLeft()
    {
        isOpenBroadShock = true;
        isRotLeft = true;
    }
    public void OpenCollideShockRight()
    {
        isOpenBroadShock = true;
        isRotLeft = false;
    }
    /// <summary>
    /// Starts the 0.35 s tail shock with the pitch shake heading positive first.
    /// </summary>
    public void OpenCollideShockTail()
    {
        isOpenTailShock = true;
        isRotDonw = false;
    }
    //jump
    public void OpenCollideShockJump()
    {
        // Same tail shock, but the pitch shake heads negative first.
        isOpenTailShock = true;
        isRotDonw = true;
    }
    /// <summary>
    /// Ignored while a hit or tail shock is already running, so repeated hits do not restart the
    /// timers.
    /// </summary>
    public void OpenHitShock()
    {
        if(!isOpenHitShock && !isOpenTailShock){
			isOpenHitShock = true;

	        // Random.Range with integer bounds returns 0 or 1, giving an even chance for each
	        // starting direction of the tilt and, below, of the pitch shake.
	        randRILID = Random.Range(0, 2);
	
	        if (randRILID == 0)
	        {
	            isRotInclinedLeft = true;
	        }
	        else
	        {
	            isRotInclinedLeft = false;
	        }
	        // Sets the tail shock as well, so one hit gives Z tilt for 0.4 s and pitch plus X
	        // shake for 0.35 s.
	        isOpenTailShock = true;

	        randRILID = Random.Range(0, 2);
	
	        if (randRILID == 0)
	        {
	            isRotDonw = true;
	        }
	        else
	        {
	            isRotDonw = false;
	        }
        }
    }
	/// <summary>
	/// Look-at effect in phases keyed on stopTime. For the first 0.4 s the camera looks at the
	/// target each call. Until 0.6 s it holds those angles. During both, time slows by 0.05 per
	/// call down to 0.4. After that, time returns to normal and the angles step 13 degrees per call
	/// back to the base pose. Once they match, CorrectFollowX slides X back and the mode hands over
	/// to Common.
	/// </summary>
	public void EffectCameraStrengthen(Transform targer){
		if (stopTime == 0){
			timeScale = 1;
		}
		// Time.deltaTime scales with Time.timeScale, so the 0.4 s and 0.6 s marks take longer in
		// real time while the slowdown is active.
		stopTime += Time.deltaTime;
		if (stopTime < 0.6f){
			if (stopTime < 0.4f){
				transform.LookAt (targer);
				lookX = transform.localEulerAngles.x;
				lookY = transform.localEulerAngles.y;
			}

			transform.localEulerAngles = new Vector3 (lookX, lookY, 0);
			// The offset (0, cameraPosY, cameraPosZ + changeVelua) is rotated by the camera
			// rotation after its quaternion x component is cleared, then added to the player
			// position. This puts the camera on an orbit around the player that follows the look
			// direction.
			Quaternion addRot1 = transform.transform.rotation;
			addRot1.x = 0;
			Vector3 look = addRot1 * new Vector3 (0, cameraPosY, cameraPosZ + changeVelua) + playerContorl.transform.position;
			transform.transform.position = look;

            timeScale -= 0.05f;
			if (timeScale <= 0.4f){
				timeScale = 0.4f;
			}
			Time.timeScale = timeScale;
		}
        else if (lookX == cameraRotX && lookY == cameraRotY){
            if (CorrectFollowX()){
            	carControl.curCameraType = CarControl.CameraType.Common;
				stopTime = 0;
            }
		}
		else {
			timeScale = 1;
			Time.timeScale = timeScale;
			// A pitch above 180 is a negative pitch written in the 0–360 range. It climbs by 13
			// until it reaches cameraRotX + 360 and then becomes cameraRotX. With cameraRotX 10:
			// 350 → 363 → 376, which is at least 370, so it snaps to 10.
			if (lookX > 180f){
				lookX += 13f;
				if (lookX >= cameraRotX + 360f){
					lookX = cameraRotX;
				}
			}
			else if (lookX < cameraRotX){
				lookX += 13f;
				if (lookX >= cameraRotX){
					lookX = cameraRotX;
				}
			}
			else if (lookX > cameraRotX){
				lookX -= 13f;
				if (lookX <= cameraRotX){
					lookX = cameraRotX;
				}
			}
			
			// Yaw in (cameraRotY, 180) steps down to cameraRotY. Yaw above 180 steps up until it
			// reaches cameraRotY + 360 and then wraps to cameraRotY.
			if (lookY > cameraRotY && lookY < 180f){
				lookY -= 13f;
				if (lookY <= cameraRotY){
					lookY = cameraRotY;
				}
			}
			else if (lookY < cameraRotY + 360f && lookY > 180f){
				lookY += 13f;
				if (lookY >= cameraRotY + 360f){
					lookY = cameraRotY;
				}
			}
			
			transform.localEulerAngles = new Vector3 (lookX, lookY, 0);
			Quaternion addRot1 = transform.transform.rotation;
			addRot1.x = 0;
			Vector3 look = addRot1 * new Vector3 (0, cameraPosY, cameraPosZ + changeVelua + changeZoomOut) + playerContorl.transform.position;
			transform.transform.position = look;
		}
	}
    /// <summary>
    /// While true, LookBossCamera tracks the target every call. Clearing it starts the return.
    /// </summary>
    public bool isBoosLooking{get;set;}
    /// <summary>
    /// Same look-and-return pattern as EffectCameraStrengthen without any time scaling. The return
    /// steps the angles 13 degrees per call, then waits on CorrectFollowX before clearing the flag
    /// and handing over to Common.
    /// </summary>
    public void LookBossCamera(Transform targer){
    	if (isBoosLooking){
			transform.LookAt (targer);
			lookX = transform.localEulerAngles.x;
			lookY = transform.localEulerAngles.y;
		
			transform.localEulerAngles = new Vector3 (lookX, lookY, 0);
			Quaternion addRot1 = transform.transform.rotation;
			addRot1.x = 0;
			Vector3 look = addRot1 * new Vector3 (0, cameraPosY, cameraPosZ + changeVelua) + playerContorl.transform.position;
			transform.transform.position = look;
    	}
    	else {
    		// Once both angles are back at the base pose, only the X alignment remains.
    		// CorrectFollowX needs one extra call after X snaps before it reports success.
    		if (lookX == cameraRotX && lookY == cameraRotY){
	            if (CorrectFollowX()){
	            	isBoosLooking = false;
					carControl.curCameraType = CarControl.CameraType.Common;
	            }
			}
			else {
				if (lookX > 180f){
					lookX += 13f;
					if (lookX >= cameraRotX + 360f){
						lookX = cameraRotX;
					}
				}
				else if (lookX < cameraRotX){
					lookX += 13f;
					if (lookX >= cameraRotX){
						lookX = cameraRotX;
					}
				}
				else if (lookX > cameraRotX){
					lookX -= 13f;
					if (lookX <= cameraRotX){
						lookX = cameraRotX;
					}
				}
				
				if (lookY > cameraRotY && lookY < 180f){
					lookY -= 13f;
					if (lookY <= cameraRotY){
						lookY = cameraRotY;
					}
				}
				else if (lookY < cameraRotY + 360f && lookY > 180f){
					lookY += 13f;
					if (lookY >= cameraRotY + 360f){
						lookY = cameraRotY;
					}
				}
				
				transform.localEulerAngles = new Vector3 (lookX, lookY, 0);
				Quaternion addRot1 = transform.transform.rotation;
				addRot1.x = 0;
				Vector3 look = addRot1 * new Vector3 (0, cameraPosY, cameraPosZ + changeVelua + changeZoomOut) + playerContorl.transform.position;
				transform.transform.position = look;
			}
    	}
	}
	
	/// <summary>
	/// Two-phase boss camera. Outward: slide X to bossSpecialFollowPosX, then swing to a low pitch
	/// and wide yaw, pull the Z offset to -3 and run the strong shake. Return: step pitch, yaw and
	/// Z back, slide X back to followPlayerX, then reset the flags and set Common.
	/// </summary>
	public void BossSpeedcollisionCamera(){
		// The first call of each sequence copies the current pitch, yaw, height and lateral X.
		// bossSpecialPosZ is not copied; it starts at 0 and the return phase brings it back to 0.
		if (initBossSpecialVelua){
			bossSpecialRotX = cameraRotX;
			bossSpecialRotY = cameraRotY;
			bossSpecialPosY = cameraPosY;
			bossSpecialPosX = followPlayerX;
			initBossSpecialVelua = false;
		}
		if (isbossSpecialStar){
			// During the slide the camera keeps the standard chase pose with X replaced. The call
			// that finds X exactly on target only sets the flag, so turning begins on the
			// following call.
			if (!isBossSpecialZeroX){
				if (bossSpecialPosX > bossSpecialFollowPosX){
					bossSpecialPosX -= 0.1f;
					if (bossSpecialPosX <= bossSpecialFollowPosX){
						bossSpecialPosX = bossSpecialFollowPosX;
					}
				}
				else if (bossSpecialPosX < bossSpecialFollowPosX){
					bossSpecialPosX += 0.1f;
					if (bossSpecialPosX >= bossSpecialFollowPosX){
						bossSpecialPosX = bossSpecialFollowPosX;
					}
				}
				else {
					isBossSpecialZeroX = true;
				}
				Vector3 pos = playerContorl.transform.position + new Vector3(0, cameraPosY + shockY + changeHigh + SWheelPosY, cameraPosZ + changeVelua + SWheelPosZ);
                pos.x = bossSpecialPosX + shockX + changeWheelRX + changeWheelLX + SWheelPosX;
                transform.position = pos;
                transform.localEulerAngles = new Vector3(cameraRotX + shockRotX, cameraRotY + shockRotY, 0 + shockRotZ);
                return;
			}
			// Pitch falls 0.1 per call until it is no longer above 1, and yaw rises 0.3 per call
			// until it reaches 50. Neither is clamped, so they stop within one step of those
			// values. Yaw from 0 needs about 167 calls.
			if (bossSpecialRotX > 1){
				bossSpecialRotX -= 0.1f;
			}
			if (bossSpecialRotY < 50){
				bossSpecialRotY += 0.3f;
			}
			if (bossSpecialPosZ > -3	){
				bossSpecialPosZ -= 0.05f;
				if (bossSpecialPosZ <=-3){
					bossSpecialPosZ = -3;
				}
			}
			else if (bossSpecialPosZ < -3){
				bossSpecialPosZ += 0.05f;
				if (bossSpecialPosZ >= -3){
					bossSpecialPosZ = -3;
				}
			}
			
			// Uses whatever amplitudes were last set through SetSharplyShockValue, and shakes X
			// and Y only if their isOpenShock flags are on.
			SharplyShockXY();
			transform.localEulerAngles = new Vector3(bossSpecialRotX, bossSpecialRotY, 0);
			Quaternion addRot = transform.transform.rotation;
			addRot.x = 0;
			// In this rotated pose bossSpecialPosX is not applied. X comes from the rotated
			// offset, the player's X and shockX.
			Vector3 look = addRot * new Vector3 (0, bossSpecialPosY, cameraPosZ+ changeVelua + changeZoomOut + bossSpecialPosZ) + playerContorl.transform.position;
			look.y += shockY;
			look.x += shockX;
			transform.transform.position = look;
		}
		else {
			// The return is done in two stages. While pitch, yaw and Z are still off, the code
			// below steps them (0.4, 0.6 and 0.05 per call). Once all three match exactly, this
			// block slides X by 0.3 per call using the standard pose.
			if (bossSpecialRotX == cameraRotX && bossSpecialRotY == cameraRotY && bossSpecialPosZ == 0){
				if (bossSpecialPosX > followPlayerX){
					bossSpecialPosX -= 0.3f;
					if (bossSpecialPosX <= followPlayerX){
						bossSpecialPosX = followPlayerX;
					}
				}
				else if (bossSpecialPosX < followPlayerX){
					bossSpecialPosX += 0.3f;
					if (bossSpecialPosX >= followPlayerX){
						bossSpecialPosX = followPlayerX;
					}
				}
				else if (bossSpecialPosX == followPlayerX){
					isBossSpecialZeroX = false;
					initBossSpecialVelua = true;
					isbossSpecialStar = true;
					carControl.curCameraType = CarControl.CameraType.Common;
				}
				
				Vector3 pos = playerContorl.transform.position + new Vector3(0, cameraPosY + shockY + changeHigh + SWheelPosY, cameraPosZ + changeVelua + SWheelPosZ);
                pos.x = bossSpecialPosX + shockX + changeWheelRX + changeWheelLX + SWheelPosX;
                transform.position = pos;
                transform.localEulerAngles = new Vector3(cameraRotX + shockRotX, cameraRotY + shockRotY, 0 + shockRotZ);
				return;
			}
			
			// The clamps snap each value onto its target so the exact equality test above can
			// succeed.
			if (bossSpecialRotX < cameraRotX){
				bossSpecialRotX += 0.4f;
				if (bossSpecialRotX >= cameraRotX){
					bossSpecialRotX = cameraRotX;
				}
			}
			else if (bossSpecialRotX > cameraRotX){
				bossSpecialRotX -= 0.4f;
				if (bossSpecialRotX <= cameraRotX){
					bossSpecialRotX = cameraRotX;
				}
			}
			
			if (bossSpecialRotY > cameraRotY){
				bossSpecialRotY -= 0.6f;
				if (bossSpecialRotY <= cameraRotY){
					bossSpecialRotY = cameraRotY;
				}
			}
			else if(bossSpecialRotY < cameraRotY){
				bossSpecialRotY += 0.6f;
				if (bossSpecialRotY >= cameraRotY){
					bossSpecialRotY = cameraRotY;
				}
			}
			
			if (bossSpecialPosZ > 0){
				bossSpecialPosZ -= 0.05f;
				if (bossSpecialPosZ <= 0){
					bossSpecialPosZ = 0;
				}
			}
			else if (bossSpecialPosZ < 0){
				bossSpecialPosZ += 0.05f;
				if (bossSpecialPosZ >= 0){
					bossSpecialPosZ = 0;
				}
			}
			
			transform.localEulerAngles = new Vector3(bossSpecialRotX, bossSpecialRotY, 0);
			Quaternion addRot = transform.transform.rotation;
			addRot.x = 0;
			Vector3 look = addRot * new Vector3 (0, bossSpecialPosY, cameraPosZ+ changeVelua + changeZoomOut + bossSpecialPosZ) + playerContorl.transform.position;
			look.y += shockY;
			look.x += shockX;
			transform.transform.position = look;
		}
	}

	/// <summary>
	/// Sets the outward yaw limit and direction and clears the finished flag. Call this before
	/// opening the rotation.
	/// </summary>
	public void SetRotateCameraVelua(float rotateCameraMaxY,bool isRightRotateCamera){
		this.rotateCameraMaxY = rotateCameraMaxY;
		this.isRightRotateCamera = isRightRotateCamera;
		isRotateCFinish = false;
	}
	
	/// <summary>
	/// Turning out, yaw moves 3 degrees per call. Left turns go up to rotateCameraMaxY. Right turns
	/// go down to rotateCameraMaxY - 360, so a limit of 270 means -90. Turning back runs the
	/// opposite way to 0, then calls CorrectFollowX until X is aligned and hands over to Common.
	/// </summary>
	public void RotateCamera(){
		if (isOpenRotateCamera){
			if (isRightRotateCamera){
				rotateCameraY -= rotateSpeed;
				// Reaching either limit sets isRotateCFinish and holds the yaw there while the
				// rotation stays open.
				if (rotateCameraY <= rotateCameraMaxY - 360){
					isRotateCFinish = true;
					rotateCameraY = rotateCameraMaxY - 360;
				}
			}
			else {
				rotateCameraY += rotateSpeed;
				if (rotateCameraY >= rotateCameraMaxY){
					isRotateCFinish = true;
					rotateCameraY = rotateCameraMaxY;
				}
			}
		}
		else {
			// While returning, each call that reaches 0 returns before the pose below is written.
			// Only CorrectFollowX moves the camera on those calls.
			if (isRightRotateCamera){
				rotateCameraY += rotateSpeed;
				if (rotateCameraY >= 0){
					rotateCameraY = 0;
		            if (CorrectFollowX()){
		            	isRotateCFinish = false;
		            	carControl.curCameraType = CarControl.CameraType.Common;
		            }
		            return;
				}
			}
			else {
				rotateCameraY -= rotateSpeed;
				if (rotateCameraY <= 0){
					rotateCameraY = 0;
					if (CorrectFollowX()){
						isRotateCFinish = false;
						carControl.curCameraType = CarControl.CameraType.Common;
					}
					return;
				}
			}
		}

		// Pose uses the base pitch and the rotation yaw, orbiting the player the same way as the
		// look-at modes.
		transform.localEulerAngles = new Vector3 (cameraRotX, rotateCameraY, 0);
		Quaternion addRot1 = transform.transform.rotation;
		addRot1.x = 0;
		Vector3 look = addRot1 * new Vector3 (0, cameraPosY, cameraPosZ + changeVelua) + playerContorl.transform.position;
		transform.transform.position = look;
	}
	
	/// <summary>
	/// Swing-out effect. Each call pulls back 0.2 to -3.5, applies the given time scale and turns 9
	/// degrees, negative when rotRight is set, up to ±140. That takes 16 calls (the 16th reaches
	/// 144 and clamps). After that it counts angelTime at the limit, then runs ReturntoEffectCamera
	/// each call until it reports done.
	/// </summary>
	public void GotoEffectCamera(float angelTime,float timeScale,bool rotRight){
		if (!isChangeEffect){
			changeZoomOut -= 0.2f;
			if (changeZoomOut <= -3.5f){
				changeZoomOut = -3.5f;
			}
			transform.localEulerAngles = new Vector3(cameraRotX, angelRot, 0);
			Quaternion addRot1 = transform.transform.rotation;
			addRot1.x = 0;
			Vector3 look = addRot1 * new Vector3 (0, cameraPosY, cameraPosZ + changeVelua + changeZoomOut) + playerContorl.transform.position;
			transform.transform.position = look;
			// The pose above is written before the angle changes, so each call shows the angle
			// from the previous call.
			Time.timeScale = timeScale;
			// stopTime grows only while the yaw is held at ±140, so angelTime is counted from the
			// moment the swing ends.
			if (rotRight){
				angelRot -= 9f;
				if (angelRot <= -140f){
					angelRot = -140f;
					stopTime += Time.deltaTime;
					if (stopTime >= angelTime){
						isChangeEffect = true;
					}
				}
	        }
	        else{
	        	angelRot += 9f;
				if (angelRot >= 140f){
					angelRot = 140f;
					stopTime += Time.deltaTime;
					if (stopTime >= angelTime){
						isChangeEffect = true;
					}
				}
	        }
		}
		else {
			// Clears the effect state only once the return reports full alignment, so a later call
			// starts a new swing from stopTime 0.
			if (ReturntoEffectCamera(rotRight)){
				isChangeEffect = false;
				stopTime = 0;
			}
		}
	}
	
	/// <summary>
	/// Restores normal time, raises changeZoomOut 0.2 per call back to 0 and turns the yaw back 13
	/// degrees per call. From -140 it reaches 3 after 11 calls and snaps to 0 on the 12th. From
	/// then on each call waits on CorrectFollowX, and the method returns true only on the call
	/// where X is aligned.
	/// </summary>
	public bool ReturntoEffectCamera(bool rotRight){
		Time.timeScale = 1;
		changeZoomOut += 0.2f;
		if (changeZoomOut >= 0){
			changeZoomOut = 0;
		}
		// The branch follows the side the swing went to: rotRight swung negative, so it comes back
		// upward.
		if(rotRight){
			if (angelRot >= 0f){
				angelRot = 0f;
				transform.localEulerAngles = new Vector3(cameraRotX, angelRot, 0);
		        if (CorrectFollowX())
		        {
		        	return true;
		        }
			}
			else {
				angelRot += 13f;
				transform.localEulerAngles = new Vector3(cameraRotX, angelRot, 0);
				Quaternion addRot1 = transform.transform.rotation;
				addRot1.x = 0;
				Vector3 look = addRot1 * new Vector3 (0, cameraPosY, cameraPosZ + changeVelua + changeZoomOut) + playerContorl.transform.position;
				transform.transform.position = look;
			}
        }
        else{
        	if (angelRot <= 0f){
				angelRot = 0f;
				transform.localEulerAngles = new Vector3(cameraRotX, angelRot, 0);
		        if (CorrectFollowX())
		        {
		        	return true;
		        }
			}
			else {
				angelRot -= 13f;
				transform.localEulerAngles = new Vector3(cameraRotX, angelRot, 0);
				Quaternion addRot1 = transform.transform.rotation;
				addRot1.x = 0;
				Vector3 look = addRot1 * new Vector3 (0, cameraPosY, cameraPosZ + changeVelua + changeZoomOut) + playerContorl.transform.position;
				transform.transform.position = look;
			}
        }
        
        return false;
	}
	
	/// <summary>
	/// Moves the camera X 0.3 per call toward followPlayerX and rebuilds Y and Z from the player
	/// position and base offsets only, without shake, height or S-wheel offsets. It returns true
	/// only on a call that finds X already equal. From 1.0 toward 0.4: 0.7, then 0.4 (snap), then
	/// true on the third call.
	/// </summary>
	private bool CorrectFollowX(){
		if (transform.position.x > followPlayerX){
			float pX = transform.position.x - 0.3f;
			if (pX <= followPlayerX){
				pX = followPlayerX;
				
			}
			Vector3 p = playerContorl.transform.position + new Vector3(0, cameraPosY, cameraPosZ + changeVelua + changeZoomOut);
            transform.position = new Vector3(pX, p.y, p.z);
		}
		else if (transform.position.x < followPlayerX){
			float pX = transform.position.x + 0.3f;
			if (pX >= followPlayerX){
				pX = followPlayerX;
				
			}
			Vector3 p = playerContorl.transform.position + new Vector3(0, cameraPosY, cameraPosZ + changeVelua + changeZoomOut);
            transform.position = new Vector3(pX, p.y, p.z);
		}
		else {
			// Alignment complete: the zoom-out offset is dropped here, so every mode that waits on
			// this method ends with changeZoomOut at 0.
			changeZoomOut = 0;
			Vector3 p = playerContorl.transform.position + new Vector3(0, cameraPosY, cameraPosZ + changeVelua + changeZoomOut);
			p.x = followPlayerX;
			transform.position = p;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Boost zoom. Outward, the camera pulls along Z with an accelerating step and slides X toward
	/// the target object. Return, it slides back to the normal lateral pose and drops changeVelua
	/// to its pre-boost value, then hands over to Common.
	/// </summary>
	public void BoostCamera(GameObject target){
		
		if (isOpenBoostC){
			// Snapshot taken once per boost: changeVelua to restore later, the full lateral X, and
			// the height that both branches hold.
			if (isInitBoost){
				tempBoostChangeVelua = changeVelua;
				tempBosstX = followPlayerX + shockX + changeWheelRX + changeWheelLX + SWheelPosX;
                isInitBoost = false;
                boostCarPosY = playerContorl.transform.position.y + cameraPosY + shockY + changeHigh + SWheelPosY;
			}
			
			Vector3 dis = playerContorl.transform.position + new Vector3(0, cameraPosY + shockY + changeHigh + SWheelPosY, cameraPosZ + changeVelua + SWheelPosZ);
            // Height stays at the snapshot value during the boost, so bumps in the player's Y do
            // not move the camera.
            dis.y = boostCarPosY;
            
            if (tempBosstX > target.transform.position.x){
            	tempBosstX -= 0.06f;
            	if (tempBosstX <= target.transform.position.x){
            		tempBosstX = target.transform.position.x;
            	}
            }
            else if (tempBosstX < target.transform.position.x){
            	tempBosstX += 0.06f;
            	if (tempBosstX >= target.transform.position.x){
            		tempBosstX = target.transform.position.x;
            	}
            }
            
            dis.x = tempBosstX;
            // The step grows 0.002 per call, so after n calls changeVelua has risen by 0.001 × n ×
            // (n + 1). Going from 0 to 28 takes about 167 calls.
            boostSpeed += 0.002f;
            if (changeVelua < 28f){
            	changeVelua += boostSpeed;
            }
            else {
            	changeVelua = 28f;
            	isBoostAlignment = true;
            }
            transform.position = dis;
            transform.localEulerAngles = new Vector3(cameraRotX + shockRotX, cameraRotY + shockRotY, 0 + shockRotZ);
		}
		else {
			// Resets any slow motion left by another mode.
			Time.timeScale = 1;
			
			Vector3 dis = playerContorl.transform.position + new Vector3(0, cameraPosY + shockY + changeHigh + SWheelPosY, cameraPosZ + changeVelua + SWheelPosZ);
            dis.y = boostCarPosY;
            
            // The return aims at the full normal lateral X, including shake, drift and S-wheel
            // offsets, and slides there 0.1 per call.
            float toX = followPlayerX + shockX + changeWheelRX + changeWheelLX + SWheelPosX;
            if (tempBosstX > toX){
            	tempBosstX -= 0.1f;
            	if (tempBosstX <= toX){
            		tempBosstX = toX;
            	}
            }
            else if (tempBosstX < toX){
            	tempBosstX += 0.1f;
            	if (tempBosstX >= toX){
            		tempBosstX = toX;
            	}
            }
            dis.x = tempBosstX;
            
            // Steps back 0.5 per call and snaps to the saved value once it is no longer above it,
            // which makes the exact equality check below possible.
            if (changeVelua > tempBoostChangeVelua){
            	changeVelua -= 0.5f;
            }
            else {
            	changeVelua = tempBoostChangeVelua;
            }
            transform.position = dis;
            transform.localEulerAngles = new Vector3(cameraRotX + shockRotX, cameraRotY + shockRotY, 0 + shockRotZ);
            
            // Completion needs both values exactly on target. Both are snapped above, so this
            // happens on the call where the slower of the two arrives.
            if (changeVelua == tempBoostChangeVelua && tempBosstX == toX){
            	carControl.curCameraType = CarControl.CameraType.Common;
            	isOpenBoostC = true;
            	isInitBoost = true;
            	boostSpeed = 0;
            }
		}
	}

	/// <summary>
	/// Main per-call chase update. It first advances the shakes, then updates changeVelua for zoom,
	/// acceleration or rest distance, then eases the leftover offsets and writes the standard pose.
	/// </summary>
	public void AdjustCamera(){
		if (isSharplyShockXY){
			// These fixed values replace any amplitudes set elsewhere: X ±0.03 in 0.02 steps, Y
			// ±0.06 in 0.04 steps.
			SetSharplyShockValue(0.03f,0.06f,0.02f,0.04f);
			SharplyShockXY();
			sharplyShockTime += Time.deltaTime;
			if (sharplyShockTime >= 0.5f){
				if (isOnlyOneSharplyShock){
					isOpenShockX = false;
                    isOpenShockY = false;
                    isOnlyOneSharplyShock = false;
				}
				isSharplyShockXY = false;
				sharplyShockTime = 0;
			}
		}
		else {
			// Normal small shake. Each one moves only while its isOpenShock flag is set.
			ShockCameraY();
	        ShockCameraX();
		}
		// The Y2 shake and the rotation shakes run every call, whichever X/Y shake was chosen
		// above.
		ShockCameraY2();
        ShockRotY();
        ShockRotX();
        ShockRotZ();
        
        //zoom camera
        if (carControl.isZoomCamera){
        	if (changeVelua <= 0.4f){
        		changeVelua += 0.09f * multiplier;
        	}
        	else {
        		carControl.isZoomCamera = false;
        	}
        }
        else{ //idle camera lerp
        	// Used only in the normal branch, where it is replaced by the rest distance.
        	float dis = -1f;
        	
            // Each active acceleration source runs the phase logic with its own depth, so two
            // sources active at once step the same phase twice in one call.
            if (carControl.isInAcceleratingRibbon){ // 가속띠
            	AccelerationCameraLogic(-2.5f);
            }
            
            // The super state uses the deepest target, -3.8 × multiplier.
            if (carControl.IsCarSuper){ // 5단계 무적
            	AccelerationCameraLogic(-3.8f);
            }
            
            if (carControl.isOpenAcceleration){ //force accleration
                if (carControl.accelerationLevel == 1){
                    AccelerationCameraLogic(-2.3f);
                }
                else if (carControl.accelerationLevel == 2){
                    AccelerationCameraLogic(-2.5f);
                }
                else if (carControl.accelerationLevel == 3){
                    AccelerationCameraLogic(-3.8f);
                }
                else {
                    // An acceleration level outside 1–3 skips the phase logic and pulls back in
                    // proportion to moveSpeedS every call.
                    changeVelua -= carControl.moveSpeedS * 0.07f * multiplier;
                }
            }
            
            // Rest distance is -0.8 × multiplier (-1.04 at multiplier 1.3). If the camera is
            // further back than that, it climbs with a ramping speed. Otherwise it moves back by
            // moveSpeedS × 0.015 × multiplier and clamps at the rest distance.
            if (!carControl.isOpenAcceleration && !carControl.isInAcceleratingRibbon && !carControl.IsCarSuper){ //normal      	
            	dis = -0.8f * multiplier;
            	if (changeVelua < dis){
            		// Starting the return from the last acceleration speed avoids a sudden stop.
            		// Zeroing accSpeed makes this handoff happen only once.
            		if (accSpeed != 0){
                        resetCameraSpeed = accSpeed;
                        accSpeed = 0;
            		}
                    resetCameraSpeed += accReturn;
                    if (resetCameraSpeed >= 0.03f){
                        resetCameraSpeed = 0.03f;
                    }
                    changeVelua += carControl.moveSpeedS * resetCameraSpeed * multiplier;
                }
                else{
                    changeVelua -= carControl.moveSpeedS * 0.015f * multiplier;
                    if (changeVelua <= dis){
                        changeVelua = dis;
                    }
                }
            }
        }
        // Offset easing runs before the pose is written, so the camera shows this call's reduced
        // offsets.
        CorrectOffsetPos();
        Vector3 pos = playerContorl.transform.position + new Vector3(0, cameraPosY + shockY + changeHigh + SWheelPosY, cameraPosZ + changeVelua + SWheelPosZ);
        pos.x = followPlayerX + shockX + changeWheelRX + changeWheelLX + SWheelPosX;
        transform.position = pos;
        transform.localEulerAngles = new Vector3(cameraRotX + shockRotX, cameraRotY + shockRotY, 0 + shockRotZ);
	}
	
	/// <summary>
	/// Standard chase pose around a given car position instead of the player object.
	/// </summary>
	public void ChangeCarCamera(Vector3 carPos){
		Vector3 pos = carPos + new Vector3(0, cameraPosY + shockY + changeHigh + SWheelPosY, cameraPosZ + changeVelua + SWheelPosZ);
        pos.x = followPlayerX + shockX + changeWheelRX + changeWheelLX + SWheelPosX;
        transform.position = pos;
        transform.localEulerAngles = new Vector3(cameraRotX + shockRotX, cameraRotY + shockRotY, 0 + shockRotZ);
    }
    
    /// <summary>
    /// AccelerationCameraLogic never leaves the Hold phase by itself, so call this before the next
    /// acceleration zoom should play its Go and Return phases again.
    /// </summary>
    public void ResetTriggerAcceleration(){
    	curTriggerAccelerationType = TriggerAccelerationType.Go;
    	accSpeed = 0f;
    	resetCameraSpeed = 0f;
    }

    /// <summary>
    /// Three-phase zoom toward a target depth of dis × multiplier. Go pulls back until 1 past the
    /// target, Return eases forward until 1 short of it, and Hold pins it there. With dis -2.5 and
    /// multiplier 1: Go until below -3.5, Return until above -1.5, then hold at -1.5.
    /// </summary>
    private void AccelerationCameraLogic(float dis){
        switch(curTriggerAccelerationType){
        case TriggerAccelerationType.Go:
            // The call that detects the crossing only switches phase and clears the ramp speed; it
            // does not move the camera.
            if (changeVelua < dis * multiplier - 1f){
                curTriggerAccelerationType = TriggerAccelerationType.Return;
                accSpeed = 0;
            }else{
                accSpeed += accGo;
                if (accSpeed >= 0.035f){
                    accSpeed = 0.035f;
                }
                changeVelua -= carControl.moveSpeedS * accSpeed * multiplier;
            }
            break;
        // The Return ramp starts from 0 and grows by accReturn to 0.02, so the forward motion
        // starts slowly.
        case TriggerAccelerationType.Return:
            if (changeVelua > dis * multiplier + 1f){
                curTriggerAccelerationType = TriggerAccelerationType.Hold;
                accSpeed = 0;
            }else{
                accSpeed += accReturn;
                if (accSpeed >= 0.02f){
                    accSpeed = 0.02f;
                }
                changeVelua += carControl.moveSpeedS * accSpeed * multiplier;
            }
            break;
        // Hold writes the value every call, so the distance stays fixed while this source is
        // active.
        case TriggerAccelerationType.Hold:
            changeVelua = dis * multiplier + 1f;
            break;
        }
    }

	/// <summary>
	/// Eases the leftover offsets back each call, snapping at 0: height and S-wheel X by 0.2,
	/// S-wheel Y and Z by 0.1. An S-wheel X offset of 1.0 is gone after 5 calls.
	/// </summary>
	private void CorrectOffsetPos(){
		//change higher camera
		if (changeHigh < 0)
        {
            changeHigh += 0.2f;
            if (changeHigh >= 0)
            {
                changeHigh = 0;
            }
        }
        else if (changeHigh > 0)
        {
            changeHigh -= 0.2f;
            if (changeHigh <= 0)
            {
                changeHigh = 0;
            }
        }
        //change rotation camera
        if (cameraRotY < SaveRotY + 360)
        {
            cameraRotY += 0.2f;
            if (cameraRotY >= 360)
            {
                cameraRotY = SaveRotY;
            }
        }
        else if (cameraRotY > SaveRotY)
        {
            cameraRotY -= 0.2f;
            if (cameraRotY <= 0)
            {
                cameraRotY = SaveRotY;
            }
        }
        
        //change s_wheel
        if (SWheelPosX < 0){
            // The S-wheel offsets left by SWheelCamera fade out here, so the handover from the
            // S-section pose to the chase pose is smooth.
            SWheelPosX += 0.2f;
            if(SWheelPosX >= 0){
                SWheelPosX = 0;
            }
        }else if(SWheelPosX > 0){
            SWheelPosX -= 0.2f;
            if(SWheelPosX <= 0){
                SWheelPosX = 0;
            }   
        }
        
        //SWheelPosY
        if (SWheelPosY < 0){
            SWheelPosY += 0.1f;
            if(SWheelPosY >= 0){
                SWheelPosY = 0;
            }
        }else if(SWheelPosY > 0){
            SWheelPosY -= 0.1f;
            if(SWheelPosY <= 0){
                SWheelPosY = 0;
            }   
        }
        
        //SWheelPosZ
        if (SWheelPosZ < 0){
            SWheelPosZ += 0.1f;
            if(SWheelPosZ >= 0){
                SWheelPosZ = 0;
            }
        }else if(SWheelPosZ > 0){
            SWheelPosZ -= 0.1f;
            if(SWheelPosZ <= 0){
                SWheelPosZ = 0;
            }   
        }
	}
	
	/// <summary>
	/// Sets amplitudes and per-call steps for SharplyShockXY. AdjustCamera overwrites them during
	/// its strong shake.
	/// </summary>
	public void SetSharplyShockValue(float maxX,float maxY,float speedX,float speedY){
		shockMaxX = maxX;
		shockMaxY = maxY;
		shockSpeedX = speedX;
		shockSpeedY = speedY;
	}
	
	/// <summary>
	/// Triangle wave between -max and +max on each axis. With X max 0.03 and step 0.02: 0 → -0.02 →
	/// -0.03 (flip) → -0.01 → 0.01 → 0.03 (flip).
	/// </summary>
	public void SharplyShockXY(){/// X = 0.03f, Y = 0.06f
        if (isOpenShockX)
        {
            if (isShockLeft){ //Left or Right
                shockX -= shockSpeedX;
                if (shockX <= -shockMaxX)
                {
                    shockX = -shockMaxX;
                    isShockLeft = false;
                }
            }else{
                shockX += shockSpeedX;
                if (shockX >= shockMaxX)
                {
                    shockX = shockMaxX;
                    isShockLeft = true;
                }
            }
        }
        // The Y wave starts upward when isShockDown is true and flips at each bound.
        if (isOpenShockY)
        {
            if (isShockDown) // DOWN or UP
            {
                shockY += shockSpeedY;
                if (shockY >= shockMaxY)
                {
                    isShockDown = false;
                    shockY = shockMaxY;
                }
            }else{
                shockY -= shockSpeedY;
                if (shockY <= -shockMaxY)
                {
                    shockY = -shockMaxY;
                    isShockDown = true;
                }
            }
        }
	}
	
///////////////////////////////////////////////////////////////////////
// Shock ///////////
///////////////////////////////////////////////////////////////////////

    public void ShockCameraX()
    {
        // Small X shake between -0.015 and 0.015 in 0.008 steps: 0 → -0.008 → -0.015 (flip) →
        // -0.007 → 0.001 → 0.009 → 0.015 (flip).
        if (isOpenShockX)
        {
            if (isShockLeft)
            {
                shockX -= 0.008f;
                if (shockX <= -0.015f)
                {
                    shockX = -0.015f;
                    isShockLeft = false;
                }
            }
            else
            {
                shockX += 0.008f;
                if (shockX >= 0.015f)
                {
                    shockX = 0.015f;
                    isShockLeft = true;
                }
            }
        }
    }
    
    /// <summary>
    /// Bounce that stays at or above 0. It rises 0.018 per call to 0.035, then falls 0.01 per call:
    /// 0 → 0.018 → 0.035 → 0.025 → 0.015 → 0.005 → 0.
    /// </summary>
    public void ShockCameraY()
    {
        if (isOpenShockY)
        {
            if (isShockDown)
            {
                shockY += 0.018f;
                if (shockY >= 0.035f)
                {
                    isShockDown = false;
                    shockY = 0.035f;
                }
            }
            else
            {
                shockY -= 0.01f;
                if (shockY <= 0)
                {
                    shockY = 0;
                    isShockDown = true;
                }
            }
        }
    }
    /// <summary>
    /// Slower, smaller bob. It rises 0.001 per call to 0.018, drops at once to 0.01, then falls
    /// 0.002 per call to 0. AdjustCamera and both drift methods call it, so it runs whenever
    /// isOpenShockY2 is set.
    /// </summary>
    public void ShockCameraY2()
    {
        if (isOpenShockY2)
        {
            if (isShockDown)
            {
                shockY += 0.001f;
                if (shockY >= 0.018f)
                {
                    isShockDown = false;
                    shockY = 0.01f;
                }
            }
            else
            {
                shockY -= 0.002f;
                if (shockY <= 0)
                {
                    shockY = 0;
                    isShockDown = true;
                }
            }
        }
    }
    /// <summary>
    /// Yaw shake between -4 and 4 degrees in 0.7 steps. From 0 it takes 6 calls to reach the bound
    /// (-4.2 clamps to -4).
    /// </summary>
    public void ShockRotY()
    {
        if (isOpenRotY)
        {
            if (isRotLeft)
            {
                shockRotY -= 0.7f;
                if (shockRotY <= -4)
                {
                    shockRotY = -4;
                    isRotLeft = false;
                }
            }
            else
            {
                shockRotY += 0.7f;
                if (shockRotY >= 4)
                {
                    shockRotY = 4;
                    isRotLeft = true;
                }
            }
        }
    }

    /// <summary>
    /// Pitch shake between -3 and 3 degrees in 0.5 steps, starting negative when isRotDonw is true.
    /// </summary>
    public void ShockRotX()
    {
        if (isOpenRotX)
        {
            if (isRotDonw)
            {
                shockRotX -= 0.5f;
                if (shockRotX <= -3)
                {
                    shockRotX = -3;
                    isRotDonw = false;
                }
            }
            else
            {
                shockRotX += 0.5f;
                if (shockRotX >= 3)
                {
                    shockRotX = 3;
                    isRotDonw = true;
                }
            }
        }
    }
    /// <summary>
    /// Z tilt between -2.5 and 2.5 degrees in 0.5 steps, starting positive when isRotInclinedLeft
    /// is true.
    /// </summary>
    public void ShockRotZ()
    {
        if (isOpenRotZ)
        {
            if (isRotInclinedLeft)
            {
                shockRotZ += 0.5f;
                if (shockRotZ >= 2.5f)
                {
                    shockRotZ = 2.5f;
                    isRotInclinedLeft = false;
                }
            }
            else
            {
                shockRotZ -= 0.5f;
                if (shockRotZ <= -2.5)
                {
                    shockRotZ = -2.5f;
                    isRotInclinedLeft = true;
                }
            }
        }
    }

    /// <summary>
    /// Jump camera with three sub-states on carControl. Its pose uses only changeHigh, changeVelua
    /// and changeRotX, with yaw 0 and no shake or drift offsets.
    /// </summary>
    public void JumpCamera()
    {
        switch (carControl.curJumpCameraType)
        {
            case CarControl.JumpCameraType.Common:
            	// Once the car is neither rising nor falling, the mode hands back to Common. The
            	// movement below still runs on this call.
            	if (!carControl.isGoUp && !carControl.isGoDown){
            		carControl.curJumpCameraType = CarControl.JumpCameraType.Common;
            		carControl.curCameraType = CarControl.CameraType.Common;
            	}
                // While changeVelua is at least -3, each call pulls back 0.06, rises 0.04 and
                // pitches 0.08 up to 20 degrees. From 0, about 51 calls reach past -3.
                if (changeVelua >= -3)
                {
                    changeVelua -= 0.06f;
                    changeHigh += 0.04f;
                    changeRotX += 0.08f;
                    if (changeRotX >= 20)
                    {
                        changeRotX = 20;
                    }
                }
                break;

            case CarControl.JumpCameraType.JumpZoom: //앞 속도 빨라짐 (상태1) 첫 점프
                // First jump: moves forward by moveSpeedS × 0.1 per call until changeVelua passes
                // 0, then switches to Common.
                if (changeVelua <= 0)
                {
                    changeVelua += carControl.moveSpeedS * 0.1f;
                }
                else
                {
                    carControl.curJumpCameraType = CarControl.JumpCameraType.Common;
                }
                // Also leaves this state early when the car is falling and already below
                // groundHigh.
                if (carControl.groundHigh > carControl.transform.position.y && carControl.isGoDown)
                {
                    carControl.curJumpCameraType = CarControl.JumpCameraType.Common;
                }
                break;

            case CarControl.JumpCameraType.ShakeCamera: //카메라 휘청거림 (상태2) //첫 충돌 후
                // After the first impact, while changeVelua is at or below -1, each call moves
                // forward 0.32, drops height 0.5 to a floor of -0.6 and lowers the extra pitch
                // 0.32 to a floor of 0.
                if (changeVelua <= -1)
                {
                    changeVelua += 0.32f;
                    changeHigh -= 0.5f;
                    if (changeHigh <= -0.6f)
                    {
                        changeHigh = -0.6f;
                    }
                    changeRotX -= 0.32f;
                    if (changeRotX <= 0)
                    {
                        changeRotX = 0;
                    }
                }
                else
                {
                	// Ends the jump: clears the pitch, hands over to Common and starts a tail
                	// shock so the landing shakes.
                	changeRotX = 0;
                    carControl.curJumpCameraType = CarControl.JumpCameraType.Common;
                	carControl.curCameraType = CarControl.CameraType.Common;
                	OpenCollideShockTail();
                }
                break;
        }

        // Camera X stays at followPlayerX while Y and Z follow the player.
        Vector3 pos = playerContorl.transform.position + new Vector3(0, cameraPosY + changeHigh, cameraPosZ + changeVelua);
        pos.x = followPlayerX;
        transform.position = pos;
        transform.localEulerAngles = new Vector3(cameraRotX + changeRotX, 0, 0);
    }
    
    /// <summary>
    /// S-section camera. It looks at the car but keeps only the yaw, then orbits the offset around
    /// the player position with X moved to followPlayerX.
    /// </summary>
    public void SWheelCamera(){
    	transform.LookAt(carControl.transform.position);
    	transform.localEulerAngles = new Vector3(cameraRotX, transform.localEulerAngles.y, 0);
    	Quaternion addRot1 = transform.transform.rotation;
        addRot1.x = 0;
        Vector3 playerPos = playerContorl.transform.position;
        playerPos.x = followPlayerX;
        Vector3 look = addRot1 * new Vector3(0, cameraPosY, cameraPosZ + changeVelua) + playerPos;
        transform.transform.position = look;
        
        // Stores the yaw and the gap between this pose and the standard formula in the SWheelPos
        // offsets. When normal following resumes, the standard pose lands in the same spot (apart
        // from shake, height and drift), and CorrectOffsetPos fades the gap out.
        cameraRotY = transform.localEulerAngles.y;
        SWheelPosX = transform.transform.position.x - followPlayerX;
        SWheelPosY = transform.transform.position.y - cameraPosY - playerPos.y;
        SWheelPosZ = transform.transform.position.z - (cameraPosZ + changeVelua) - playerPos.z;
    }
    
    /// <summary>
    /// Turns both clamps back on. Call this before a new tortuous section so the clamps apply from
    /// its start.
    /// </summary>
    public void ResetTortuousFixationVelua(){
    	isTortuousFixationX = true;
    	isTortuousFixationY = true;
    }
    
    /// <summary>
    /// Public flag; no method in this class reads it.
    /// </summary>
    public bool isOpenTortuousFollow {get;set;}
    
    /// <summary>
    /// Delegates to TempTortuousCamera.
    /// </summary>
    public void TortuousCamera(){
    	TempTortuousCamera();
    }
    
    /// <summary>
    /// Puts the camera at followPlayerX, base Z behind the player and a height that follows the
    /// car, then looks at the player. The clamped angles are copied into cameraRotX/Y so later
    /// modes continue from this pose.
    /// </summary>
    public void TempTortuousCamera(){
    	Vector3 pos = new Vector3(followPlayerX,cameraPosY + 0.3f,cameraPosZ + changeVelua + playerContorl.transform.position.z);
    	// Height is car Y plus cameraPosY, capped at 20 × cameraPosY. With cameraPosY 2, the cap
    	// is 40.
    	float y = carControl.transform.position.y + cameraPosY;
    	if (y >= cameraPosY * 20){
    		y = cameraPosY * 20;
    	}
    	pos.y = y;
    	transform.position = pos;
    	
    	// LookAt sets the full rotation, so the clamps below work on angles read back in the 0–360
    	// range.
    	transform.LookAt(playerContorl.transform);

    	// A pitch read as 180 or more means the camera is looking upward. That turns the 14 degree
    	// pitch cap off for the rest of the section.
    	if (transform.localEulerAngles.x >= 180){
    		isTortuousFixationX = false;
    	}
    	if (isTortuousFixationX){
	    	if (transform.localEulerAngles.x >= 14){
	    		transform.localEulerAngles = new Vector3(14,transform.localEulerAngles.y,transform.localEulerAngles.z);
	    	}
    	}
    	//fixation Y
    	if (transform.localEulerAngles.y >= 0){
    		// The y >= 0 test always holds for angles read in 0–360, so the clamp switches off the
    		// first time yaw is 180 or less. Until then yaw is forced to 0.
    		if (transform.localEulerAngles.y <= 180){
    			isTortuousFixationY = false;
    		}
    	}
    	if (isTortuousFixationY){
    		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,0,transform.localEulerAngles.z);
    	}
    	// Later modes start from these base angles, so cameraRotX/Y keep the tortuous pose after
    	// this section.
    	cameraRotX = transform.localEulerAngles.x;
    	cameraRotY = transform.localEulerAngles.y;
    }

//drifting
    public void DriftingZoomInCamera()
    {
        // Moves forward 0.5 per call until changeVelua reaches 0, writing a pose without shake or
        // height offsets.
        changeVelua += 0.5f;
        if (changeVelua >= 0)
        {
            changeVelua = 0;
        }
        Vector3 pos = playerContorl.transform.position + new Vector3(0, cameraPosY, cameraPosZ + changeVelua);
        pos.x = followPlayerX;
        transform.position = pos;
    }
    /// <summary>
    /// Drift zoom-out. Each call pulls back 0.02 × multiplier down to -4 × multiplier and slides
    /// sideways 0.02: RX toward +2.0 for right drifts, LX toward -2.0 for left. With multiplier 1
    /// from 0, depth takes 200 calls and lateral offset takes 100.
    /// </summary>
    public void DriftingZoomOutCamera(bool isRight)
    {
        ShockCameraY2();
        // The lateral limit is 0.625 × 3.2 = 2.0 for every camera type, while the depth limit
        // scales with the multiplier.
        float maxXOffset = 0.625f * 3.2f;
        float maxZOffset = -4f * multiplier;
        if (isRight)
        {
            changeVelua -= 0.02f  * multiplier;
            changeWheelRX += 0.02f * 1;
            if (changeWheelRX >= maxXOffset)
            {
                changeWheelRX = maxXOffset;
            }
            if (changeVelua <= maxZOffset)
            {
                changeVelua = maxZOffset;
            }
            Vector3 pos = playerContorl.transform.position + new Vector3(0, cameraPosY + shockY, cameraPosZ + changeVelua);
            pos.x = changeWheelRX + followPlayerX;
            transform.position = pos;
        }
        else
        {
            changeVelua -= 0.02f * multiplier;
            changeWheelLX -= 0.02f * 1;
            if (changeWheelLX <= -maxXOffset)
            {
                changeWheelLX = -maxXOffset;
            }
            if (changeVelua <= maxZOffset)
            {
                changeVelua = maxZOffset;
            }
            Vector3 pos = playerContorl.transform.position + new Vector3(0, cameraPosY + shockY, cameraPosZ + changeVelua);
            pos.x = changeWheelLX + followPlayerX;
            transform.position = pos;
        }
    }

    /// <summary>
    /// Reverses the drift at 0.03 × multiplier forward and 0.023 sideways per call until both reach
    /// 0. A lateral offset of 2.0 needs 87 calls.
    /// </summary>
    public void DriftingZoomEndCamera(bool isRight)
    {
        ShockCameraY2();
        if (isRight)
        {
            changeVelua += 0.03f * multiplier;
            changeWheelRX -= 0.023f * 1;
            if (changeWheelRX <= 0)
            {
                changeWheelRX = 0;
            }
            if (changeVelua >= 0)
            {
                changeVelua = 0;
            }
            Vector3 pos = playerContorl.transform.position + new Vector3(0, cameraPosY + shockY, cameraPosZ + changeVelua);
            pos.x = changeWheelRX + followPlayerX;
            transform.position = pos;
        }
        else
        {
            changeVelua += 0.03f * multiplier;
            changeWheelLX += 0.023f * 1;
            if (changeWheelLX >= 0)
            {
                changeWheelLX = 0;
            }
            if (changeVelua >= 0)
            {
                changeVelua = 0;
            }
            Vector3 pos = playerContorl.transform.position + new Vector3(0, cameraPosY + shockY, cameraPosZ + changeVelua);
            pos.x = changeWheelLX + followPlayerX;
            transform.position = pos;
        }
    }
    
    /// <summary>
    /// Eases drift offsets during FixedUpdate recovery, one side per step. LX moves only on steps
    /// where RX is not above 0.
    /// </summary>
    private void ResetChangeWheel(){
    	if (changeWheelRX > 0)
        {
            changeWheelRX -= 0.023f * 1f;
            if (changeWheelRX <= 0)
            {
                changeWheelRX = 0;
            }
        }
        else if (changeWheelLX < 0)
        {
            changeWheelLX += 0.023f * 1f;
            if (changeWheelLX >= 0)
            {
                changeWheelLX = 0;
            }
        }
    }

	/// <summary>
	/// Start-of-race sweep (only type 0). It starts high and far behind (height 15, Z 60, pitch 30,
	/// yaw 300). In the first 2 s of GameTime, pitch, Z and height close 0.4% of the initial gap
	/// per call (about 250 calls) while yaw turns 0.7 per call. After 2 s, new steps of 3% of the
	/// remaining gap apply, and yaw is stepped toward cameraRotY + shockRotY + 360.
	/// </summary>
	public void BeginEffectCamera(){
		switch(beginCameraType){
		case 0:
			// Step sizes are fixed at 0.4% of the gap measured here. With a chase Z of -5, the Z
			// step is (60 + 5) × 0.004 = 0.26.
			if (isInitOne){
				beginAngleX = 50;
				beginAngleY = 300;
				beginPosY = 15;
				beginPosZ = 60;
				beginAngleX = 30;
				tempBeginPosZ= (beginPosZ - (cameraPosZ + changeVelua)) * 0.004f;
				tempBeginPosY= (beginPosY - (cameraPosY + shockY + changeHigh)) * 0.004f;
				tempBeginAngleX = (beginAngleX - (cameraRotX + shockRotX)) * 0.004f;
				isInitOne = false;
			}
			
			// Pitch, Z and height only ever decrease, and only while above their chase values;
			// each snaps onto the chase value when it crosses.
			if (beginAngleX > cameraRotX + shockRotX){
				beginAngleX -= tempBeginAngleX;
				if (beginAngleX <= cameraRotX + shockRotX){
					beginAngleX = cameraRotX + shockRotX;
				}
			}
			if (beginPosZ > cameraPosZ + changeVelua){
				beginPosZ -= tempBeginPosZ;
				if (beginPosZ <= cameraPosZ + changeVelua){
					beginPosZ = cameraPosZ + changeVelua;
				}
			}
			
			if (beginPosY > cameraPosY + shockY + changeHigh){
				beginPosY -= tempBeginPosY;
				if (beginPosY <= cameraPosY + shockY + changeHigh){
					beginPosY = cameraPosY + shockY + changeHigh;
				}
			}
			
			// The second-phase steps are taken once from the gaps left at the 2 s mark, so all
			// values finish in about 34 calls.
			if (StaticInfo.GameTime > 2f){
				if (isInitTwo){
					tempBeginAngleY = (360 - beginAngleY - (cameraRotY + shockRotY)) * 0.03f;
					tempBeginPosZ= (beginPosZ - (cameraPosZ + changeVelua)) * 0.03f;
					tempBeginPosY= (beginPosY - (cameraPosY + shockY + changeHigh)) * 0.03f;
					tempBeginAngleX = (beginAngleX - (cameraRotX + shockRotX)) * 0.03f;
					isInitTwo = false;
				}
				// Yaw is compared against the target plus 360 because the sweep keeps it in the
				// 300+ range. Each branch snaps onto that value when the fixed step crosses it.
				if (beginAngleY > cameraRotY + shockRotY + 360){
					beginAngleY += tempBeginAngleY;
					if (beginAngleY <= cameraRotY + shockRotY + 360){
						beginAngleY = cameraRotY + shockRotY + 360;
					}
				}
				else if (beginAngleY < cameraRotY + shockRotY + 360){
					beginAngleY += tempBeginAngleY;
					if (beginAngleY >= cameraRotY + shockRotY + 360){
						beginAngleY = cameraRotY + shockRotY + 360;
					}
				}
			}
			else if (StaticInfo.GameTime > 0){
				// Before the 2 s mark, yaw turns steadily without a target.
				beginAngleY += 0.7f;
			}
			
			// Position uses the sweep's own height and Z, with X from the follow target and drift
			// offsets.
			Vector3 look = playerContorl.transform.position + new Vector3(0, beginPosY, beginPosZ);
	        look.x = followPlayerX + shockX + changeWheelRX + changeWheelLX;
	        transform.position = look;
	        transform.localEulerAngles = new Vector3(beginAngleX, beginAngleY, 0 + shockRotZ);
			break;
		}
	}
	
	/// <summary>
	/// Holds the chase pose without S-wheel offsets. It returns early when there is no player
	/// object.
	/// </summary>
	public void BeginStopCamera(){
		if (playerContorl == null){
			return;
		}
		Vector3 pos = playerContorl.transform.position + new Vector3(0, cameraPosY + shockY + changeHigh, cameraPosZ + changeVelua);
        pos.x = followPlayerX + shockX + changeWheelRX + changeWheelLX;
        transform.position = pos;
        transform.localEulerAngles = new Vector3(cameraRotX + shockRotX, cameraRotY + shockRotY, 0 + shockRotZ);
    }
    
    /// <summary>
    /// Resets the timer and the extra pitch so the next DieEffectCamera call captures a new look
    /// direction.
    /// </summary>
    public void ResetDieCameraTimeCount(){
    	dieCameraTimeCount = 0;
    	dieLookRotX = 0;
    }
    
    
    /// <summary>
    /// Death camera. The first call looks at the target and records the angles. Each call adds 0.2
    /// degrees of extra pitch up to 20 (100 calls) and orbits the player with an offset 1 higher
    /// and -6 × multiplier further along the rotated Z.
    /// </summary>
    public void DieEffectCamera(Transform target){
    	dieLookPosY = 1f;
    	dieLookPosZ = -6f * multiplier;
    	// Only the first call after ResetDieCameraTimeCount uses LookAt; later calls keep that
    	// direction.
    	if (dieCameraTimeCount == 0){
			transform.LookAt (target);
			lookX = transform.localEulerAngles.x;
			lookY = transform.localEulerAngles.y;
    	}
		dieLookRotX += 0.2f;
    	if (dieLookRotX >= 20f){
    		dieLookRotX = 20f;
    	}
    	dieCameraTimeCount += Time.deltaTime;
		transform.localEulerAngles = new Vector3 (lookX + dieLookRotX, lookY, 0);
		Quaternion addRot1 = transform.transform.rotation;
		// The full rotation is used here, without clearing the quaternion x, so the offset tilts
		// with the added pitch.
		Vector3 look = addRot1 * new Vector3 (0, cameraPosY + dieLookPosY, cameraPosZ + changeVelua + dieLookPosZ) + playerContorl.transform.position;
		transform.transform.position = look;
    }
    
    /// <summary>
    /// Fixed end pose with pitch 30 and yaw 180. Rotating (0, 0, -8) this way puts the camera about
    /// (0, 4, 6.93) from the player, facing back and down toward it.
    /// </summary>
    public void GameEndCamera(){
    	transform.localEulerAngles = new Vector3 (30, 180, 0);
		Quaternion addRot1 = transform.transform.rotation;
		Vector3 look = addRot1 * new Vector3 (0, 0, -8) + playerContorl.transform.position;
		transform.transform.position = look;
    }

	/// <summary>
	/// When set, guide positions are relative to this object; when null, they are world positions.
	/// </summary>
	private GameObject followConfigParent {get;set;}
	
	/// <summary>
	/// End position and end euler angles of the current guide entry. MoveConfigCamera compares
	/// against them to finish a move.
	/// </summary>
	private Vector3 toPos{get;set;}
	private Vector3 toRot{get;set;}
    /// <summary>
    /// Replaces the playlist and restarts from its first entry. Every index must be valid for
    /// StaticInfo.GuideCameraConfig.
    /// </summary>
    public void InitGuideCameraConfig(int[] mcIndex){
    	moveConfigIndex = mcIndex;
    	moveConfigID = 0;
    	InitMoveConfig();
    }
    /// <summary>
    /// Sets the follow object before starting. The single-argument overload keeps whichever follow
    /// object was set last.
    /// </summary>
    public void InitGuideCameraConfig(int[] mcIndex,GameObject followObj){
    	followConfigParent = followObj;
    	InitGuideCameraConfig(mcIndex);
    }
    
    /// <summary>
    /// Loads the current guide entry. Two helper objects are created when missing: posTran's
    /// position holds the camera offset and rotTran's position holds euler angles, each moved in a
    /// straight line.
    /// </summary>
    private void InitMoveConfig(){
    	if (posTran == null){
    		GameObject obj = new GameObject("posTran");
    		obj.transform.position = Vector3.zero;
    		obj.transform.eulerAngles = Vector3.zero;
    		posTran = obj.transform;
    	}
    	if (rotTran == null){
    		GameObject obj = new GameObject("rotTran");
    		obj.transform.position = Vector3.zero;
    		obj.transform.eulerAngles = Vector3.zero;
    		rotTran = obj.transform;
    	}
    	// Start and end values are read as three-element arrays.
    	GuideCameraConfig gccInfo = StaticInfo.GuideCameraConfig[moveConfigIndex[moveConfigID]];
		float[] startPos = gccInfo.StartPos;
		float[] toPosArray = gccInfo.ToPos;
		posMoveTime = gccInfo.PosMoveTime;
		float[] startRot = gccInfo.StartRot;
		float[] toRotArray = gccInfo.ToRot;
		rotMoveTime = gccInfo.RotMoveTime;
		Vector3 fromPosition = new Vector3(startPos[0],startPos[1],startPos[2]);
		toPos = new Vector3(toPosArray[0],toPosArray[1],toPosArray[2]);
		posDir = (toPos - fromPosition).normalized;
		Vector3 fromRotation = new Vector3(startRot[0],startRot[1],startRot[2]);
		toRot = new Vector3(toRotArray[0],toRotArray[1],toRotArray[2]);
		rotDir = (toRot - fromRotation).normalized;
		// Step per call is distance ÷ move time ÷ 33. A distance of 10 over 2 gives about 0.1515
		// per call. If start equals end, the direction is the zero vector, and the move finishes
		// on its first check.
		posSpeed = Vector3.Distance(toPos,fromPosition);
		posSpeed /= posMoveTime;
		posSpeed /= 33;
		rotSpeed = Vector3.Distance(toRot,fromRotation);
		rotSpeed /= rotMoveTime;
		rotSpeed /= 33;
		// Helpers start at the entry's start values and have zero rotation, so Translate moves
		// them along world axes.
		posTran.position = fromPosition;
		rotTran.position = fromRotation;
		isFinishPos = false;
		isFinishRot = false;
    }
    
    /// <summary>
    /// Call once per step while a guide plays. Each helper moves one step along its direction until
    /// it is within one step of its target; it is not snapped onto the target.
    /// </summary>
    public void MoveConfigCamera(){
    	if (!isFinishPos){
			posTran.Translate(posDir * posSpeed);
			// The within-one-step test stops the helper before it overshoots by more than a step.
			if (Vector3.Distance(posTran.position,toPos) <= posSpeed){
				isFinishPos = true;
			}
    	}
    	
    	if(!isFinishRot){
			rotTran.Translate(rotDir * rotSpeed);
    		if (Vector3.Distance(rotTran.position,toRot) <= rotSpeed){
				isFinishRot = true;
			}
    	}
		ConfigCamera();
    }
    
    /// <summary>
    /// Applies the helpers to the camera and advances the playlist. It returns at once after the
    /// helpers are destroyed.
    /// </summary>
    private void ConfigCamera(){
    	if (posTran == null || rotTran == null){
    		return;
    	}
    	// rotTran's position holds euler angles. The offset in posTran is rotated by the full
    	// rotation, with no quaternion x clearing.
    	transform.localEulerAngles = rotTran.position;
		Quaternion rotation = transform.transform.rotation;
		Vector3 pos = Vector3.zero;
		if (followConfigParent == null){
			pos = rotation * posTran.position;
		}
		else {
			pos = rotation * posTran.position + followConfigParent.transform.position;
		}
		transform.position = pos;
		
		// Move times count down with Time.deltaTime, separately from the step movement.
		rotMoveTime -= Time.deltaTime;
		posMoveTime -= Time.deltaTime;
		// The next entry loads only after both times have run out and both moves have arrived,
		// whichever takes longer.
		if (rotMoveTime <= 0 && posMoveTime <= 0){
			if (isFinishPos && isFinishRot){
				moveConfigID ++;
				if (moveConfigID <= moveConfigIndex.Length - 1){
					InitMoveConfig();
				}
				else {
					// After the last entry the helpers are destroyed. Unity then treats the
					// references as null, so InitMoveConfig creates new helpers for the next
					// playlist.
					Destroy(posTran.gameObject);
					Destroy(rotTran.gameObject);
				}
			}
		}
    }
    
	/// <summary>
	/// Position in moveConfigIndex. It goes past the last index when the playlist ends.
	/// </summary>
	private int moveConfigID;
	/// <summary>
	/// Remaining time of the current entry's position and rotation moves.
	/// </summary>
	private float posMoveTime;
	private float rotMoveTime;
	
	private bool isFinishPos;
	private bool isFinishRot;
    
    /// <summary>
    /// Per-call distances and unit directions for the two helpers, set in InitMoveConfig.
    /// </summary>
    private float posSpeed;
    private float rotSpeed;
    private Vector3 posDir;
    private Vector3 rotDir;
    private Transform posTran;
    private Transform rotTran;
}
