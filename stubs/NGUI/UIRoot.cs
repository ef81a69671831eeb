// Stand-in for the UI library's UIRoot: the top of the UI, with the screen height it is laid out for.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}
