/*
 * Prefab path, button name, unmasked rectangle size and offsets, listed within a guide Target.
 */
using UnityEngine;

public class PrefabsObj
{
	public string PrefabsPath { get; set; }//表现出来的忽略
	
	public string PrefabButton { get; set; }
	
	public int UnMaskRect_width { get; set; }//*
	
	public int UnMaskRect_height { get; set; }//*
	
	public float offectx { get; set; }//需要在高亮特效的基础上 移动的距离
	
	public float offecty { get; set; }
}
