/*
 * Collects the camera splines under the StartLine object by child name and groups them into three
 * fixed sets of four. On each request it returns one set through a weighted Dice.
 */
using System.Collections.Generic;
using UnityEngine;

public class StartLineTraversal : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        Dictionary<string, CameraSpline> splines = new Dictionary<string, CameraSpline>();
        var parent = GameObject.Find("StartLine");

        // Start throws when StartLine is missing, and the set lookups throw when a listed child
        // name is absent. A child without a CameraSpline is stored as null.
        if (parent == null)
        {
            throw new System.ArgumentException("CameraTraversal can't find traversal splines.");
        }

        foreach (Transform child in parent.transform)
        {
            splines[child.name] = child.GetComponent<CameraSpline>();
        }

        set1 = new CameraSpline[] { splines["Y_A1_2.5s"], splines["Y_A2_2.5S"], splines["A1_1s"], splines["A2_1s"] };

        set2 = new CameraSpline[] { splines["Y_B1_2.5s"], splines["Y_B2_2.5s"], splines["B1_1s"], splines["B2_1s"] };

        set3 = new CameraSpline[] { splines["Y_C1_2.5s"], splines["Y_C2_2.5s"], splines["C1_1s"], splines["C2_1s"] };

        dice = new Dice().AddProbability(33, triggerSet1).AddProbability(33, triggerSet2).AddProbability(34, triggerSet3);
    }

    private CameraSpline[] set1;
    private CameraSpline[] set2;
    private CameraSpline[] set3;
    private Dice dice;
    private CameraSpline[] triggeredSet;

    public CameraSpline[] RandomSplineSet()
    {
        // The three setters were registered with weights 33, 33 and 34. The method returns
        // whatever triggeredSet holds after the roll, so Start must have run first.
        dice.Roll();

        return triggeredSet;
    }

    private void triggerSet1()
    {
        triggeredSet = set1;
    }

    private void triggerSet2()
    {
        triggeredSet = set2;
    }

    private void triggerSet3()
    {
        triggeredSet = set3;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
