/*
 * Serializable map layout keyed by a string OtherID, unlike the int keys of most mission records.
 * It holds map type and names, a main-or-branch flag, branch and road ID arrays, per-step arrays
 * of distance, name, position, show count and jump distance, and a tip flag.
 */
using System;

[Serializable]
public class ModelCreateMap
{
    public string OtherID { get; set; }

    public int MapType { get; set; }
    public string[] MapName { get; set; }
    public int IsMainOrBranch { get; set; }
    public string[] BranchID { get; set; }
    public int[] BranchRoadID { get; set; }
    public int[] BranchReturnRoadID { get; set; }
    public float[] StepDis { get; set; }
    public string[] StepName { get; set; }

    public int[] StepCreatePos { get; set; }
    public int[] StepShowCout { get; set; }
    public float[] StepJumpDis { get; set; }
	public int StepIsShowTipUI{get;set;}
}
