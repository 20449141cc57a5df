// Stands in for the NGUI UI toolkit: UISlider, a progress bar the user can drag (no device here).
public class UISlider : UIProgressBar
{
}
