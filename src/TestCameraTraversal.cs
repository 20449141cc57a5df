/*
 * Debug hotkeys for camera traversal. J and K both run CameraTraversal on a random spline set from
 * the StartLineTraversal on the "TraversalSplines" object, and G runs it on the splines array.
 * Start needs that object to be in the scene.
 */
using UnityEngine;

public class TestCameraTraversal : MonoBehaviour
{
    public GameObject[] splines;

    private CameraTraversal traversal;
    private StartLineTraversal startLine;
    // Use this for initialization
    void Start()
    {
        traversal = GetComponent<CameraTraversal>();

        GameObject startLineObject = GameObject.Find("TraversalSplines");
        startLine = startLineObject.GetComponent<StartLineTraversal>();

    }


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.J))
        {
            traversal.DoTraversal(startLine.RandomSplineSet());
        }
        else if (Input.GetKeyDown(KeyCode.K))
        {
            traversal.DoTraversal(startLine.RandomSplineSet());

        }
        else if (Input.GetKeyDown(KeyCode.G))
        {
            traversal.DoTraversal(splines);

        }
    }

}
