/*
 * Base class for splash objects. Start records the start time, runs the onBeforeStartup hook,
 * waits ShowTime seconds, and then destroys the object if MarkDestroy is set.
 */
using UnityEngine;
using System.Collections;

public class LogoMonoBehaviour : MonoBehaviour 
{
    public float ShowTime;
    public bool MarkDestroy;

    protected float m_StartTime;

	// Use this for initialization
	protected virtual IEnumerator Start () 
	{
        m_StartTime = Time.time;

        onBeforeStartup();

        yield return new WaitForSeconds(ShowTime);

        if (MarkDestroy)
        {
            Destroy(this.gameObject);
        }
	}

    protected virtual void onBeforeStartup()
    { }
}
