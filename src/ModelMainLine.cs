/*
 * Static definition of one main-line task, loaded from a table whose column indices the trailing
 * comments give.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModelMainLine
{
	public string id;                       //0			序号
    public int taskBigType;                  //1			大类型
	public string taskSmallType;            //2			小类型
	/// <summary>
	/// Progress is complete when the record's current reaches this value.
	/// </summary>
	public int condition;                   //3			条件
    public List<string> rewardType;         //4			奖励类型
    public string title;                    //5			标题
	public string content;                  //6			内容
    public int whether;                     //7         是否强制跳转
    public int skipScene;                   //8         跳转界面
    public int guideId;                     //9         引导Id
	public string conditionValue;			//10        条件值
}
