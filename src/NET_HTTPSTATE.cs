/*
 * Pairs an integer code with a msg string.
 */
using UnityEngine;

public class NET_HTTPSTATE {
    public NET_HTTPSTATE() { }

    public int code { get; set; }

    public string msg { get; set; }
}
