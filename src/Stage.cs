/*
 * Describes a stage by ID, name and description, with its levels held in a LevelItemWrapper.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

public class Stage
{
	public string StageID{ get; set;}
	public string name{ get; set;}
	public string id{ get; set;}
	public string desc{ get; set;}
	public LevelItemWrapper levels{ get; set;}
}
