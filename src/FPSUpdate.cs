/*
 * Measures frame rate in Update in two ways: a timer counts down updateInterval seconds and then
 * restarts, and a second counter tallies frames in each one-second window of level time and stores
 * the total in lastFPS.
 */
using UnityEngine;

public class FPSUpdate : MonoBehaviour
{


    private float accum = 0;
    private int frames = 0;
    private float timeLeft = 0;
    public float updateInterval = 1;

    public GUIStyle gstyle;

    float timeA;

    public int fps;
    public int lastFPS;

    public GUIStyle textStyle;
    string s2;

    // Use this for initialization
    void Start()
    {
        timeLeft = updateInterval;
        gstyle = new GUIStyle();
        gstyle.fontSize = 15;
        timeA = Time.timeSinceLevelLoad;
    }

    // Update is called once per frame
    void Update()
    {
        timeLeft -= Time.deltaTime;
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        if (timeLeft <= 0.0)
        {
            timeLeft = updateInterval;
            accum = 0;
            frames = 0;
        }

        //功能性能测试
        if (Time.timeSinceLevelLoad - timeA <= 1f)
        {
            fps++;
        }
        else
        {
            // The frame that crosses the one-second mark is counted as well, hence the +1; for
            // example, 59 earlier frames give lastFPS 60.
            lastFPS = fps + 1;
            timeA = Time.timeSinceLevelLoad;
            fps = 0;
        }
    }
}
