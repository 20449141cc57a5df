/*
 * Player's task progress record, and the server reply that pairs a result code with it.
 */
using UnityEngine;

public class UserMainTask
{
	public string id;						//0			序号
	public string sysid;					//1			任务id
	public int current;						//2			当前值
	public bool isDraw;						//3			是否领取奖励
	public string randid;					//5			随机任务序号
}

public class MainTaskRespone
{
    public HResult result;
    public UserMainTask userMainTask;
}
