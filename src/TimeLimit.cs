/*
 * Declares daily task data. EveryDayTaskInfo returns a result with the user's tasks, and each
 * UserEveryDayTask lists UserCondition progress counters. DailyTaskReq reports condition events
 * with their parameters, while EveryDayTaskDetail and TaskCondition describe task and condition
 * table rows. EverydaytaskSend carries a task event together with a task list.
 */
using UnityEngine;
using System.Collections.Generic;

public class EveryDayTaskInfo
{
    public HResult result
    {
        get;
        set;
    }

    public List<UserEveryDayTask> datils
    {
        get;
        set;
    }
}

public class DailyTaskReq
{
    public string uid { get; set; }

    /// <summary>
    /// 任务ID
    /// </summary>
    public string taskid
    {
        get;
        set;
    }

    /// <summary>
    /// 条件类型, 参考定义
    /// </summary>
    public string[] type
    {
        // type and value are separate arrays; nothing here keeps their lengths equal.
        get;
        set;
    }
    /// <summary>
    /// 具体发生参数
    /// </summary>
    public int[] value
    {
        get;
        set;
    }

    /// <summary>
    /// 加密震动分摊密钥
    /// </summary>
    public string secret
    {
        get;
        set;
    }

    /// <summary>
    /// 赛跑结束使用
    /// </summary>
    public string CareerPlay { get; set; }

    /// <summary>
    /// 赛跑结束使用
    /// </summary>
    public string gameModel { get; set; }
}

public class UserEveryDayTask
{
    public string id; //用户任务id
    public string tid; //任务表id
    public List<UserCondition> conditions; //达成过的完成度
    public bool isGet; //奖励是否领取
}

public class UserCondition
{
    public string cid; //条件表id
    public int completeCount; //当前达成的条件次数
}

public class EverydaytaskSend
{
    public string id; //任务ID
    public string uid;
    public string taskid;
    public int type;
    public string[] conditionValue; //条件的参数
    public long createTime;

    public List<UserEveryDayTask> datils;
}

public class EveryDayTaskDetail
{
    public string tid
    {
        get;
        set;
    }

    public int grade
    {
        get;
        set;
    }

    /// <summary>
    /// A single string here, while UserEveryDayTask.conditions is a list of UserCondition objects.
    /// </summary>
    public string conditions
    {
        get;
        set;
    }

    public string bagId
    {
        get;
        set;
    }
}

public class TaskCondition
{
    public string cid
    {
        get;
        set;
    }

    public int value
    {
        get;
        set;
    }

    public string descr
    {
        get;
        set;
    }

    public string key
    {
        get;
        set;
    }
}
