using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A path the cars follow (wheel, S-bend, ramp): a Catmull-Rom spline through the child
/// transforms (W0, W1, ...) in sibling order, in world space. sequence is built on each read, so
/// a path that moves or turns with its parent gives the current points.
/// </summary>
public class SplinePath : MonoBehaviour
{
    /// <summary>
    /// Points made between two children; the last child is added at the end.
    /// </summary>
    public int steps = 10;

    public List<Vector3> sequence
    {
        get
        {
            List<Vector3> points = new List<Vector3>();
            int count = transform.childCount;
            for (int i = 0; i < count - 1; i++)
            {
                Vector3 p0 = transform.GetChild(Mathf.Max(i - 1, 0)).position;
                Vector3 p1 = transform.GetChild(i).position;
                Vector3 p2 = transform.GetChild(i + 1).position;
                Vector3 p3 = transform.GetChild(Mathf.Min(i + 2, count - 1)).position;
                for (int s = 0; s < steps; s++)
                {
                    float t = (float)s / steps;
                    float t2 = t * t;
                    float t3 = t2 * t;
                    points.Add(0.5f * ((2f * p1) + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t2
                        + (3f * p1 - p0 - 3f * p2 + p3) * t3));
                }
            }
            if (count > 0)
            {
                points.Add(transform.GetChild(count - 1).position);
            }
            return points;
        }
    }
}
