// Stand-in for the BezierSpline component of the Catlike Coding curves-and-splines tutorial: a
// chain of cubic Bezier curves through control points (4, 7, 10 ... points; each curve shares its
// last point with the next), given in the GameObject's local space. The points start as the
// tutorial's default curve.
using UnityEngine;

public class BezierSpline : MonoBehaviour
{
    public Vector3[] points = new Vector3[]
    {
        new Vector3(1f, 0f, 0f),
        new Vector3(2f, 0f, 0f),
        new Vector3(3f, 0f, 0f),
        new Vector3(4f, 0f, 0f)
    };

    public int CurveCount
    {
        get { return (points.Length - 1) / 3; }
    }

    /// <summary>The world point at t (0 to 1 along the whole spline).</summary>
    public Vector3 GetPoint(float t)
    {
        int i;
        if (t >= 1f)
        {
            t = 1f;
            i = points.Length - 4;
        }
        else
        {
            t = Mathf.Clamp01(t) * CurveCount;
            i = (int)t;
            t -= i;
            i *= 3;
        }
        float oneMinusT = 1f - t;
        Vector3 point = oneMinusT * oneMinusT * oneMinusT * points[i]
            + 3f * oneMinusT * oneMinusT * t * points[i + 1]
            + 3f * oneMinusT * t * t * points[i + 2]
            + t * t * t * points[i + 3];
        return transform.TransformPoint(point);
    }
}
