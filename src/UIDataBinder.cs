/*
 * Passes one data object to every UIDataBinding component found under uiRoot.
 */
using UnityEngine;

public class UIDataBinder
{
	public static void BindData(GameObject uiRoot, object dataObject)
	{
		UIDataBinding[] bindings = uiRoot.GetComponentsInChildren<UIDataBinding>();
		
		foreach(UIDataBinding binding in bindings)
		{	
			// Every binding receives the same object and resolves its own sourceDataName on it.
			binding.Bind(dataObject);
		}
	}
	
}
