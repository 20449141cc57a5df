/*
 * Restarts the object's TweenPosition and TweenAlpha each time it is enabled, and Disabel destroys
 * the object.
 */
using UnityEngine;

public class EndlessOneLab : MonoBehaviour
{
    private TweenPosition position;
    private TweenAlpha alpha;
	void Start () 
    {
        position = gameObject.GetComponent<TweenPosition>();
        alpha = gameObject.GetComponent<TweenAlpha>();
	}
	
    /// <summary>
    /// On the very first enable Start has not run yet, so both fields are null and nothing is
    /// restarted.
    /// </summary>
    public void OnEnable()
    {
        if (position != null)
        {
            position.enabled = true;
        }
        if (alpha != null)
        {
            alpha.enabled = true;
        }
    }

    public void Disabel()
    {
        Destroy(gameObject);
    }
}
