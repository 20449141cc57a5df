/*
 * Thrown by ABLoader.GetLoadedAB when a name is in neither its strong temporary storage nor its
 * weak cache.
 */
using UnityEngine;
using System;

public class ResourceNotLoadedException : Exception
{
    public ResourceNotLoadedException()
    {
    }

    public ResourceNotLoadedException(string msg)
        : base(msg)
    {
    }

    public ResourceNotLoadedException(string msg, Exception nest)
        : base(msg, nest)
    {
    }
}
