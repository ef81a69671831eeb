// Stand-in for the UI library's UIDrawCall: a panel's batch of widgets. Nothing is drawn; it keeps its render queue.
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
	public enum Clipping
	{
		None = 0,
		ConstrainButDontClip = 2,
	}

	public int renderQueue = 3000;
}
