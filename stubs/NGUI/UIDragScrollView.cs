// Stand-in for the UI library's UIDragScrollView: names the scroll view that a drag on its object scrolls.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}
