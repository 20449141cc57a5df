/*
 * A custom exception whose three constructors pass no arguments, a message, or a message with an
 * inner exception straight to System.Exception.
 */
using System;

/// <summary>
/// Platform not supported exception.
/// </summary>
public class PlatformNotSupportedException : System.Exception
{

    public PlatformNotSupportedException()
        : base()
    {
    }

    public PlatformNotSupportedException(string message)
        : base(message)
    {
    }

    public PlatformNotSupportedException(string message, System.Exception inner)
        : base(message, inner)
    {
    }

}
