// Stand-in for the BloomAndLensFlares image effect of Unity's Standard Assets: a plain camera
// component that holds its settings (nothing is rendered).
using UnityEngine;

public class BloomAndLensFlares : MonoBehaviour
{
    public float bloomThreshhold = 0.25f;
    public int bloomBlurIterations = 2;
    public float sepBlurSpread = 1.5f;
}
