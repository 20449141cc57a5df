/*
 * Keeps a stack of UI layers where only the top one takes touches. Push gives a layer's panels
 * fresh depths above existing ones, moves the previous top to notouchLayer and puts the new one on
 * touchLayer. Popping reverses this, and Pop also destroys the removed layer. Awake creates the
 * stack, so no push or pop can come before it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIStack : MonoBehaviour {
	
	/// <summary>
	/// Unity layer indices. Input reaches the top layer through touchLayer, and notouchLayer is
	/// applied to the layers beneath.
	/// </summary>
	public int touchLayer ;
	public int notouchLayer;
	
	Stack<GameObject>layerStack;
	
	GameObject root{
		get{return gameObject;}
	}
	
	public void PushPrefab(GameObject prefab)
	{
		GameObject layer = NGUITools.AddChild(root, prefab);
		
		Push(layer);
	}
	
	public void Push(GameObject layer)
	{
		// Depths count up from the first free one in the panel order from CompareFunc. For three
		// panels with a next free depth of 10, they get 10, 11 and 12.
		int depth = UIPanel.nextUnusedDepth;
		
		UIPanel[] panels = layer.GetComponentsInChildren<UIPanel>();
		
		System.Array.Sort(panels, UIPanel.CompareFunc);
		
		foreach(UIPanel p in panels)
			p.depth = depth++;
		
		NGUITools.NormalizePanelDepths();
		
		if(layerStack .Count > 0)
		{
			GameObject top = layerStack.Peek();
			NGUITools.SetLayer(top, notouchLayer);
		}
		
		NGUITools.SetLayer(layer, touchLayer);
		
		layerStack.Push(layer);
	}
	
	public void Pop()
	{
		GameObject g = PopWithoutDestroy();
		if(g != null)
			Destroy(g);
	}
	
	public GameObject PopWithoutDestroy()
	{		
		// An empty stack gives null, and Pop then destroys nothing.
		if(layerStack.Count == 0)
			return null;
		
		GameObject top = layerStack.Pop();
		
		// The layer that is now on top gets input back.
		if(layerStack.Count > 0)
		{
			GameObject g = layerStack.Peek();
			NGUITools.SetLayer(g, touchLayer);
		}
		return top;
	}
	
	public void Clear()
	{
		// Each Pop destroys one layer, so this empties the stack and destroys all of its layers.
		while(layerStack.Count > 0)
			Pop();
	}
	
	void Awake()
	{
		layerStack = new Stack<GameObject>();
	}
}
