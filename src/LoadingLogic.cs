using UnityEngine;

/// <summary>
/// Progress of the loading screen in percent (0 to 100): the loading steps add to it, and the
/// loading screen's bar and label show it each frame. ResetProgress starts it again at 0.
/// </summary>
public class LoadingLogic : MonoBehaviour
{
    public static float ProgressValue { get; private set; }

    public UISlider progressBar;
    public UILabel progressLabel;

    public static void AddProgressValue(float value)
    {
        ProgressValue = Mathf.Clamp(ProgressValue + value, 0f, 100f);
    }

    public static void ResetProgress()
    {
        ProgressValue = 0f;
    }

    void Update()
    {
        if (progressBar != null)
        {
            progressBar.value = ProgressValue / 100f;
        }
        if (progressLabel != null)
        {
            progressLabel.text = ((int)ProgressValue).ToString() + "%";
        }
    }
}
