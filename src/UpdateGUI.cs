/*
 * Shows byte-based download progress from an IBarValue in a label and slider, swapping the slider
 * in for the check label while progress runs and back once the percentage reaches exactly 1.
 */
using System.Collections;
using UnityEngine;

public class UpdateGUI : MonoBehaviour {
	public UILabel label;
	public UISlider progressBar;
	public UILabel lblCheck;

	[HideInInspector]
	public IBarValue updateProgress;

	/// <summary>
	/// Divisor for byte counts, so 2097152 bytes shows as 2.00MB.
	/// </summary>
	private readonly int KB_TO_MB = 1048576; // 1024 * 1024

	private void Start()
	{
	}

	public void Update()
	{
		if (updateProgress != null && updateProgress.max() > 0)
		{
			if (!progressBar.gameObject.activeSelf)
			{
				progressBar.gameObject.SetActive(true);
				lblCheck.gameObject.SetActive(false);
			}
			label.text = (updateProgress.current() / KB_TO_MB).ToString("f2") + "MB/" + (updateProgress.max() / KB_TO_MB).ToString("f2") + "MB";
			progressBar.value = updateProgress.percentage();

			if (updateProgress.percentage() == 1f)
			{
				// Clearing the source stops later frames from starting the close coroutine again.
				updateProgress = null;
				StartCoroutine (CloseProgress ());
			}
		}
	}

	IEnumerator CloseProgress(){
		yield return new WaitForSeconds (0.1f);
		lblCheck.gameObject.SetActive(true);
		progressBar.gameObject.SetActive(false);
	}
}
