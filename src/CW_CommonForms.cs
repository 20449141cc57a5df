/*
 * Hosts popup content in a resizable animated frame. CreateFactory refuses while
 * MaterialInsufficient.isShow is set, sets that flag and loads the frame prefab. Init sizes the
 * background, its collider and the close button, then loads the content prefab named by
 * objArray[0] into centerAnchor. The content starts StartScale, two tweens grow the frame, and
 * only then are the close handlers wired; closing clears the flag, shrinks the frame and destroys
 * its parent.
 */
using UnityEngine;
using Holoville.HOTween;

public class CW_CommonForms : MonoBehaviour
{
    public GameObject hideBackground;
    public UISprite sprBackground;
    public UIButton btnClose;
    public Transform centerAnchor;

    public void Init(Vector2 v2,params object[] objArray)
    {
        sprBackground.width = (int)v2.x;
        sprBackground.height = (int)v2.y;
        sprBackground.GetComponent<BoxCollider>().size = new Vector3(v2.x, v2.y);
        // Places the close button near the top-right corner: for 605x328 it goes to (282.5, 164).
        btnClose.transform.localPosition = new Vector3(v2.x/2-20, v2.y/2);
        NetWorkTool.LoadPrefab(objArray[0].ToString(), centerAnchor, (go) => {
            NGUITools.SetLayer(go, go.transform.parent.gameObject.layer);
            // The prefab name in element 0 is replaced by this frame, so the content's Init
            // receives the frame at index 0; this writes into the caller's array.
            objArray[0] = this;
            go.GetComponent<IInit_UI>().Init(objArray);

        });
    }

    public static void CreateFactory(GameObject parent, Vector2 v2,params object[] objArray)
    {
        if (MaterialInsufficient.isShow) {
            return;
        }
        // The flag is set before the asynchronous load, so repeat calls made during loading are
        // rejected.
        MaterialInsufficient.isShow = true;
        NetWorkTool.LoadPrefab("CW_CommonForms", parent, (go) => {
            go.GetComponentInChildren<CW_CommonForms>().Init(v2, objArray);
        });
    }



    public void Awake()
    {
        transform.localPosition = Vector3.zero;
    }

    public void StartScale()
    {
        transform.localScale = MainLineTaskStatic.START_SCALE;
        HOTween.To(transform, MainLineTaskStatic.DURATION_TIME, new TweenParms()
                   .Prop("localScale", MainLineTaskStatic.CENTRE_SCALE).OnComplete(CentreScale));
        gameObject.SetActive(true);
    }





    private void CentreScale()
    {
        HOTween.To(transform, MainLineTaskStatic.DURATION_TIME, new TweenParms()
                    .Prop("localScale", MainLineTaskStatic.OVER_SCALE).OnComplete(CenterScaleCallback));
    }
    
    /// <summary>
    /// Close handlers are attached only after both grow tweens finish, so closing cannot start
    /// mid-animation.
    /// </summary>
    public void CenterScaleCallback()
    {
        if (btnClose != null) {
            EventDelegate.Add(btnClose.onClick, OverScale1);
        }
        if (hideBackground != null) {
            UIEventListener.Get(hideBackground).onClick = OverScale;
        }
    }
    public virtual void OverScale1()
    {
        OverScale2();
    }

    public void OverScale2()
    {
        // The flag is cleared as soon as closing starts, not after the shrink finishes.
        MaterialInsufficient.isShow = false;
        HOTween.To(transform, MainLineTaskStatic.DURATION_TIME, new TweenParms()
                   .Prop("localScale", MainLineTaskStatic.START_SCALE).OnComplete(DestroyPrefabs));
    }

    public virtual void OverScale(GameObject go = null)
    {
        OverScale2();
    }

    public void DestroyPrefabs()
    {
        StaticInfo.UIMusicSource.PlayEffect(50);
        // Destroys the parent object, which removes the whole loaded prefab that holds this frame.
        Destroy(transform.parent.gameObject);
    }
}
