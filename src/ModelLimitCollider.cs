/*
 * Collision-limit record: OtherID, PassTime and AstrictColliderCountTotality.
 */
using System;

[Serializable]
public class ModelLimitCollider
{
    public int OtherID { get; set; }
    public float PassTime { get; set; }

    public int AstrictColliderCountTotality { get; set; }
}
