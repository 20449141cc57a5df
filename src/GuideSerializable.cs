/*
 * Serializable pair of string arrays: guide steps and first-guide conditions.
 */
using UnityEngine;
/// <summary>
/// 指引数据类Guidedata
/// </summary>
/// 

[System.Serializable ]
public class GuideSerializable
{
    public string[] GuideSteps{ get;set;}
    public string [] FirstGuidecondition {get;set;}
}
