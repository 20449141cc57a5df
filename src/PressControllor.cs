/*
 * While pressed, logs an increasing counter each time its timer reaches updatetime; DoPress sets
 * the pressed state and can be the method NGUIButtonTrigger sends to.
 */
using UnityEngine;

public class PressControllor : MonoBehaviour {

    public float updatetime=0.5f;
    public float fixedupdatetime = 0.02f;
    private float timeer;
    int i=0;
    bool isMouseDown=false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
        if (isMouseDown)
        {
            if (timeer >= updatetime)
            {
                Debug.Log(i++);
                timeer = 0;
            }
            else
            {
                timeer += Time.fixedDeltaTime;
            }
        }

    }

    void DoPress(bool b)
    {
        isMouseDown = b;
    }
}
