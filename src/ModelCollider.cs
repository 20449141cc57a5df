/*
 * Collision record holding OtherID, a PassTime and a collider total.
 */
using System;

[Serializable]
public class ModelCollider
{
    public int OtherID { get; set; }
    public float PassTime { get; set; }

    public int ColliderCountTotality { get; set; }
}
