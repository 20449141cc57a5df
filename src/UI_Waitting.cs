using UnityEngine;

public class UI_Waitting : MonoBehaviour
{
    private float usetimes = 0;
    /// <summary>
    /// A step fires each time more than 0.05 s has built up, so the spinner turns about 20 degrees
    /// per step in discrete ticks rather than smoothly.
    /// </summary>
    private float fixedTime = 0.05f;
    private float scale = 1f;
    private bool shownBeforeStart = false;
    // Use this for initialization
    void Start()
    {
        this.gameObject.transform.localScale = new Vector3(scale, scale, scale);
        // Starts hidden unless Show was already called; Show must be called to make it visible.
        if (!shownBeforeStart)
        {
            Hide();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (usetimes > fixedTime)
        {
            // Leftover time is dropped rather than carried over, so the step rate depends slightly
            // on frame time.
            usetimes = 0;
            this.gameObject.transform.eulerAngles = new Vector3(this.gameObject.transform.eulerAngles.x, this.gameObject.transform.eulerAngles.y, this.gameObject.transform.eulerAngles.z + 20f);
        }
        else
        {
            usetimes += Time.deltaTime;
        }
    }

    public void Show()
    {
        shownBeforeStart = true;
        this.gameObject.SetActive(true);
    }

    public void Hide() {
		if(this.gameObject!=null){
			this.gameObject.SetActive(false);
		}
    }
}
