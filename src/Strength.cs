using UnityEngine;

//体力配置
public class Strength {
    public Strength() { }

    public int send_strength { get; set; }
	
	//向好友赠送的CD时间 小时 1
	public int send_cd { get; set; }
	
	//赠送的体力值在n天后过期
	public int send_strength_expire_days { get; set; }
	
	public int init_strength { get; set; }
	
	//nc 系统每隔[Recover_interval] 小时， 恢复[Recover_point] 点体力值
	public int recover_point { get; set; }
	
	public int recover_interval { get; set; }

    //种类 //普通关 //困难关
    public int[] commonlevel_cost { get; set; }

    public int[] speciallevel_cost { get; set; }
}
