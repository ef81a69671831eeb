/*
 * Gives access to the guild log panel's scroll view, its close and window buttons, and its window
 * sprite, all set in the inspector; there is no logic.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
    public class SimUIGuildLog : MonoBehaviour
	{
		[SerializeField] private SimUIScrollView mScrollView;
		[SerializeField] private SimUIButton mCloseButton;
		[SerializeField] private SimUIButton mWindowButton;
		[SerializeField] private UISprite mWindowSprite;

		public SimUIScrollView scrollView { get { return mScrollView; } }
		public SimUIButton closeButton { get { return mCloseButton; } }
		public SimUIButton windowButton { get { return mWindowButton; } }
		public UISprite windowSprite { get { return mWindowSprite; } }
	}
}
