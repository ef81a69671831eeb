// Stand-in for the touch-gesture library's description of a swipe: how long it took and its
// direction in degrees.
public class SwipeInfo
{
	public float duration;
	public float angle;
}
