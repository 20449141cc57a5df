/*
 * ModelCollider's fields plus one int KillNpcTypeID.
 */
using System;

[Serializable]
public class ModelColliderTarget
{
    public int OtherID { get; set; }
    public float PassTime { get; set; }

    public int ColliderCountTotality { get; set; }

    public int KillNpcTypeID { get; set; }
}
