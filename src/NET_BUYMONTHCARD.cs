/*
 * Holds a uid, a splitData flag, an integer result and a text string.
 */
using UnityEngine;

public class NET_BUYMONTHCARD
{
    public NET_BUYMONTHCARD() { }

    public string uid { get; set; }
    public bool splitData { get; set; }

    public int result { get; set; }

    public string text { get; set; }


}
