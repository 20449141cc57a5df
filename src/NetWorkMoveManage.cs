/*
 * Scrolls a row of items one slot left or right per button press and keeps a selected index. Start
 * records the position and angle offset between the first two items. Each button first asks
 * IsMove, which refuses while the selected item's TweenPosition is enabled and otherwise shifts
 * currentItem. It then fires the matching delegate, retargets every item's tweens, swaps the
 * background alpha between the old and new selection, and calls Play. Play schedules the
 * overridable MoveLater hook after duration, and MoveFront is a second overridable hook.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 此管理器针对网游的继承游戏。
/// 该管理器会滚动barrel的左右按钮,滚动到一下的时候会停止。
/// </summary>
public class NetWorkMoveManage : MonoBehaviour {
    public delegate void delegateMove();

    /// <summary>
    /// 存储的列表
    /// </summary>
    public List<NetWorkMoveItem> list;
    public float duration;
    /// <summary>
    /// 第一个和第二个之间的角度差
    /// </summary>
    Vector3 angleSpace;
    /// <summary>
    /// 第一个和第二个之间的位置差
    /// </summary>
    Vector3 positionSpace;

    /// <summary>
    /// 向左移动的时候的委托
    /// </summary>
    public delegateMove DelLeftMove;
    public delegateMove DelRightMove;

    /// <summary>
    /// Index of the selected item. It starts at the second entry, and IsMove keeps it within
    /// 0..list.Count-1.
    /// </summary>
    int currentItem = 1;
    /// <summary>
    /// 滚动左边按钮的事件
    /// </summary>
    public void LeftButton() {
        if (IsMove(false)) {
            if (DelLeftMove != null) DelLeftMove();
            LeftMove();
            MoveFront();
        }
    }
    /// <summary>
    /// 滚动右边按钮的事件
    /// </summary>
    public void RightButton() {
        if (IsMove(true)) {
            if (DelRightMove != null) DelRightMove();
            Right();
            MoveFront();
        }
    }
    /// <summary>
    /// 开始的时候计算两个barrel之间的差值orz
    /// </summary>
    public virtual void Start() {
        // Needs at least two items; the step between them is measured once here and reused for
        // every scroll.
        Space(list[0].transform, list[1].transform);
    }

    /// <summary>
    /// 根据参数来判断
    /// true 为左按钮 FALse为右按钮
    /// </summary>
    /// <param name="direction"></param>
    /// <returns></returns>
    public bool IsMove(bool direction) {
        // A press is refused while the selected item's TweenPosition component is enabled. IsMove
        // changes currentItem as a side effect, and LeftMove and Right rely on the new value.
        if (list[currentItem].sp.enabled) { return false; }
        if (direction == false) //检测左右按钮
        {
            // With 3 items and currentItem 1, a left press makes it 2; a further left press
            // returns false because 2 is the last index.
            if (currentItem != list.Count - 1) {
                currentItem++;
                return true;
            }
        } else {
            if (currentItem != 0) {
                currentItem--;
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 最开始手机两个barrel的之间的角度,坐标位置之差
    /// </summary>
    /// <param name="v1"></param>
    /// <param name="v2"></param>
    void Space(Transform v1, Transform v2) {
        positionSpace = v1.localPosition - v2.localPosition;
        angleSpace = v1.localEulerAngles - v2.localEulerAngles;
    }

    /// <summary>
    /// 向左滚动,最左边的barrel会滚动到第一个位置。并且设置所有的barrel的坐标，角度。
    /// </summary>
    public void LeftMove() {
        // The first item has no predecessor, so it moves by the recorded first-minus-second
        // offset, one step further out. Every later item takes its predecessor's current position
        // and angle, so the row shifts one slot toward index 0.
        list[0].SetPosition(positionSpace, duration);
        list[0].SetEulerAngles(angleSpace, duration);
        for (int i = 1; i < list.Count; i++) {
            list[i].SetPositionTarget(list[i - 1].transform.localPosition, duration);
            list[i].SetEulerAnglesTarget(list[i - 1].transform.localEulerAngles, duration);
        }
        // IsMove has already advanced currentItem, so currentItem-1 is the item just left: its
        // background fades in while the new selection's fades out.
        list[currentItem - 1].SetAlpha(false, duration);
        list[currentItem].SetAlpha(true, duration);
        Play();
    }

    public virtual void MoveLater() {

    }


    public virtual void MoveFront() {

    }

    /// <summary>
    /// 向右滚动,最右边的barrel会滚动到第一个位置。并且设置所有的barrel的坐标，角度。
    /// </summary>
    public void Right() {
        // MoveFront runs here and again in RightButton after this method returns, so an override
        // is called twice per right scroll and once per left scroll.
        MoveFront();
        // Mirror of LeftMove: the last item moves by the offset with x negated and the angle
        // offset negated, and each earlier item takes its successor's place.
        list[list.Count - 1].SetPosition(new Vector3(-positionSpace.x, positionSpace.y, positionSpace.z), duration);
        list[list.Count - 1].SetEulerAngles(-angleSpace, duration);
        for (int i = list.Count - 2; i >= 0; i--) {
            list[i].SetPositionTarget(list[i + 1].transform.localPosition, duration);
            list[i].SetEulerAnglesTarget(list[i + 1].transform.localEulerAngles, duration);
        }
        list[currentItem + 1].SetAlpha(false, duration);
        list[currentItem].SetAlpha(true, duration);
        Play();
    }

    public void Play() {
        for (int i = 0; i < list.Count; i++) {
            list[i].Play();
        }
        // MoveLater is called by name after duration seconds, the same length every tween in the
        // scroll was given.
        Invoke("MoveLater", duration);
    }
}
