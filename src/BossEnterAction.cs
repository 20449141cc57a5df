/*
 * Switches the boss entrance effects on or off: the first array changes at once, and the second
 * array gets the same state after enterEffectYieldActiveTime seconds through a coroutine. A null
 * array is skipped.
 */
using UnityEngine;
using System.Collections;

public class BossEnterAction : MonoBehaviour {

    public GameObject[] enterEffect;

    public float enterEffectYieldActiveTime = 0;
    public GameObject[] yieldActiveEnterEffectArray;

    public void OpenAndColseEnterEffect(bool isOpen)
    {
        if (enterEffect != null)
        {
            for (int i = 0; i < enterEffect.Length; i++)
            {
                enterEffect[i].SetActive(isOpen);
            }
        }
        if(yieldActiveEnterEffectArray != null)
        {
            if(isOpen)
            {
                StartCoroutine(YieldActiveEnterEffect(enterEffectYieldActiveTime, true));
            }
            else
            {
                StartCoroutine(YieldActiveEnterEffect(enterEffectYieldActiveTime, false));
            }
        }
    }

    /// <summary>
    /// Waits the given seconds, then applies isOpen to every object in the delayed array, checking
    /// the array for null again after the wait.
    /// </summary>
    IEnumerator YieldActiveEnterEffect(float time, bool isOpen)
    {
        yield return new WaitForSeconds(time);
        if (yieldActiveEnterEffectArray != null)
        {
            for(int i = 0 ; i < yieldActiveEnterEffectArray.Length; i++)
            {
                yieldActiveEnterEffectArray[i].SetActive(isOpen);
            }
        }
    }
}
