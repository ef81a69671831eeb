// Stand-in for the touch-gesture library's description of a tap.
public class Tap
{
}
