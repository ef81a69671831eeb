// Stand-in for the UI library's UIScrollBar: a slider that shows and sets a scroll view's position.
public class UIScrollBar : UISlider
{
	// Whether dragging the bar may scroll its view.
	public bool enableScroll = true;
}
