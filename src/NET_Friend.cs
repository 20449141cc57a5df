/*
 * Plain data shapes for friend-feature traffic. FriendRequest carries a user id, a target id and
 * two integer options outward. FriendRespone brings back friend summaries, claim states, a star
 * claim count and an HResult. PlayerFriendConfig groups the per-stage, star-friend and gathering
 * award tables. None of the types hold logic; their member names are the keys a JSON mapper reads
 * and writes.
 */
using System.Collections.Generic;


public class FriendRequest
{
    public string uid;
    public string taid;
    public int count;
    public int type;
}

public class FriendRespone
{
    /// <summary>
    /// easyInfo and starClaimCount are public fields while the other members are properties;
    /// NetUtil's GetTClass and GetTArray set only properties, so these two are filled only by a
    /// mapper that also reads fields.
    /// </summary>
    public List<UserEasyInfo> easyInfo;

    public List<GatherFriendInfo> gatherFriend { get; set; }

    public List<StarFriendInfo> starFriendInfo { get; set; }

    public List<BestFriendInfo> bestFriendInfo { get; set; }

    public int starClaimCount;

    public HResult result { get; set; }
}

public class UserEasyInfo
{
    public string uid;
    public string name;
    public int avatar;

    public string pcardId;

    public string id;
    public string initScale;
    public string carPrefab;
    public string carScale;
}

public class GatherFriendInfo
{
    public int friendCount { get; set; }

    public int isCliam { get; set; }
}

public class StarFriendInfo
{
    public string taid;
    public string nickName;
    public int avatar;
    public int challengeScore;
    public int bossRank;
    public int bossAndchallenge;
    public string carPrefab;
    public string initScale;
    public string carScale;
    public int isClaim;

}

public class BestFriendInfo
{
    public string taid;
    public string nickName;
    public int avatar;
    public string carPrefab;
    public string initScale;
    public string carScale;
    public int[] stage;
    public int[] isClaim;
    public int[] isFinshed;
    public int startFriend;
}

public class PlayerFriendConfig
{
    public MyFriendConfig[] friendConfig;
    public StartFriendConfig startFriend;
    public GatherFriendConfig[] gatherFriend;

}

public class MyFriendConfig
{
    public int stage;
    public int conditionType;
    public string conditionValue;
    public string award;
    public string desc;
}

public class StartFriendConfig
{
    public int challengeScore;
    public string challengeAward;
    public int bossRank;
    public string bossAward;
    public int count;
    public int bestFriendCount;
}

public class GatherFriendConfig
{
    public int friendCount;
    public string Award;

}
