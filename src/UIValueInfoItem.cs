/*
 * One pooled floating-value label. SetInfo writes the text with a colour prefix, size and shadow
 * and records Type. Play shows the label and starts its fade animation, and Stop hides it.
 */
using UnityEngine;

/// <summary>
/// 数值item
/// </summary>
public class UIValueInfoItem : MonoBehaviour
{
    public UILabel LabValue;
    public Animation AniAlpha;

    public int Type;

    public Transform ItemTransform { get; set; }

    private void Awake()
    {
        // ItemTransform stays null until Awake runs, and the pool moves items through it.
        ItemTransform = gameObject.transform;
    }

    public void Play()
    {
        gameObject.SetActive(true);
        AniAlpha.Play();
    }

    public void Stop()
    {
        gameObject.SetActive(false);
    }

    public void SetInfo(string str, string colour, Color shadowColour, int size, int type)
    {
        LabValue.fontSize = size;
        LabValue.effectColor = shadowColour;
        // colour is an NGUI colour tag such as [9AFFA1], so prefixing it tints the text.
        LabValue.text = colour + str;
        Type = type;
    }
}
