/*
 * Wraps an array of Stage so a list of stages can be held as one object.
 */
using System.Xml.Serialization;

public class StageWrapper{
	public Stage[] stages {
		set ;
		get;
	}
}
