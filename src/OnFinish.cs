/*
 * Actions after a guide step finishes: next step, prefab to create, and whether to save and upload
 * steps.
 */
using UnityEngine;

public class OnFinish
{
	public int NextStep { get; set; }//下一步步骤
	public string Prefab { get; set; }//生成预设对象
	public bool SetGuide { get; set; }//是否保存指引步骤
	public int UploadStep { get; set; }//是否上传当前关卡的步骤
	public int SingleStep { get; set; }//上传当前关卡的步骤不止一个，只上传第一个步骤
	public string MoreStep { get; set; }//如果只有单个关卡，这个不用设置
}
