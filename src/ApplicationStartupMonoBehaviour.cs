/*
 * Unity entry point: on Start it starts the facade with its GameObject, then removes this
 * component.
 */
using UnityEngine;

public class ApplicationStartupMonoBehaviour : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        ApplicationFacade facade = (ApplicationFacade.Instance as ApplicationFacade);
        facade.Startup(this.gameObject);
        Destroy(this);
	}	
	
}
