// Stand-in for the MotionBlur image effect of Unity's Standard Assets: a plain camera component
// (nothing is rendered).
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
}
