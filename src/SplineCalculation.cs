/*
 * Turns a list of transforms into a sampled Catmull-Rom path. NewCatmullRom walks each segment
 * between consecutive nodes, picks four neighbouring control points, and samples CatmullRom at
 * even steps.
 */
using UnityEngine;
using System.Collections.Generic;

public class SplineCalculation
{
    /// <summary>
    /// 生成运动坐标
    /// </summary>
    /// <returns>The catmull rom.</returns>
    /// <param name="nodes">Nodes.</param>
    /// <param name="slices">把两个控制点中间分割成几段.</param>
    /// <param name="loop">（如果运动方式是目的地点返回起始点，设为真）.</param>
    public static List<Vector3> NewCatmullRom(List<Transform> nodes, int slices = 2, bool loop = false)
    {
        // Fewer than two nodes give an empty list.
        List<Vector3> pos = new List<Vector3>();

        if (nodes.Count >= 2)
        {
            //add start of spline
            pos.Add(GetPosition(nodes[0]));

            // Without loop, the method runs Count - 1 segments and reuses the first and last nodes
            // as their own outer neighbours. With loop, it adds a closing segment and wraps the
            // indices; for example, with 3 nodes the first segment's p is node 2.
            for (int i = nodes.Count - 1, n = 0; (!loop && n < i) || (loop && n <= i); n++)
            {
                var p = n == 0 && loop ? i : n == 0 && !loop ? n : n - 1;
                var q = n;
                var r = n == i && loop ? 0 : n == i && !loop ? n : n + 1;
                var s = r == i && loop ? 0 : r == i && !loop ? r : r + 1;
                // Each segment adds slices + 1 points at t = k / (slices + 1), the last being its
                // end node. Example: 3 nodes and slices 2 give 1 + 2 × 3 = 7 points without loop
                // and 1 + 3 × 3 = 10 with loop.
                for (int j = slices + 1, k = 1; k <= j; k++)
                {
                    pos.Add(CatmullRom(GetPosition(nodes[p]), GetPosition(nodes[q]), GetPosition(nodes[r]), GetPosition(nodes[s]), k, j));
                }
            }
        }
        return pos;
	}

    private static Vector3 CatmullRom(Vector3 previous, Vector3 start, Vector3 end, Vector3 next, float elapsedTime, float duration)
    {
        // References used:
        // p.266 GemsV1
        // 
        // tension is often set to 0.5 but you can use any reasonable value.

        float percentComplete = elapsedTime / duration;
        float percentCompleteSquared = percentComplete * percentComplete;
        float percentCompleteCubed = percentCompleteSquared * percentComplete;

        // At t = 0 the weights are 0, 1, 0, 0 and at t = 1 they are 0, 0, 1, 0, so each segment
        // starts and ends exactly on its two middle points.
        return previous * (-0.5f * percentCompleteCubed +
                                    percentCompleteSquared -
                                    0.5f * percentComplete) +

                       start * (1.5f * percentCompleteCubed +
                               -2.5f * percentCompleteSquared + 1.0f) +

                       end * (-1.5f * percentCompleteCubed +
                               2.0f * percentCompleteSquared +
                               0.5f * percentComplete) +

                       next * (0.5f * percentCompleteCubed -
                                0.5f * percentCompleteSquared);
    }

    private static Vector3 GetPosition(Transform t)
    {
        return t.position;
    }
}
