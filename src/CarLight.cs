/*
 * Sorts the LensFlare objects under a car into a bright set and a dark set. It switches between
 * the sets by activating one set's game objects and deactivating the other's. Awake builds both
 * lists and starts with the dark set, so neither Enable method can run before Awake.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class CarLight : MonoBehaviour
{
    private List<LensFlare> brightLights;
    private List<LensFlare> darkLights;

    public CarLight()
    {
    }

    public void EnableBrightLight()
    {
        brightLights.ForEach(activeLen);
        darkLights.ForEach(disactiveLen);
    }

    public void EnableDarkLight()
    {
        brightLights.ForEach(disactiveLen);
        darkLights.ForEach(activeLen);
    }

    /*--Life Cycle--*/
    void Awake () 
    {
        initializeLights();
        EnableDarkLight();
    }
	
	void Start () 
    {
	
	}
	
	void Update () 
    {
	
	}

    private void initializeLights () 
    {
        brightLights = new List<LensFlare>();
        darkLights = new List<LensFlare>();
        // The true argument includes inactive children, so flares that start inactive are still
        // sorted.
        LensFlare[] allLights = GetComponentsInChildren<LensFlare>(true);
        foreach (LensFlare flare in allLights) {
            if (isBrightLight(flare)) {
                brightLights.Add(flare);
            } else {
                darkLights.Add(flare);
            }
        }
    }

    private bool isBrightLight (LensFlare flare) 
    {
        // A flare is bright when any underscore-separated part of its name is exactly "in":
        // "flare_in_l" is bright, while "inner_flare" is not.
        string[] nameParts = flare.name.Split('_');
        foreach (string part in nameParts) {
            if (part.Equals("in")) {
                return true;
            }
        }

        return false;
    }

    private void activeLen (LensFlare len) 
    {
        len.gameObject.SetActive(true);
    }

    private void disactiveLen (LensFlare len) 
    {
        len.gameObject.SetActive(false);
    }
}
