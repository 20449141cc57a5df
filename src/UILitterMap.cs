/*
 * Vertical minimap: a marker climbs the background in proportion to distance travelled. Init works
 * out the start and end points and the scale in pixels per distance unit. Each single-car
 * MarkLogic call moves the marker by the car's moveSpeedS scaled, updates the distance label and
 * sets the fill. ResetInit restarts the bar when the track gets longer.
 */
using System;
using UnityEngine;

public class UILitterMap : MonoBehaviour
{
    public UISprite Bg;
    public UISprite SprProgressBg;
    public UILabel LabCheckPoint;
    public UILabel LabPath;
    public UILabel LabCurPath;

    public GameObject Pool;

    public Transform MyMark;

    private Vector3 _startPosition;
    private Vector3 _endPosition;

    private float _progress;  //进度条总长
    private float _speedScale;
    private float _length;    //总里程

    private float _diu ;

    private Action<CarControl[]> _markEvent;
    private Action<CarControl> _myMarkEvent;

    public void Init(float length, int count)
    {
        count = 1;
        Vector3 MapPosition = Bg.gameObject.transform.localPosition;

        // For Bg at y 0 with height 200: start is -100, end is 78, _progress is 178, and a length
        // of 1000 gives 0.178 per unit.
        _startPosition = new Vector3(MyMark.localPosition.x, MapPosition.y - Bg.height / 2, 0);
        _endPosition = new Vector3(MyMark.localPosition.x, MapPosition.y + Bg.height / 2 -22, 0);

        _progress = Mathf.Abs(_startPosition.y - _endPosition.y);

        LabPath.text = length.ToString();

        MyMark.localPosition = _startPosition;
        
        _length = length;
        _speedScale = _progress / length;

        _myMarkEvent = MarkUpdate;
    }

    /// <summary>
    /// 里程改变时 需要调用这个函数，reset进度条
    /// </summary>
    /// <param name="length"></param>
    public void ResetInit(float length,float showLength)
    {
        // Only a longer length restarts the bar, and the scale uses just the added part: going
        // from 1000 to 1500 gives 178/500.
        float lengthScale = length - _length;
        if (lengthScale <= 0)
        {
            return;
        }

        MyMark.localPosition = _startPosition;
        LabPath.text = showLength.ToString();
        LabCurPath.text = "0";
        
        _length = length;
        _speedScale = _progress / lengthScale;
        SprProgressBg.fillAmount = 0;
    }

    public void MarkLogic(CarControl[] speedArray)
    {
        _markEvent(speedArray);
    }

    public void MarkLogic(CarControl speedArray)
    {
        _myMarkEvent(speedArray);
    }

    public void InitPoint()
    {
        LabCheckPoint.gameObject.SetActive(false);
        LabCheckPoint.text = "0";
    }

    public void SetPoint(string point)
    {
        LabCheckPoint.text = point;
    }

    public void Finish()
    {
        _markEvent = null;
        _myMarkEvent = null;
    }

    private void MarkUpdate(CarControl speedArray)
    {
        // Once at or past the top, the marker snaps to the end and the label shows the full
        // length.
        if (MyMark.localPosition.y >= _endPosition.y)
        {
            MyMark.localPosition = _endPosition;
            LabCurPath.text = _length.ToString();
        }
        else
        {
            // The remaining distance is measured before this move, so the label and fill lag the
            // marker by one call.
            _diu = _endPosition.y - MyMark.localPosition.y;
            MyMark.localPosition += new Vector3(0, speedArray.moveSpeedS * _speedScale, 0);
            
            // The covered pixels are turned back into distance and rounded up. With 178 px total,
            // 100 px remaining and scale 0.178, the label shows 439.
            LabCurPath.text = Mathf.CeilToInt((_progress - _diu) / _speedScale).ToString();
            // The fill reaches 0.85 when no distance remains.
            SprProgressBg.fillAmount = 0.85f - _diu / _progress;
        }
    }

    public void DestroyMap()
    {
        Destroy(gameObject);
    }

}
