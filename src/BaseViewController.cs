/*
 * Base for views built under a stored parent; subclasses return the view object.
 */
using UnityEngine;

public abstract class BaseViewController
{	
	public GameObject Parent;
	protected GameObject _viewObj;
	protected string Path;
	
	public abstract GameObject GetViewObj();
	
	public BaseViewController(GameObject parent)
	{
		Parent = parent;		
	}
}
