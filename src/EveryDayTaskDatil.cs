/*
 * Public-field holder for tid, id, grade, a TaskCondition list, the isGet and isComplete flags and
 * a bagId.
 */
using UnityEngine;
using System.Collections.Generic;


public class EveryDayTaskDatil 
{
	public string tid;
    public string id;

    public string grade;

    public List<TaskCondition> conditions;

    public bool isGet;

    public bool isComplete;
	
	public string bagId;
    public EveryDayTaskDatil() { }
}
