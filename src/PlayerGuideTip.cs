/*
 * Unity component offering ShowTips, which receives a guide tip message string.
 */
using UnityEngine;

public class PlayerGuideTip : MonoBehaviour {


    public void ShowTips(string TipsMessage)
    {

    }
}
