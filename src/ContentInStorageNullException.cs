/*
 * Thrown by ABLoader's core when the weak cache reports an entry alive but returns null for it.
 */
using UnityEngine;
using System;

public class ContentInStorageNullException : Exception
{
    public ContentInStorageNullException()
    {
    }

    public ContentInStorageNullException(string msg)
        : base(msg)
    {
    }

    public ContentInStorageNullException(string msg, Exception nest)
        : base(msg, nest)
    {
    }
}
