// Stand-in for the Unity engine: the engine's exception types.
using System;

namespace UnityEngine
{
    public class MissingComponentException : Exception { }

    public class MissingReferenceException : Exception { }
}
