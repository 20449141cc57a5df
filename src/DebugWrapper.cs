using System.Diagnostics;

/// <summary>
/// Logging front of the network layer: hands messages on to UnityEngine.Debug. LogCountDown logs
/// the milliseconds passed since the last StartCountDown.
/// </summary>
public class DebugWrapper
{
    private static Stopwatch countDown = new Stopwatch();

    public static void Log(string message)
    {
        UnityEngine.Debug.Log(message);
    }

    public static void Log(string format, params object[] args)
    {
        UnityEngine.Debug.Log(string.Format(format, args));
    }

    public static void LogWarning(string message)
    {
        UnityEngine.Debug.LogWarning(message);
    }

    public static void RedLog(string message)
    {
        UnityEngine.Debug.LogError(message);
    }

    public static void StartCountDown()
    {
        countDown.Reset();
        countDown.Start();
    }

    public static void LogCountDown(string message)
    {
        UnityEngine.Debug.Log(message + " " + countDown.ElapsedMilliseconds + "ms");
    }
}
