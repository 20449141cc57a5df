using UnityEngine;

/// <summary>
/// Timers behind the game log's durations: nitrogen runs from a boost to the empty meter,
/// pauseTime from pause to resume. Close gives the seconds since Start (real time, so a pause
/// with the game clock stopped is still measured), or 0 when the timer was not started.
/// </summary>
public class GameLogTime
{
    public class Timer
    {
        private float startTime;
        private bool running;

        public void Start()
        {
            startTime = Time.realtimeSinceStartup;
            running = true;
        }

        public float Close()
        {
            if (!running)
            {
                return 0f;
            }
            running = false;
            return Time.realtimeSinceStartup - startTime;
        }
    }

    public Timer nitrogen = new Timer();
    public Timer pauseTime = new Timer();

    public static GameLogTime CreateFactory()
    {
        return new GameLogTime();
    }
}
