/// <summary>
/// 此类针对网游的barrel滚动动画。
/// </summary>
using UnityEngine;
using SmoothMoves;

public class NetWorkMoveItem : MonoBehaviour {
    public TweenAlpha ta;
    public TweenPosition sp;
    public TweenRotation tr;

    /// <summary>
    /// Caches the rotation and position tweens on this object and the alpha tween on the child
    /// named "bg". Every other method uses these fields, so Start must have run before the manager
    /// drives this item, and a missing "bg" child throws here.
    /// </summary>
    public virtual void Start() {
        tr = GetComponent<TweenRotation>();
        sp = GetComponent<TweenPosition>();
        ta = transform.Find("bg").GetComponent<TweenAlpha>();
    }

    /// <summary>
    /// 设置透明度
    /// </summary>
    /// <param name="isAction"></param>
    /// <param name="duration"></param>
    public void SetAlpha(bool isAction, float duration) {
        NetWorkTool.SetAlpha(ta, isAction, duration);
    }
    public void Play() {
        NetWorkTool.Play(tr);
        NetWorkTool.Play(sp);
    }
    /// <summary>
    /// 设置位移
    /// </summary>
    /// <param name="v3"></param>
    /// <param name="duration"></param>
    public void SetPosition(Vector3 v3, float duration) {
        NetWorkTool.SetTweenPosition(sp, v3, duration);
    }
    /// <summary>
    /// 设置目标坐标
    /// </summary>
    public void SetPositionTarget(Vector3 target, float duration) {
        // SetTweenPosition treats its vector as an offset from the current local position, so the
        // absolute target is turned into one here: at (0,0,0) with target (100,0,0) the offset is
        // (100,0,0) and the tween ends at the target.
        NetWorkTool.SetTweenPosition(sp, target - transform.localPosition, duration);
    }
    public void SetEulerAngles(Vector3 v3, float duration) {
        NetWorkTool.SetEulerAngles(tr, v3, duration);
    }
    /// <summary>
    /// 目标角度
    /// </summary>
    /// <param name="target"></param>
    /// <param name="duration"></param>
    public void SetEulerAnglesTarget(Vector3 target, float duration) {
        // Same conversion for rotation; the resulting from and to values are then reduced to a y
        // angle between -180 and 180 by ConvertEulerAngles.
        NetWorkTool.SetEulerAngles(tr, target - transform.localEulerAngles, duration);
    }
}
