/*
 * Exposes the wrap content, scroll view, centering helper and panel of the home ranking carousel,
 * so other code can drive the scrolling and the recycling of cells.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIHomeRanking : MonoBehaviour
	{
		[SerializeField]
		private SimUIWrapHomeChara	_wrapContent;
		[SerializeField]
		private UIScrollView 		_scrollView;
		[SerializeField]
		private UICenterOnChild 	_centerOnChild;
		[SerializeField]
		private UIPanel 			_panel;

		public SimUIWrapHomeChara wrapContent
		{
			get
			{
				return _wrapContent;
			}
		}

		public UIScrollView scrollView
		{
			get
			{
				return _scrollView;
			}
		}

		public UICenterOnChild centerOnChild
		{
			get
			{
				return _centerOnChild;
			}
		}

		public UIPanel panel
		{
			get
			{
				return _panel;
			}
		}
	}
}
