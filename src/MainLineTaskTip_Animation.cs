/*
 * Blinks the task tip by toggling its tweeners on a timer. Two seconds after Start they are
 * enabled, and two seconds later they are disabled with the start position and unit scale
 * restored. This repeats until the object is destroyed.
 */
using UnityEngine;

/// <summary>
/// 任务提示动画
/// </summary>
public class MainLineTaskTip_Animation : MonoBehaviour {

    public UITweener[] tweener;
    private Vector3 position;
    private int stepTime = 2;
    private int openTime = 2;

    public void Start() {
        position = new Vector3();
        position = transform.localPosition;
        Invoke("OpenTween", openTime);
    }

    public void OpenTween() {
        bool vis = tweener[0].enabled;
        for (int i = 0; i < tweener.Length; i++) {
            tweener[i].enabled = !vis;
        }
        if (vis) {
            transform.localPosition = position;
            transform.localScale = Vector3.one;
            Invoke("OpenTween", stepTime);
        }
        else {
            Invoke("OpenTween", openTime);
        }
    }

    void OnDestroy() {
        CancelInvoke("OpenTween");
    }
}
