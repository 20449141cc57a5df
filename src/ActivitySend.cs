/*
 * Plain data holder with a string id, integer type and value, a trigger flag, a long createTime
 * and a uid.
 */
using UnityEngine;


public class ActivitySend {

    public ActivitySend() { }

    public string id { get; set; }

    public int type { get; set; }

    public int value { get; set; }

    public bool isTrigger { get; set; }

    public long createTime { get; set; }

    public string uid { get; set; }
}
