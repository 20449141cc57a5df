/// <summary>
/// 关卡配置类
/// </summary>
public class Level 
{
	/// <summary>
	/// Gets or sets the ID.
	/// </summary>
	/// <value>The ID.</value>
	public string ID{ get; set; }//

	/// <summary>
	/// Gets or sets the other I D.
	/// </summary>
	/// <value>The other I D.</value>
	public int OtherID{ get; set; }//

	/// <summary>
	/// Gets or sets the type of the open.
	/// </summary>
	/// <value>The type of the open.</value>
	public int OpenType{ get; set; }//类型为阶段解锁 1关卡数 2难度 
	
	/// <summary>
	/// Gets or sets the open value1.
	/// </summary>
	/// <value>The open value1.</value>
	public float OpenValue1{ get; set; }//开放条件1
	
	/// <summary>
	/// Gets or sets the open value2.
	/// </summary>
	/// <value>The open value2.</value>
	public float OpenValue2{ get; set; }//开放条件2
	
	/// <summary>
	/// Gets or sets the type of the level.
	/// </summary>
	/// <value>The type of the level.</value>
	public int LevelType{ get; set; }//关卡类型 1.story模式 2.challenge模式 3.boss战模式
	
	/// <summary>
	/// Gets or sets the describe.
	/// </summary>
	/// <value>The describe.</value>
	public string Describe{ get; set; }//关卡描述

	/// <summary>
	/// Gets or sets the file name.
	/// </summary>
	/// <value>The file name.</value>
	public string FileName{ get; set; }//文件名

	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="Level"/> can pause.
	/// </summary>
	/// <value><c>true</c> if can pause; otherwise, <c>false</c>.</value>
	public bool CanPause{ get; set; }
	
	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="Level"/> can revive.
	/// </summary>
	/// <value><c>true</c> if can revive; otherwise, <c>false</c>.</value>
	public bool CanRevive{ get; set; }

	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="Level"/> has a tutorial.
	/// </summary>
	/// <value><c>true</c> if has a tutorial; otherwise, <c>false</c>.</value>
	public bool CanTutorial{ get; set; }
	
	/// <summary>
	/// Gets or sets the scene ID.
	/// </summary>
	/// <value>The scene ID.</value>
	public int SceneID{ get; set; }
	
	/// <summary>
	/// Gets or sets the level difficulty.
	/// </summary>
	/// <value>The level difficulty.</value>
	public int LevelDifficulty{ get; set; }

	/// <summary>
	/// Gets or sets the LevelTasks.
	/// </summary>
	/// <value>The Task Config</value>
	public LevelTask[ ] LevelTasks{ get; set; }
	
	/// <summary>
	/// Gets or sets the Road.
	/// </summary>
	/// <value>The Road Config</value>
	public Road[ ] Roads{ get; set; }
	
	/// <summary>
	/// final time
	/// </summary>
	public int FinalTime{get;set;}

#region inner class Task

	/// <summary>
	/// Task.
	/// </summary>
	public class LevelTask {
		
		/// <summary>
		/// Three optional goal values and five reward slots per task; FirstValue is a separate
		/// reward value.
		/// </summary>
		public string UUID { get; set; } //uuid
		public int TaskProperty { get; set; } //average first
		public int TaskType { get; set; } //task type
		public int OneValueType { get; set; } //1 value type
		public int TwoValueType { get; set; } //2 value type
		public int ThreeValueType { get; set; } //3 value type
		public float OneValue { get; set; } //1 value
		public float TwoValue { get; set; } //2 value
		public float ThreeValue { get; set; } //3 value
		public int AwardType { get; set; } //excessive award type
		public int AwardType2 { get; set; } //excessive award type
		public int AwardType3 { get; set; } //excessive award type
		public int AwardType4 { get; set; } //excessive award type
		public int AwardType5 { get; set; } //excessive award type
		public int AwardValue { get; set; } //excessive award value
		public int AwardValue2 { get; set; } //excessive award value
		public int AwardValue3 { get; set; } //excessive award value
		public int AwardValue4 { get; set; } //excessive award value
		public int AwardValue5 { get; set; } //excessive award value
		public int FirstValue { get; set; } //excessive award value
        public string CardUUID { get; set; } //UUID of the card
	}
	
#endregion
	
#region inner class Road
	
	/// <summary>
	/// One road segment; RoadRank counts from 1.
	/// </summary>
	public class Road 
	{
		
		public int RoadRank{ get; set; }//第几条路 1-n
		public int RoadType{ get; set; }//路径类型-
		public bool IsRandom{ get; set; }//是否形成随机路
		public string RoadID{ get; set; }//基础路径的ID
		public string RoadName{ get; set; }//基础路
		public bool IsFinish{ get; set; }//是否结束
		public bool IsCheck{ get; set; }//是否需要检查
		public float RoadLength{ get; set; }//路长度
		public float RefreshTime{ get; set; }//道具刷新时间
		public int BuildValue{ get; set; }//构建路参数
		public int TriggerEvent{ get; set; }//路触发事件
		
		public RoadItem[ ] RoadItems{ get; set; }//路上物体数组
		
		/// <summary>
		/// A grid object on the road; ItemCol is commented as the row and ItemRow as the column, so
		/// check the code that reads them before relying on either.
		/// </summary>
		public class RoadItem {
		
			public int ItemCol{ get; set; }//行坐标
			
			public int ItemRow{ get; set; }//列坐标
			
			public int ItemType{ get; set; }//物体类型
            
            public string ItemUUID{ get; set; }//物体UUID
		}
		
	}
	
#endregion
	
}
