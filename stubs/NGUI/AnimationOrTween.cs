// Stand-in for the UI library's AnimationOrTween namespace: the play direction of animations and tweens.
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
