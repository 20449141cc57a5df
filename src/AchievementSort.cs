/*
 * Non-generic IComparer sorters. YPositionComparer ranks Transforms by their local y.
 * AchievementComparer ranks achievement items by status, then by achievementId. Both return 0 when
 * either argument is not of the type they expect.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class YPositionComparer : IComparer
{
    public YPositionComparer()
    {
    }
	/// <summary>
	/// Sorts higher y first. Equal y returns 0; the order of ties is
	/// not stable.
	/// </summary>
	public int Compare(object x, object y)
    {
        Transform item1 = x as Transform;
        Transform item2 = y as Transform;

        if (item1 == null || item2 == null)
            return 0;

        return item2.localPosition.y.CompareTo(item1.localPosition.y);
    }
}

public class AchievementComparer : IComparer
{
    public AchievementComparer()
    { 
    }
    public int Compare(object x, object y)
    {
        AchieveMementItem item1 = x as AchieveMementItem;
        AchieveMementItem item2 = y as AchieveMementItem;
        if (item1 == null || item2 == null)
            return 0;

        // A higher status sorts first. With status 2 against 1 this returns -1, which puts the
        // status 2 item ahead; equal statuses fall through to an ordinal-culture string comparison
        // of the ids.
        if (item1.status != item2.status)
            return item1.status < item2.status ? 1 : -1;
        return string.Compare(item1.achievementId, item2.achievementId);
    }
}
