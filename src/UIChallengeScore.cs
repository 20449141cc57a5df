/*
 * Score label that pops in: SetScore sets the text and plays the scale tween forward, and its
 * finish calls PlayReverse.
 */
using UnityEngine;

public class UIChallengeScore : MonoBehaviour
{
    public UILabel LabContent;
    public TweenScale TweScale;

    public UIChallengeScore()
    {
    }

    public void SetScore(string score)
    {
        LabContent.text = score;
        TweScale.eventReceiver = gameObject;
        TweScale.callWhenFinished = "PlayReverse";
        TweScale.PlayForward();
    }

    public void PlayReverse()
    {
        // Clearing the receiver stops the reverse run from calling PlayReverse again when it
        // finishes.
        TweScale.eventReceiver = null;
        TweScale.PlayReverse();
    }
}
