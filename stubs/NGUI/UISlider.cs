// Stand-in for the UI library's UISlider: a progress bar the player drags; it keeps its value and calls its change handlers.
public class UISlider : UIProgressBar
{
}
