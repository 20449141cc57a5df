/*
 * Sets its slider to 0 and starts a coroutine by name that, two seconds later, sets the flag that
 * makes Update call DoWaitting. After each call DoWaitting leaves the counter at fixedtime, 0.02,
 * and the slider is not changed again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WaittingController : MonoBehaviour {

    private UISlider slider;

    private bool isWaitting = false;
    private float fixedtime = 0.02f;
    private float useUpdateLoadingTime = 0;

    public UILabel label;

    // Use this for initialization
    void Start()
    {

        slider = GetComponent<UISlider>();

        slider.value = 0;

        // Started by string, so the name must match the coroutine method exactly.
        StartCoroutine("Satrloading"); 


        }
    IEnumerator Satrloading()
    {
        yield return new WaitForSeconds(2f); 


        isWaitting = true;
    }
    void Update()
    {
        if (isWaitting)
        {
            DoWaitting(); }

    }
    public void DoWaitting()
    {
        useUpdateLoadingTime = 0;
        useUpdateLoadingTime += fixedtime;
    }
   
}
