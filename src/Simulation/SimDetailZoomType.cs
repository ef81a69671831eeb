namespace Simulation
{
	/// <summary>
	/// The zoom button's buttonNo on the hunter detail screen: 0 as SimUIDetailHunterProfile.Setup
	/// sets it first; a press then plays the zoom animations forward.
	/// </summary>
	public enum SimDetailZoomType
	{
		ZoomIn,
	}
}
