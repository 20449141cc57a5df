/*
 * Moves the anchor to the world origin and, at Start, sets its uiCamera to the Camera on the
 * object found at cameraPath.
 */
using UnityEngine;

/// <summary>
/// 解决因为anchor属性摄像机为空导致无法进行旋转的问题（因为拖拽执行了有共同摄像机的脚本代码）
/// </summary>
public class AnchorUICamera : MonoBehaviour {

    public UIAnchor anchor;  //设置当前的anchor
    public string cameraPath = string.Empty;


    private void Start()
    {

        Debug.Log("AnchorUICamera" + gameObject.name);

        anchor.transform.position = new Vector3(0, 0, 0);
        anchor.uiCamera = GameObject.Find(cameraPath).camera;
    }
}
