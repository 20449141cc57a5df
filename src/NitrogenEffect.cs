/*
 * Switches nitrogen effect objects on and off and times the phase after they close. Update is
 * empty, so the owner must call Logic or LogicEnd every frame for the timer to move. Both methods
 * share nitrogenTime, which SetIsNitrogenStart and CloseNitrogenIng reset to 0.
 */
using UnityEngine;

public class NitrogenEffect : MonoBehaviour {

    public GameObject[] nitrogenIng { get; set; }
    private bool isNitrogenStart;
    private float nitrogenTime;
    private bool isNitrogenEnd;
    // Use this for initialization
    void Start () {
		
	}

    private void Update()
    {
    }

    public void SetIsNitrogenStart(bool b) {
        isNitrogenStart = b;
        nitrogenTime = 0;
    }

    public void Logic()
    {
        if (isNitrogenStart)
        {
            nitrogenTime += Time.deltaTime;
        }
    }

    public void LogicEnd()
    {
        if (isNitrogenEnd)
        {
            nitrogenTime += Time.deltaTime;
            // The end phase lasts 0.8 s from CloseNitrogenIng. A null nitrogenIng array never
            // starts it.
            if (nitrogenTime >= 0.8f)
            {
                isNitrogenEnd = false;
            }
        }
    }

    public void OpenNitrogenIng()
    {
        if (nitrogenIng!=null)
        {
            foreach (var item in nitrogenIng)
            {
                if (item!=null)
                {
                    item.SetActive(true);
                }
            }
        }
    }

    public void CloseNitrogenIng()
    {
        if (nitrogenIng != null)
        {
            foreach (var item in nitrogenIng)
            {
                if (item != null)
                {
                    item.SetActive(false);
                }
            }
            nitrogenTime = 0;
            isNitrogenEnd = true;
        }
    }
	
}
