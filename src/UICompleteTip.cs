/*
 * Badge widget filled by CompleteTipHandle, which sets its sprite depth and its label number.
 */
using UnityEngine;

public class UICompleteTip : MonoBehaviour
{
    public UISprite SprBg;
    public UILabel LabValue;

    [HideInInspector]
    public int ID;

}
