/*
 * Highlight target: a type, an alpha and its prefab objects.
 */
using UnityEngine;

public class Target
{

    public int Type { get; set; }//* 有多种方式进行高亮

	public float alpha { get; set; }

	public PrefabsObj[] PrefabsObj { get; set; }
}
