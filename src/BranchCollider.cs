using UnityEngine;

/// <summary>
/// Holds only per-lane wheel X positions set in the inspector.
/// </summary>
public class BranchCollider : MonoBehaviour
{
    public float[] wheelPosX;

    // Use this for initialization
    void Start()
    {
    }

    void Update()
    {
    }
}
