/*
 * Floating score number shown at a world position and reused after each use. Play maps the point
 * through the main camera to the screen, through the UI camera back to world space and then into
 * parent-local space. It picks the font size and colour from the multiplier and depth, shows the
 * number and scales it in. After one second, Close makes it drift up 30 units and fade to 0.3
 * alpha, and Finish then resets it and hides it.
 */
using System.Collections;
using UnityEngine;

public class UIGamingKillScoreNum : MonoBehaviour
{
    public UILabel LabValue;
    public TweenScale TweScale;
    public TweenPosition TwePosition;
    public TweenAlpha TweAlpha;

    private Transform _transform;

    private int[] _closeShotSizes = new[] {36, 42, 48 };
    private int[] _longShotSizes =  new[] { 12, 18, 24 };
    private string[] _colours = new[] { "[-]", "[ffa421]", "[f440ff]" };

    void Awake()
    {
        _transform = gameObject.transform;
    }

    public void Play(Vector3 positon, GameObject parent, int mult, int value, bool isKill)
    {
        // The multiplier drops by one and is clamped to an index from 0 to 2: 1 gives 0, 3 gives 2
        // and 5 gives 2.
        mult--;
        if (mult <= 0)
        {
            mult = 0;
        }
        if (mult >= 2)
        {
            mult = 2;
        }
        UICamera uiCamera = FindObjectOfType(typeof(UICamera)) as UICamera;
        Vector3 loaclPosition = parent.transform.InverseTransformPoint(uiCamera.camera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(positon)));
        if (isKill)
        {
			// A local z under 12000 picks the large sizes. With index 1, a near number uses 42 and
			// a far one uses 18.
			LabValue.fontSize = loaclPosition.z < 12000 ? _closeShotSizes[mult] : _longShotSizes[mult];
			
            // The colour tag is a prefix: a value of 150 at index 2 becomes "[f440ff]150". Index 0
            // uses "[-]".
            LabValue.text = _colours[mult] + value;
        }
        else
        {
            // Non-kill scores always use the first near size and the index-0 tag.
            LabValue.fontSize = _closeShotSizes[0];
			
            LabValue.text = _colours[0] + value;
        }
        _transform.localPosition = new Vector3(loaclPosition.x, loaclPosition.y, 0);
        gameObject.SetActive(true);

        TweScale.PlayForward();
        StartCoroutine("Close");
    }

    IEnumerator Close()
    {
        yield return new WaitForSeconds(1);
        TweScale.ResetToBeginning();
        
        TwePosition.from = _transform.localPosition;
        TwePosition.to = _transform.localPosition + new Vector3(0, 30, 0);    //这里改那个特效的显示位置
        TweAlpha.from = 1;
        TweAlpha.to = 0.3f;
        TweAlpha.eventReceiver = gameObject;
        TweAlpha.callWhenFinished = "Finish";

        TweAlpha.PlayForward();
        TwePosition.PlayForward();
    }

    private void Finish()
    {
        TwePosition.ResetToBeginning();
        TweAlpha.ResetToBeginning();
        LabValue.alpha = 1;
        TwePosition.enabled = false;
        // Restores half scale before hiding, so the next Play starts from it.
        _transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        gameObject.SetActive(false);
    }
}
