/*
 * One entry with a double score, a uid, a long sendStrengCD and a FriendItem.
 */
using UnityEngine;

public class ChallengeFriendItem
{
    public ChallengeFriendItem() { }

    public double score { get; set; }

    public string uid { get; set; }

    public long sendStrengCD { get; set; }

    public FriendItem info { get; set; }
}
