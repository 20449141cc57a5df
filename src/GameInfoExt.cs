/*
 * Exposes a fixed road count of 5 as a read-only static property.
 */
using UnityEngine;

public class GameInfoExt : MonoBehaviour {
    private static int road_count_ = 5;
    public static int roadCount { get { return road_count_; } }
}
