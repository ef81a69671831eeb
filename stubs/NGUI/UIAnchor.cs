// Stand-in for the UI library's UIAnchor: a point of the screen (corner, edge or centre) that UI is hung from.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public Camera uiCamera;
}
