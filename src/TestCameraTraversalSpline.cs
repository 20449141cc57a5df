using UnityEngine;

/// <summary>
/// Runs one traversal over splineRoot as soon as the scene starts.
/// </summary>
public class TestCameraTraversalSpline : MonoBehaviour {


    public GameObject splineRoot;

	// Use this for initialization
	void Start () {
        CameraTraversal traversal = GetComponent<CameraTraversal>();
        traversal.DoTraversal(new GameObject[] { splineRoot });
	}


    // Update is called once per frame
    void Update()
    {

    }
}
