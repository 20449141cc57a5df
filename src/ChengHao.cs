/// <summary>
/// Title record; HonorTitleLocalMessage repeats all nine fields and adds level, current value and
/// title id.
/// </summary>
public class ChengHao
{
	public string FileName{get;set;}
	public string ID{get;set;}
	public int OtherID{get;set;}
	public int ChengHaoType{get;set;}
	public string GoalValue{get;set;}
	public string OneValue{get;set;}
	public string TwoValue{get;set;}
	public string OneDescribe{get;set;}
	public string TwoDescribe{get;set;}
}
