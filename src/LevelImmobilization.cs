/*
 * Holds per-level tuning values read from JSON. AddNpcProperty raises the opponent stats by 20%
 * when a score beats the level's conditionScoring threshold.
 */
using LitJson;

public class LevelImmobilization
{
    public float expectedTime { get; set; }

    public float expectedSpeed { get; set; }

    public float conditionScoring { get; set; }

    public float npcAttack { get; set; }

    public float npcCollider { get; set; }

    public float barrierAttack { get; set; }

    public float concreteWallAttack { get; set; }

    public float bigCarHP { get; set; }

    public float smallCarHP { get; set; }

    public float rangeAdjust { get; set; }



    public void AddNpcProperty(float condition)
    {
        // The comparison is strict, so a score equal to the threshold changes nothing. Each
        // passing call multiplies again: two calls give 1.44 times the loaded values.
        if (condition > conditionScoring)
        {
            smallCarHP *= 1.2f;
            bigCarHP *= 1.2f;
            npcCollider *= 1.2f;
            npcAttack *= 1.2f;
            barrierAttack *= 1.2f;
            concreteWallAttack *= 1.2f;
        }
    }
}
