/*
 * Drives an NPC vehicle's reactions to track objects: slopes, spiral ramps, turn wheels, S-shaped
 * wheels, lane branches, pickups and barriers. FixedUpdate binds the NpcControl found on the
 * parent transform. On each physics step it then ends spiral climbs, lowers the vehicle off slopes
 * that have been deactivated, and applies lane positions from branches. OnTriggerEnter,
 * OnTriggerStay and OnTriggerExit pass each collider to the Get handlers, which match it by object
 * name or tag. Most state lives on the NpcControl (turn flags, wheelID, groundHigh, path indices).
 * GetBranch stores branch colliders, and BranchLogic reads them on the next FixedUpdate. Pickup
 * handlers destroy the prop, and most of them also remove it from brain.propLists first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// NPC过坡脚本
/// </summary>
public class NpcCheckJump : CarCheckJump
{
    //NPC脚本
    private NpcControl npcControl;
    /// <summary>
    /// 有分岔时的分岔右碰撞盒变量
    /// </summary>
    private BranchCollider branchColliderR;

    /// <summary>
    /// 有分岔时的分岔左碰撞盒变量
    /// </summary>
    private BranchCollider branchColliderL;

    /// <summary>
    /// 有分岔时的分岔后碰撞盒变量
    /// </summary>
    private BranchCollider branchColliderEnd;

    /// <summary>
    /// NPC的AI等级列表
    /// </summary>
    private static Dictionary<string, int> abl;

    /// <summary>
    /// 设置CarControl需要用到的继承类
    /// </summary>
    /// <param name="ctrl">APC操作载具NpcControl</param>
    public bool SetNpcControl(CarControl ctrl)
    {
        // A null control returns false and leaves npcControl as it was, so FixedUpdate tries the
        // binding again on the next step.
        if (ctrl == null)
        {
            return false;
        }
        // Only a CarControl that is an NpcControl is accepted; any other subclass returns false
        // without changing npcControl.
        if (!(ctrl is NpcControl))
        {
            return false;
        }
        try
        {
            this.npcControl = (NpcControl)ctrl;
            return true;
        }
        catch (MissingComponentException)
        {
            return false;        
        }
    
    }

	void Start ()
    {
    }
	
	void FixedUpdate ()
	{
        // carContorl is not declared in this class, so it is inherited. It is looked up on the
        // parent transform. If the parent has no NpcControl, GetComponent gives null,
        // SetNpcControl returns false, and the lookup runs again next step.
        if (carContorl == null)
        {
            //载具控制脚本访问获取
            carContorl = transform.parent.GetComponent<NpcControl>();
            SetNpcControl(carContorl);
        }
        // Covers a carContorl that is already set while npcControl is still unset, a case the
        // block above skips.
        if (this.npcControl == null)
        {
            SetNpcControl(carContorl);
        }

        // The pause check comes after binding, so binding still happens while paused, but the
        // spiral, slope and branch logic freezes. Inside the spiral block, once the vehicle's y
        // rises above upGroudHight, groundHigh is fixed to that height and the climb flag is
        // cleared. Clearing the flag makes this happen only once per climb.
        if (StaticInfo.IsPauseGame) return;

        //如果是螺旋坡下坡
        if (isUpSpiralSlope)
        {
            //如果飞机高度大于下坡高度
            if (npcControl.transform.position.y > upGroudHight)
            {
                //将NPC的地面高度设为飞机当前的高度
                npcControl.groundHigh = upGroudHight;
                //飞机开始下坡
                isUpSpiralSlope = false;
            }
        }
        //如果要消失的上坡不为NULL且要消失的上坡不是活动状态
        if (curSlopeObj != null && !curSlopeObj.activeInHierarchy)
        {
            //执行坡面下坡方法
            SlopeDown();
        }

        // Applies the lane positions that GetBranch stored during trigger callbacks since the last
        // physics step.
        BranchLogic();
    }

    private void OnTriggerEnter(Collider other)
    {
        // Trigger contacts are ignored while paused or before npcControl is bound. A collider
        // named Slope sets curSlopeObj and starts the upward jump at the slope's x rotation,
        // unless isNotMove is set. FixedUpdate later lowers the vehicle if that slope object
        // becomes inactive.
        if (StaticInfo.IsPauseGame) return;
        if (this.npcControl == null)
        {
            return;
        }
        //如果遇到坡向上的坡
        if (other.name.Equals("Slope") && !this.npcControl.isNotMove)
        {
            //初始化当前坡对象
            curSlopeObj = other.gameObject;
            //将飞机变为坡面
            npcControl.SetJumpStatusUp(other.transform.eulerAngles.x);
        }

        if (other.name.Equals("SpiralSlopeR"))
        {
        }

        //检测是否遮断
        GetHurdleBarrier(other);

        // GetBranch also runs on stay; its non-null guards keep the first collider stored for each
        // side.
        GetBranch(other);

        GetUpDownRoad(other);

        GetSWheel(other);

        GetWheel(other);

        // When the status on StaticInfo.brain.carContorl is Die, everything below is skipped. The
        // barrier check, branch, spiral road and wheel handlers above still run.
        if (StaticInfo.brain.carContorl.carStatus.curStatus == (int)CarStatus.status.Die) return;
      
        GetBigForklift(other);

        GetIsLockTurn(other,true);

        // Ribbons and pickups apply only to the AINPC car type; other NpcControl types do not
        // trigger these handlers on enter.
        if (npcControl.carType == CarControl.CarType.AINPC)
        {
            GetAcceleratingRibbon(other);

            GetMoney(other);

            GetWeapon(other);

            GetNitrogenbottle(other);

            GetBigNitrogenbottle(other);

            GetHP(other);

            GetGemRed(other);
        }

        //计算Ai是否为幽灵Ai
        if (!npcControl.IsCarGhost && !npcControl.IsCarSuper)
        {
            // The damage and slowdown hazards in this block run only when the vehicle is neither
            // IsCarGhost nor IsCarSuper. Ghost or super vehicles ignore these colliders here.
            GetBigForklift(other);

            GatBarrier(other);

            GetBoxBarrier(other);

            GetDecelerationStrip(other);

            GetSeaFire(other);

            GetBangaloreBarrier(other);

            GetConcreteWallBarrier(other);

            GetConcreteBarrier(other);
        }
    }

    /// <summary>
    /// 离开碰撞触发时能删除碰撞对象的Bool值
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        #region Slope

        //如果碰撞对象名称为Slope或者SpiralSlopeR或者SpiralSlopeL
        if (other.name.Equals("Slope") || other.name.Equals("SpiralSlopeR") || other.name.Equals("SpiralSlopeL"))
        {
            //执行坡面下坡方法
            SlopeDown();
        }

        #endregion
        // Passes false on exit, paired with the true passed on enter and stay.
        GetIsLockTurn(other, false);

        ExitSeaFire(other);

        ExitConcreteBarrier(other);

        //如果碰撞对象的父亲不为空
        if (other.transform.parent != null)
        {
            // Exit repeats the turn-point check. isWheelR and isWheelL gate the W0 start, so
            // leaving a W0 after a turn has begun does not start it again.
            GetWheel(other);
        }
    }

    /// <summary>
    /// 坡面下坡
    /// </summary>
    private void SlopeDown()
    {
        // The shadow call runs before the vehicle is flagged as going down. Clearing curSlopeObj
        // stops FixedUpdate's deactivated-slope check from calling SlopeDown again on every step.
        this.npcControl.AsynchronizationShadow();
        //飞机开始下坡
        npcControl.isGoDown = true;
        npcControl.curJumpStatus = CarControl.JumpStatus.Donw;

        curSlopeObj = null;
    }

    /// <summary>
    /// On stay, branches, S-wheels and turn wheels are checked on every call. The checks after the
    /// parity test run only on odd frames. Unlike enter, this method has no npcControl null check
    /// and no ghost or super gate, and only AINPC vehicles run the sea-fire and concrete checks
    /// here.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (StaticInfo.IsPauseGame) return;
        GetBranch(other);

        GetSWheel(other);

        //如果碰撞对象的父亲不为空
        if (other.transform.parent != null)
        {
            GetWheel(other);
        }

        // Frame parity halves the work: frame 10 returns here, and frame 11 goes on to the checks
        // below.
        if (Time.frameCount % 2 == 0)
            return;

        // This uses the same Die stop as OnTriggerEnter.
        if (StaticInfo.brain.carContorl.carStatus.curStatus == (int)CarStatus.status.Die) return;

        GetIsLockTurn(other, true);

        if (npcControl.carType == CarControl.CarType.AINPC)
        {
            GetMoney(other);

            GetWeapon(other);

            GetNitrogenbottle(other);

            GetBigNitrogenbottle(other);

            GetHP(other);

            GetGemRed(other);

            GetSeaFire(other);

            GetConcreteBarrier(other);
        }
    }

    #region Wheel

    /// <summary>
    ///  获取漂移的转折点
    /// </summary>
    /// <param name="other"></param>
    private void GetWheel(Collider other)
    {
        // Right turns (WheelR) and left turns (WheelL) follow the same pattern. A W0 under a
        // Waypoints0 to Waypoints4 parent starts the turn, and a W3 there ends it. Entering a
        // QTECollider saves wheelID so the end can restore the lane. For example, wheelID 2 is
        // saved, a W0 under Waypoints4 sets wheelID to 4, and W3 puts it back to 2.
        if (this.npcControl == null)
        {
            return;
        }
        //复位QTE
        //如果当前不在QTE且碰撞体是QTE碰撞盒
        if (!npcControl.isInQTE && other.transform.name.Equals("QTECollider"))
        {
            //当前在QTE中
            npcControl.isInQTE = true;
            //记录当前轮的ID
            npcControl.turnSaveWheelID = npcControl.wheelID; 
        }
        //如果当前不在右GetWheel中
        if (!npcControl.isWheelR)
        {
            //如果碰撞对象是W0且在转折点中
            if (other.gameObject.name.Equals("W0") && InWaypoints(other))
            {
                //拿到碰撞盒对象的父亲
                Transform col = other.transform.parent;

                //如果碰撞对象的父亲的父亲的名字是WheelR
                if (col.parent.name.Equals("WheelR"))
                {
                    // The wheel object sits two levels up (W0, then Waypoints, then WheelR) and
                    // must carry AutoWheelR. Without it the turn does not start and no flags
                    // change.
                    AutoWheelR autoWheelR = col.parent.GetComponent<AutoWheelR>();

                    if (autoWheelR == null)
                    {
                        return;
                    }

                    // Registers this NPC in the wheel's npcControls list. isWheelR, set just
                    // below, keeps further W0 hits from adding it again until W3 clears the flag.
                    autoWheelR.npcControls.Add(npcControl);

                    //表示在右轮子上
                    npcControl.isWheelR = true;
                    //记录飞机当前在右侧轮子上
                    npcControl.wheelID = ChangeNPCWheelID(other.transform.parent.name);
                    //获取右侧飞机轨迹计算脚本
                    SplinePath sp = other.transform.parent.GetComponent<SplinePath>();
                    //对飞机轨迹计算进行赋值
                    npcControl.wayPointSP = sp;
                    //初始化当前轨迹点的位置
                    npcControl.curWayPointID = 0;
                    // Only AINPC vehicles play the drift animation; every type still gets the
                    // path, shadow and parent changes.
                    if (npcControl.carType == CarControl.CarType.AINPC)
                    {
                        //播放飞仔右拐动画
                        npcControl.carAnimator.PlayOpenDriftingRight();
                    }

                    //将NPC的阴影的父亲设置为右轮子
                    npcControl.SynchronizationShadow();
                    // Parenting the NPC under the wheel object makes it move with that object's
                    // transform.
                    if (col.parent != null)
                    {
                        //将NPC的父亲的父亲设置为右轮子
                        npcControl.transform.parent = col.parent;
                    }
                }
            }
        }
        //如果飞机在右转折点上且碰撞对象的名字是W3且碰撞对象的父亲是其中一个转折点
        else if (other.transform.name.Equals("W3") && InWaypoints(other))
        {
            //转折点转折完毕，飞机重新回到竖直状态
            npcControl.isWheelR = false;
            // Keeps only the yaw of W3, so the vehicle leaves upright along the exit direction.
            // For example, a W3 rotation of (10, 90, 5) gives the vehicle (0, 90, 0).
            npcControl.transform.eulerAngles = new Vector3(0, other.transform.eulerAngles.y, 0);

            //将飞机的阴影对象设为激活状态
            if (npcControl.slope != null)
            {
                npcControl.slope.SetActive(true);
            }
            
            npcControl.isLockBtn = false;
            //将轮子设为离开轮子前的轮子
            npcControl.wheelID = npcControl.turnSaveWheelID;

            // Clears the QTE and turn flags and sets the status back to run, so the vehicle leaves
            // the turn in normal driving.
            npcControl.isInQTE = false;
            npcControl.isTurnR = false;
            npcControl.isTurnL = false;
            npcControl.carStatus.SetStatusRun();
            npcControl.carAnimator.PlayCarStabilize();
            // wayPoints.Count is one past the last index, which puts the waypoint index at the end
            // of the list.
            npcControl.curWayPointID = npcControl.wayPoints.Count;
            //播放飞仔右拐动画
            npcControl.carAnimator.PlayCloseDriftingRight();
        }

        //如果当前不在左GetWheel中
        if (!npcControl.isWheelL)
        {
            //如果碰撞对象是W0且在转折点中
            if (other.transform.name.Equals("W0") && InWaypoints(other))
            {
                //获取碰撞盒的父亲
                Transform col = other.transform.parent;
                //如果碰撞盒的父亲的父辈名字为WheelL
                if (col.parent.name.Equals("WheelL"))
                {
                    // The left start mirrors the right start, except that it keeps the current
                    // wheelID instead of deriving one from the Waypoints name.
                    AutoWheelL autoWheelL = col.parent.GetComponent<AutoWheelL>();

                    if (autoWheelL == null)
                    {
                        return;
                    }

                    autoWheelL.npcControls.Add(npcControl);

                    //表示在左轮子上
                    npcControl.isWheelL = true;
                    //获取左侧飞机轨迹计算脚本
                    SplinePath sp = other.transform.parent.GetComponent<SplinePath>();
                    //对飞机轨迹计算进行赋值
                    npcControl.wayPointSP = sp;
                    //初始化当前轨迹点的位置
                    npcControl.curWayPointID = 0;
                    if (npcControl.carType == CarControl.CarType.AINPC)
                    {
                        //播放飞仔左拐动画
                        npcControl.carAnimator.PlayOpenDriftingLeft();
                    }

                    //将NPC的阴影的父亲设置为左轮子
                    npcControl.SynchronizationShadow();
                    if (col.parent != null)
                    {
                        npcControl.transform.parent = col.parent;
                    }
                }
            }
        }
        //如果飞机在左转折点上且碰撞对象的名字是W3且碰撞对象的父亲是其中一个转折点
        else if (other.transform.name.Equals("W3") && InWaypoints(other))
        {
            //转折点转折完毕，飞机重新回到竖直状态
            npcControl.isWheelL = false;
            // The left end resets the vehicle the same way as the right end.
            npcControl.transform.eulerAngles = new Vector3(0, other.transform.eulerAngles.y, 0);

            //将飞机的阴影对象设为激活状态
            if (npcControl.slope != null)
            {
                npcControl.slope.SetActive(true);
            }

            npcControl.isLockBtn = false;
            //将轮子设为离开轮子前的轮子
            npcControl.wheelID = npcControl.turnSaveWheelID;

            npcControl.isInQTE = false;
            npcControl.isTurnR = false;
            npcControl.isTurnL = false;
            npcControl.carStatus.SetStatusRun();
            npcControl.carAnimator.PlayCarStabilize();
            npcControl.curWayPointID = npcControl.wayPoints.Count;

            //播放飞仔左拐动画
            npcControl.carAnimator.PlayCloseDriftingLeft();
        }


    }

    /// <summary>
    /// 判断是否在转折点中
    /// </summary>
    /// <returns></returns>
    private bool InWaypoints(Collider other)
    {
        //如果碰撞对象的父亲为空说明不在转折点，直接返回false
        if (other.transform.parent == null)
        {
            return false;
        }

        //如果碰撞对象的父亲等于空节点1或者空节点2或者空节点3或者空节点4
        if (other.transform.parent.name.Equals("Waypoints0")
          || other.transform.parent.name.Equals("Waypoints1")
          || other.transform.parent.name.Equals("Waypoints2")
          || other.transform.parent.name.Equals("Waypoints3")
          || other.transform.parent.name.Equals("Waypoints4")
          )
        {
            return true;
        }

        // A parent named Waypoints5, or any other name, falls through to false, so only these five
        // groups count as turn points.
        return false;
    }

    #endregion

    #region SWheel

    /// <summary>
    /// 获取飞机转折点
    /// </summary>
    private void GetSWheel(Collider other)
    {
        // isInSWheel switches between two modes. Outside an S-wheel, a W0 under an SWheelPoints
        // parent copies the spline and its sequence onto the NPC. Inside, a W27 snaps the vehicle
        // to the path end and leaves the S-wheel, and the drift colliders play their animations.
        if (this.npcControl == null)
        {
            return;
        }

        //复位QTE
        //如果当前不在QTE且碰撞体是QTE碰撞盒且碰撞盒的父亲名字为SWheel
        if (!npcControl.isInQTE && other.transform.name.Equals("QTECollider") && other.transform.parent.tag.Equals("SWheel"))
        {
            //当前在QTE中
            npcControl.isInQTE = true;
        }

        //如果当前不在S型轮子中
        if (!npcControl.isInSWheel)
        {
            //碰撞对象不为空判断碰撞对象是否为0且在S型轮子的轮子点上
            if (other.transform.parent != null && other.transform.name.Equals("W0") && InSWheelPoints(other))
            {
                //表示飞机在S型轮子上
                npcControl.isInSWheel = true;
                //获取右侧飞机轨迹计算脚本
                SplinePath sp = other.transform.parent.GetComponent<SplinePath>();
                //对飞机轨迹计算进行赋值
                npcControl.SWheelSP = sp;
                //获取SWhell和从SWhell离开的路线点
                npcControl.SWheelPoints = sp.sequence;
                //重置轮胎转向
                npcControl.carAnimator.PlayCarStabilize();
            }
        }
        else
        {
            //碰撞对象不为空且碰撞对象的名字为W27且碰撞对象在S型轮子的点上
            if (other.transform.parent != null
               && other.transform.name.Equals("W27")
               && InSWheelPoints(other)
               )
            {
                //拿到轨迹计算的最后一个点
                Vector3 vector3 = npcControl.SWheelPoints[npcControl.SWheelPoints.Count - 1];
                //将飞机坐欧标设置为轨迹计算的终点
                npcControl.transform.position =
                    new Vector3(vector3.x, npcControl.groundHigh, npcControl.transform.position.z);
                // Snaps x to the last point of SWheelPoints, y to groundHigh, and keeps the
                // current z, then resets the rotation. For example, last point (3, 5, 120),
                // groundHigh 0 and z 118 give (3, 0, 118). SWheelPoints must hold at least one
                // point.
                npcControl.transform.localEulerAngles = new Vector3(0, 0, 0);


                //初始化计算路线中的点位置
                npcControl.curSWheelID = 0;
                //表示飞机离开了S型轮子
                npcControl.isInSWheel = false;
                // The shadow call runs after the vehicle has left the S-wheel path.
                this.npcControl.AsynchronizationShadow();
            }

			// Drift colliders only act while inside an S-wheel. Opening a drift also calls
			// SynchronizationShadow, and closing one only plays the animation. The right and left
			// chains are checked independently.
			if(other.transform.name.Equals("OpenDriftingRightCollider"))
			{

                //播放飞仔右拐动画
                npcControl.carAnimator.PlayOpenDriftingRight();
                this.npcControl.SynchronizationShadow();
            }
			else if(other.transform.name.Equals("CloseDriftingRightCollider"))
			{
                //播放飞仔右拐动画
                npcControl.carAnimator.PlayCloseDriftingRight();
            }

			if(other.transform.name.Equals("OpenDriftingLeftCollider"))
			{

                //播放飞仔左拐动画
                npcControl.carAnimator.PlayOpenDriftingLeft();
                this.npcControl.SynchronizationShadow();
            }
			else if(other.transform.name.Equals("CloseDriftingLeftCollider"))
			{
                //播放飞仔左拐动画
                npcControl.carAnimator.PlayCloseDriftingLeft();
            }
        }
    }

    /// <summary>
    /// 判断是否在S型轮子的点中
    /// </summary>
    private bool InSWheelPoints(Collider other)
    {
        //如果碰撞对象的父亲的父亲等于S型0轮胎或者名字等于S型1，S型2轮子
        if (other.transform.parent.name.Equals("SWheelPoints0")
          || other.transform.parent.name.Equals("SWheelPoints1")
          || other.transform.parent.name.Equals("SWheelPoints2")
          || other.transform.parent.name.Equals("SWheelPoints3")
          || other.transform.parent.name.Equals("SWheelPoints4")
          )
        {
            return true;
        }

        // This method reads transform.parent without its own null check; GetSWheel checks the
        // parent before calling it.
        return false;
    }
    #endregion

    /// <summary>
    /// 切换NPC的轮子ID
    /// </summary>
    /// <param name="name">当前轮子点的父亲名字</param>
    /// <returns></returns>
    private int ChangeNPCWheelID(string name)
    {
        // Maps Waypoints0 to Waypoints4 onto lane IDs 0 to 4. GetWheel calls this only after
        // InWaypoints has matched the same parent name.
        switch (name)
        {
            case "Waypoints0":
                return 0;
            case "Waypoints1":
                return 1;
            case "Waypoints2":
                return 2;
            case "Waypoints3":
                return 3;
            case "Waypoints4":
                return 4;
        }

        // Any other name gives -1.
        return -1;
    }

    /// <summary>
    /// 获取螺旋坡
    /// </summary>
    /// <param name="other"></param>
    private void GetUpDownRoad(Collider other)
    {
        //获得上坡碰撞对象
        if (other.transform.name.Equals("UpCollider"))
        {
            //螺旋坡-上坡
            if (other.transform.parent.name.Equals("UpRoadCollider"))
            {
                //表示飞机在上坡状态
                isUpSpiralSlope = true;
                //存储上坡高度
                upGroudHight = other.transform.position.y;
            }
            //螺旋坡-下坡
            else if (other.transform.parent.name.Equals("DownRoadCollider"))
            {
                //表示飞机在下坡状态
                isUpSpiralSlope = true;
                //存储上坡高度
                upGroudHight = 0;
            }
        }
            //下坡碰撞盒
        else if (other.transform.name.Equals("UpDownCollider"))
        {
            //螺旋坡-上坡
            if (other.transform.parent.name.Equals("UpRoadCollider"))
            {
                // UpCollider, handled above, arms the climb with isUpSpiralSlope. Under
                // UpRoadCollider it stores the collider's y; under DownRoadCollider it stores 0,
                // so FixedUpdate ends the climb as soon as y is above 0. For UpDownCollider under
                // UpRoadCollider, lanes at either end of wheelPosX are ignored. For example, with
                // a length of 5, only wheelID 1 to 3 go on.
                if (this.npcControl.wheelID >= this.npcControl.wheelPosX.Length - 1 || this.npcControl.wheelID <= 0)
                {
                    return;
                }

                // If groundHigh already equals the stored spiral height, the vehicle drops to
                // ground 0. Otherwise, if the road's parent x exactly equals the current lane's x,
                // the climb starts again and FixedUpdate fixes groundHigh when y passes
                // upGroudHight.
                if (npcControl.groundHigh == upGroudHight)
                {
                    //飞机高度在下
                    npcControl.groundHigh = 0;
                    //表示开始下坡
                    npcControl.isGoDown = true;
                    npcControl.curJumpStatus = CarControl.JumpStatus.Donw;
                    this.npcControl.AsynchronizationShadow();
                }
                else if (other.transform.parent.position.x == npcControl.wheelPosX[npcControl.wheelID])
                {
                    isUpSpiralSlope = true;
                }
            }
        }
            //获得下坡碰撞对象
        else if (other.transform.name.Equals("SureDownCollider"))
        {
            //螺旋坡-上坡
            if (other.transform.parent.name.Equals("UpRoadCollider"))
            {
                // SureDownCollider under UpRoadCollider always sends the vehicle back to ground 0
                // and calls AddCheckSlopeCount.
                npcControl.AddCheckSlopeCount();
                //飞机高度在下
                npcControl.groundHigh = 0;
                //表示开始下坡
                npcControl.isGoDown = true;
                npcControl.curJumpStatus = CarControl.JumpStatus.Donw;
                this.npcControl.AsynchronizationShadow();
            }
            //螺旋坡-下坡
            else if (other.transform.parent.name.Equals("DownRoadCollider"))
            {
                //存储下坡高度
                downGroudHight = other.transform.position.y;
                //飞机高度在正常
                npcControl.groundHigh = downGroudHight;
                //表示开始下坡
                npcControl.isGoDown = true;
                // Under DownRoadCollider, groundHigh becomes the collider's own y instead of 0,
                // and downGroudHight keeps that value.
                npcControl.curJumpStatus = CarControl.JumpStatus.Donw;
                this.npcControl.AsynchronizationShadow();
            }
        }

     
    }
    #region Weapon

    /// <summary>
    /// 获得武器
    /// </summary>
    /// <param name="other"></param>
    private void GetWeapon(Collider other)
    {

        // The prop is consumed before the weapon type is read. A weapon is pulled only when
        // commonWeapon is null, so a vehicle already holding one keeps it and still uses up the
        // prop.
        if (other.gameObject.name.Equals("PropWeapon"))
        {
            npcControl.carEffect.CreateBoxFlicker();
            //在道具列表中移除该武器道具
            npcControl.brain.propLists.Remove(other.gameObject);
            //摧毁当前碰撞的界面
            GameObject.Destroy(other.gameObject);

            // The weapon type comes from carContorl, not npcControl. If it or its
            // carWeaponProperty is missing, the prop is still gone but no weapon is pulled.
            if (carContorl == null || carContorl.carWeaponProperty == null)
            {
                return;
            }

            //武器类型
            switch (carContorl.carWeaponProperty.curShowType)
            {
                    //机枪
                case CarWeaponProperty.ShowType.GatlingGun:
                    if (npcControl.commonWeapon == null)
                    {
                        npcControl.createWeapon.PullGatlingGun();
                    }
                    break;

                case CarWeaponProperty.ShowType.GuidedMissile:
                    if (npcControl.commonWeapon == null)
                    {
                        npcControl.createWeapon.PullGuidedMissile();
                    }
                    break;

                case CarWeaponProperty.ShowType.LaserGun:
                    if (npcControl.commonWeapon == null)
                    {
                        npcControl.createWeapon.PullLaserGun();
                    }
                    break;
            }
        }
    }

    #endregion

    /// <summary>
    /// 吃道具产生金钱
    /// </summary>
    /// <param name="other">碰撞对象</param>
    private void GetMoney(Collider other)
    {
        // Money and BigMoney are removed from the prop list and destroyed, with no change to the
        // vehicle here.
        if (other.tag.Equals("Money") || other.tag.Equals("BigMoney"))
        { 
            npcControl.brain.propLists.Remove(other.gameObject);
            GameObject.Destroy(other.gameObject);
        }
    }

    /// <summary>
    /// 获取盒子障碍物
    /// </summary>
    /// <param name="other">碰撞对象</param>
    private void GetBoxBarrier(Collider other)
    {
        if (other.name.Equals("BoxBarrier"))
        {
            // useGravity false marks a box that has not been hit yet, so damage applies only on
            // the first contact. If HP reaches 0, the death path returns early and the box keeps
            // its physics settings. A surviving vehicle is also slowed as if by a deceleration
            // strip.
            if (!other.rigidbody.useGravity && !npcControl.IsCarSuper)
            {
                npcControl.SubCarHp(CarControl.SubCarType.Common, other.GetComponent<BarrierControl>().atk,
                                    CarControl.SubCarLogType.AmpactBarrier, null);

                if (npcControl.carHp <= 0)
                {
                    npcControl.ChangeDieState(CarControl.DieStateDir.Front);
                    return;
                }

                npcControl.OpenInDecelerationStrip();
            }

            //开始物理计算
            Rigidbody box = other.GetComponent<Rigidbody>();
            // Switching the box to gravity and non-kinematic makes later contacts skip the damage
            // branch.
            box.useGravity = true;
            box.isKinematic = false;

            //开始模拟物理碰撞将障碍物撞飞
            float right1 = UnityEngine.Random.Range(-1000, 1000);
            // The sideways force uses the int overload of Random.Range, so it falls between -1000
            // and 999. The z force scales with speed; for example, speed 2 gives 8000.
            float up1 = npcControl.speed*4000;
            box.AddForce(right1, 0, up1);
        }
    }

    /// <summary>
    /// 获取障碍物
    /// </summary>
    /// <param name="other"></param>
    private void GatBarrier(Collider other)
    {
        if (other.transform.tag.Equals("Barrier"))
        {
            // Works like GetBoxBarrier but matches the tag Barrier and does not slow the vehicle.
            if (!other.rigidbody.useGravity && !npcControl.IsCarSuper)
            {
                npcControl.SubCarHp(CarControl.SubCarType.Common, other.GetComponent<BarrierControl>().atk,
                                    CarControl.SubCarLogType.AmpactBarrier, null);

                if (npcControl.carHp <= 0)
                {
                    npcControl.ChangeDieState(CarControl.DieStateDir.Front);
                    return;
                }
            }

            //开始物理计算
            Rigidbody box = other.GetComponent<Rigidbody>();
            box.useGravity = true;
            box.isKinematic = false;

            //开始模拟物理碰撞将障碍物撞飞
            float right1 = UnityEngine.Random.Range(-1000, 1000);
            float up1 = npcControl.speed*4000;
            box.AddForce(right1, 0, up1);
        }
    }

    /// <summary>
    /// 吃道具获得氮气瓶
    /// </summary>
    /// <param name="other"></param>
    private void GetNitrogenbottle(Collider other)
    {
        if (other.name.Equals("NitrogenbottleProp"))
        {
            if (npcControl.carNitrogen != null)
            {
                // Nitrogen is added only when carNitrogen exists, but the bottle is consumed
                // either way.
                npcControl.carNitrogen.AddPercentageNitrogen(15);
            }

            npcControl.brain.propLists.Remove(other.gameObject);
            GameObject.Destroy(other.gameObject);
        }
    }

    /// <summary>
    /// 吃道具获得氮气瓶
    /// </summary>
    /// <param name="other"></param>
    private void GetBigNitrogenbottle(Collider other)
    {
        if (other.name.Equals("BigNitrogenbottleProp"))
        {
            if (npcControl.carNitrogen != null)
            {
                // The big bottle passes the same 15 as the small bottle.
                npcControl.carNitrogen.AddPercentageNitrogen(15);
            }

            npcControl.brain.propLists.Remove(other.gameObject);
            GameObject.Destroy(other.gameObject);
        }
    }

    /// <summary>
    /// 吃道具获得HP
    /// </summary>
    /// <param name="other"></param>
    private void GetHP(Collider other)
    {
        if (other.name.Equals("HpProp"))
        {
            // Restores 4 percent of maximum HP; for example, a carMaxHp of 500 gives 20.
            float hp = this.npcControl.carMaxHp * 0.04f;
            npcControl.AddCarHp(hp);
            npcControl.brain.propLists.Remove(other.gameObject);
            GameObject.Destroy(other.gameObject);
        }
    }

    /// <summary>
    /// 获取 加速带
    /// </summary>
    /// <param name="other"></param>
    private void GetAcceleratingRibbon(Collider other)
    {
        if (other.transform.tag.Equals("AcceleratingRibbon"))
        {
            // Passes 2f and the ribbon object to OpenInAcceleratingRibbon.
            npcControl.OpenInAcceleratingRibbon(2f, other.gameObject);
        }
    }

    /// <summary>
    /// 获取减速带
    /// </summary>
    /// <param name="other"></param>
    private void GetDecelerationStrip(Collider other)
    {
        if (other.transform.name.Equals("DecelerationStripCollider"))
        {
            // On enter this is reached only for vehicles that are neither ghost nor super.
            npcControl.OpenInDecelerationStrip();
               
        }
    }

    /// <summary>
    /// 吃道具获得gemRed
    /// </summary>
    /// <param name="other"></param>
    private void GetGemRed(Collider other)
    {
        if (other.transform.name.Equals("GemRedProp"))
        {
            // Plays the box flicker effect, then destroys the gem.
            npcControl.carEffect.CreateBoxFlicker();
            GameObject.Destroy(other.gameObject);
        }
    }

    /// <summary>
    /// 大叉车碰撞到载具
    /// </summary>
    /// <param name="other"></param>
    private void GetBigForklift(Collider other)
    {
        if (other.transform.name.Equals("BigForklift"))
        {
            // Any contact with BigForklift puts the vehicle straight into the front death state.
            npcControl.ChangeDieState(CarControl.DieStateDir.Front);
        }
    }

    /// <summary>
    /// 获取分支
    /// </summary>
    /// <param name="other"></param>
    private void GetBranch(Collider other)
    {
        //当前碰撞的物体名字为"BranchColliderR"
        if (other.transform.name.Equals("BranchColliderR"))
        {
            // Right and left are mutually exclusive: storing one side clears the other. The guard
            // stops repeated stays on the same side from fetching the component again, but a
            // switch to the other side still takes effect.
            if (branchColliderR != null)
            {
                return;
            }
            //存储当前碰撞到的分支的右碰撞盒脚本
            branchColliderR = other.GetComponent<BranchCollider>();
            //将局部存储的分支左碰撞盒脚本设为空
            branchColliderL = null;
        }

        //当前碰撞的物体名字为"BranchColliderL"
        if (other.transform.name.Equals("BranchColliderL"))
        {
            if (branchColliderL != null)
            {
                return;
            }
            //存储当前碰撞到的分支的左碰撞盒脚本
            branchColliderL = other.GetComponent<BranchCollider>();
            //将局部存储的分支右碰撞盒脚本设为空
            branchColliderR = null;
        }

        //当前碰撞的物体名字为"BranchColliderEnd"
        if (other.transform.name.Equals("BranchColliderEnd"))
        {
            // End is ignored while one is pending; BranchLogic clears it after a single use.
            if (branchColliderEnd != null)
            {
                return;
            }
            //存储当前碰撞到的分支的后碰撞盒脚本
            branchColliderEnd = other.GetComponent<BranchCollider>();
            //将局部存储的分支左右碰撞盒脚本设为空
            branchColliderR = null;
            branchColliderL = null;
        }
    }

    /// <summary>
    /// 分支的逻辑
    /// </summary>
    private void BranchLogic()
    {
        // Applied in the order right, left, end, so end wins if it is set. Only end is cleared
        // here; a stored right or left keeps reapplying its wheelPosX on every step until
        // GetBranch replaces or clears it.
        if (branchColliderR != null)
        {
            npcControl.wheelPosX = branchColliderR.wheelPosX;
        }

        if (branchColliderL != null)
        {
            npcControl.wheelPosX = branchColliderL.wheelPosX;
        }

        if (branchColliderEnd != null)
        {
            npcControl.wheelPosX = branchColliderEnd.wheelPosX;
            branchColliderEnd = null;
        }
    }
}
