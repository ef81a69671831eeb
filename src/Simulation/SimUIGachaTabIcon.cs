/*
 * A single gacha tab button tied to a lineup id. The cursor flag maps directly to the cursor
 * sprite's enabled state. The lock sprite is hidden at start, and locking is shown by changing the
 * icon sprite instead.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUIGachaTabIcon : MonoBehaviour
	{
		private bool isLock_;

		[SerializeField]
		private int _lineupId;
		[SerializeField]
		private SimUIButton _button;
		[SerializeField]
		private UISprite _sprIcon;
		[SerializeField]
		private UISprite _sprLock;
		[SerializeField]
		private UISprite _sprCursor;

		public int lineupId { get { return _lineupId; } }
		public SimUIButton button { get { return _button; } }

		public bool isCursor {
			get { return _sprCursor.enabled;	}
			set { _sprCursor.enabled = value;	}
		}

		public bool isLock {
			get { return isLock_;	}
			set {
				isLock_ = value;

				// Only lineup ids of 100 and above swap the sprite, named from the two-digit
				// chapter number plus _lock when locked, e.g. chapter 3 locked gives
				// btn_gacha_tab_03_lock. Lower ids only store the flag.
				if(_lineupId >= 100)
				{
					_sprIcon.spriteName = DRAROTEC.SysStringExtension.FormatString("btn_gacha_tab_{0:d2}{1}", SimGachaUtil.GetChapterNo(_lineupId), (isLock_ ? "_lock" : string.Empty));
				}
			}
		}

		void Start()
		{
			_sprLock.enabled = false;
		}
	}
}
