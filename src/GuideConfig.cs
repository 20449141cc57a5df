/*
 * One guide step: its id, target parent object and child index, level and general condition lists,
 * delay, highlight target, lock flag, the action in DoWhat, and what OnFinish triggers.
 */
using UnityEngine;

public class GuideConfig
{
    public int StepID { get; set; }

    public string ParentObj { get; set; }

    public int chileIndex { get; set; }

	public GuideLevelConditoons[] GuideLevelConditoons { get; set; }

	public LevelAnimationConfig levelAnmationConfig { get; set; }//关卡指引配置
	
	public GuideConditions[] GuideConditions { get; set; }

    public int Delay { get; set; }

    public Target Target { get; set; }

    public int Lockscreen { get; set; }

    public OnFinish OnFinish { get; set; }

    public DoWhat DoWhat { get; set; }

    public string Describe { get; set; }
}
