using UnityEngine;

/// <summary>
/// Action for one guide step; NextStep gives the step id that follows.
/// </summary>
public class DoWhat
{
	public string DialogMessage { get; set; }

	public bool isintroduce{get; set; }
	public string MessageUI { get; set; }

	public string ClickUIButton { get; set; }
	public string ClickUIButton2 { get; set; }

	public int NextStep { get; set; }

	public bool isdelBG { get; set; } //是否销毁背景图

	public float DialogMessage_x { get; set; }

	public float DialogMessage_y { get; set; }

	public Position Position { get; set; }

	public string HighLight { get; set; }
    public string ChangeScene { get; set; } //切换场景 
	/// <summary>
	/// Time in seconds before the guide moves to the next step.
	/// </summary>
	public float EndTime { get; set; } //到下一步的时间 

	public string Opengwindow { get; set; } //打开指定的窗体
	public string Closewindow { get; set; } //关闭指定的窗体
	//这两个功能 可以在ui上 实现

	public int destroyGuidePanel { get; set; } //关闭新手实现 
	/// <summary>
	/// Can be null when a step has no effect.
	/// </summary>
	public TipEffect[] TipEffect { get; set; }//特效 按钮显示
	public bool isDel { get; set; } //是否销毁指引按钮
	public string ButtonActivity {get; set; } //按钮movement动画
	public bool isCreateBG { get; set; } //是否生成按钮

	public float BGAlpha{get; set; } //灰底的 透明度
		
	public string ClickButtonName { get; set; }  //备用值
	/// <summary>
	/// Set this to jump forward in the flow the first time the step is enabled.
	/// </summary>
	public bool isNextStep { get; set; } //OnEnabel方法中 首次默认流程跳转
	public bool isDestroyBackgroud{get;set;}//销毁背景图
		
	public bool isUpLoadStep { get; set; } //上传指引步骤 标志位
	public string MessageID_NPC { get; set; } //NPC的 描述语句 
	public string MessageParentPoint_NPC { get; set; } //NPC的位置 

	public string hintprefab{ get; set; }//生成指定的提示栏 
	public bool isclearNPCMessage{ get; set; }//是否销毁人物文字提示栏 

	public int LevelItemNum{ get; set; } //关卡标记位
		
	/// <summary>
	/// These two fields are not referenced anywhere.
	/// </summary>
	public int MainLineOpenID{ get; set; } //改字段标志位中没有任何地方引用
	public int notMainLineOpenID{ get; set; } //改字段标志位中没有任何地方引用
	/// <summary>
	/// 1 shows the card through the open-chest style, 0 by scrolling the cards directly.
	/// </summary>
	public int iscardsBox1{ get; set; } //1 开宝箱的方式显示 ，0 直接滚动卡牌的方式显示
	public int EnterStep {get; set; } //进入备件层 进入的指引步骤
	public int FnishStep {get; set; } //退出备件层 返回的指引步骤
		
	//由于指引步骤中 缺少final标志位，需要根据在kind select界面的标志位设定控制关闭的步骤
	public int DefultEnterStep{ get; set; }
	public int DefultOnFnishStep{ get; set; }
		
	//多备件的方式关闭新手指引
	public int AllClickButtonNun{ get; set; }
	public int ClickButtonNun{ get; set; }

	//log统计
	public int LogID{ get; set; }
}
