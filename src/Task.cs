
/// <summary>
/// Describes a task by file name, IDs, difficulty and description, with one TaskText per step. Each
/// step holds behavior and condition numbers, a target value, whether it is reached, and a title.
/// </summary>
public class Task{
	public string FileName { get; set;}
	public string ID{ get; set;}
	public int OtherID{ get; set; }
	public int TaskDifficulty {get; set;}
	public string TaskDescribe{ get; set;}
	public TaskText[] TaskTexts { get; set;}

	public class TaskText{
		// 行为编号   Master.TaskBase_Config
		public int Behavior { get; set; }
		// 条件编号   Master.Condition_Config   
		public int Condition { get; set; }
		// 条件编号2 （仅当'Condition'为1时发挥作用） Master.Condition_2_Config    
		public int Condition_in { get; set; }  
		// 是否达到成绩目标    
		public bool IsValue { get; set; }   
		// 成绩目标
		public int Value { get; set; }
		// 描述文字
		public string Title { get; set; }
	}
}
