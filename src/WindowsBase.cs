/*
 * Base window component; subclasses override Init and the OnDestroy hook.
 */
using UnityEngine;

public class WindowsBase : MonoBehaviour 
{
	
	public virtual void Init(){
	}
	// Use this for initialization
	public void Start () {	
	}
	public virtual void OnDestroy(){		
		Destroy(this.gameObject);		 
	}		
}
