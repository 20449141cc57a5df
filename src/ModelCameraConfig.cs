/*
 * 功能:关卡和挑战副本按关Boss摄像机
 */

#region 按关卡摄像机表模型
public class ModelCameraConfig
{
    /// <summary>
    /// Same layout as GuideCameraConfig, but loaded from its own table for level and challenge
    /// bosses.
    /// </summary>
    public ModelCameraConfig()
    {

    }

    /// <summary>
    /// other ID
    /// </summary>
    public int OtherID { get; set; }

    /// <summary>
    ///起始Pos（x y z）
    /// </summary>
    public float[] StartPos { get; set; }

    /// <summary>
    ///目的Pos（x y z）
    /// </summary>
    public float[] ToPos { get; set; }

    /// <summary>
    ///移动时间
    /// </summary>
    public float PosMoveTime { get; set; }

    /// <summary>
    ///起始Rot（x y z）
    ///（若为玩家视角，则此项默认为 0 0 0 ）
    /// </summary>
    public float[] StartRot { get; set; }

    /// <summary>
    ///目的Rot（x y z）
    ///（若为玩家视角，则此项默认为 0 0 0 ）
    /// </summary>
    public float[] ToRot { get; set; }


    /// <summary>
    ///旋转时间
    /// </summary>
    public float RotMoveTime { get; set; }

    /// <summary>
    ///摄像机跟随的物体名称 （可动态调用）
    ///（跟随的是玩家时值为空）
    /// </summary>
    public string FollowObjName { get; set; }
}

#endregion
