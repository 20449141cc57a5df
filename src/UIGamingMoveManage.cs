/*
 * Sets every position tween to a 0.5 s duration at Start. Play runs them all forward once, and
 * _isPlayed makes later calls do nothing.
 */
using UnityEngine;

public class UIGamingMoveManage : MonoBehaviour
{
    public enum State
    {
        Bottom,
        Left,
        Right,
        Top,
        TopLeft,
        TopRight
    }

    public TweenPosition[] Tweens;

    private bool _isPlayed;

    void Start()
    {
        for (int i = 0; i < Tweens.Length; i++)
        {
            Tweens[i].duration = 0.5f;
        }
    }


    public void Play()
    {
        if (_isPlayed)
        {
            return;
        }
        _isPlayed = true;
        for (int i = 0; i < Tweens.Length; i++)
        {
            Tweens[i].PlayForward();
        }
    }
}
