/*
 * Plain record of a speaker's name, sprite name and dialogue lines; the constructor replaces the
 * default empty list with the one passed in.
 */
using UnityEngine;
using System.Collections.Generic;

public class Drama  {

	public string name;

	public string sprintName;

	public List<string> content = new List<string>();

	public Drama(string name,string sprintName, List<string> content
	             ){
		this.name = name;
		this.sprintName = sprintName;
		this.content = content;
	}
	

}
