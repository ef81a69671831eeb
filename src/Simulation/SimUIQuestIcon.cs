/*
 * Shows one quest's icon state by switching its child sprites and objects on and off. Setup stores
 * the quest base data and must run first, because UpdateIcon, TweenAnimation, CloseForClearIcon
 * and animationUnlock all read its icon type. Setup applies the open and new state through
 * UpdateIcon. It then sets the attribute sprite and the event, treasure and cleared markers, and
 * freezes the boss head tweens until TweenAnimation turns them on.
 */
using UnityEngine;

namespace Simulation {
	/// <summary>
	/// クエストアイコンの見た目を掌握.
	/// 
	/// 一個一個の管理は行わない.
	/// </summary>
	public class SimUIQuestIcon : MonoBehaviour {
		private SimJsonQuestBaseData questBaseData_ = null;

		[SerializeField] private UISprite _sprBase = null;
		[SerializeField] private UISprite _sprLock = null;
		[SerializeField] private UISprite[] _sprLockBosses = null;
		[SerializeField] private UISprite _sprNew = null;
		[SerializeField] private UISprite _sprEvent = null;
		[SerializeField] private UISprite _sprBoss = null;
		[SerializeField] private UISprite _sprBossHead = null;
		[SerializeField] private SimUIButton _button = null;
		[SerializeField] private Animation _animationUnlock = null;
		[SerializeField] private Animation _animationUnlockBoss = null;
		[SerializeField] private GameObject _goTreasureLock = null;
		[SerializeField] private GameObject _goTreasureUnlock = null;
		[SerializeField] private GameObject _goCleared = null;

		public SimUIButton button {
			get { return _button; }
		}

		public Animation animationUnlock {
			get { return questBaseData_.iconType == (int)SimQuestIconType.Normal ? _animationUnlock : _animationUnlockBoss; }
		}

		private UITweener[] tweeners_ = new UITweener[0];

		public void TweenAnimation() {
			// Re-shows the boss head, which CloseForClearIcon leaves hidden, before starting the
			// tweens that Setup froze.
			if ( questBaseData_.iconType == GameDef.QUEST_ICON_BOSS ) {
				_sprBossHead.gameObject.SetActive( true );
				foreach ( var tween in tweeners_ ) {
					tween.enabled = true;
				}
			}
		}

		public void Setup(SimJsonQuestData questData, SimJsonQuestBaseData questBaseData, bool isOpen, bool isNew) {
			questBaseData_ = questBaseData;

			// アイコンを更新.
			UpdateIcon( isOpen, isNew );
			// 属性別アイコン.
			_sprBase.spriteName = "spr_cell_" + SimIconUtil.GetAttributePostFix( questBaseData.property );
			// イベント告知.
			_sprEvent.gameObject.SetActive( !DRAROTEC.SysStringExtension.IsNullOrEmpty( questData.eventMessage ) );
			// For a boss icon exactly one treasure marker shows: the locked one while numClear is
			// 0, the unlocked one once it is above 0.
			_goTreasureLock.SetActive( questBaseData.iconType == GameDef.QUEST_ICON_BOSS && questData.numClear == 0 );
			_goTreasureUnlock.SetActive( questBaseData.iconType == GameDef.QUEST_ICON_BOSS && questData.numClear > 0 );
			_goCleared.SetActive( questData.numClear > 0 );

			if ( questBaseData.iconType != (int)SimQuestIconType.Normal ) {
				// The tweens are disabled here so the boss head stays still until TweenAnimation
				// is called.
				tweeners_ = _sprBossHead.GetComponents< UITweener >();
				foreach ( var tween in tweeners_ ) {
					tween.enabled = false;
				}
			}

			_button.buttonNo = questData.questId;
		}

		public void UpdateIcon(bool isOpen, bool isNew) {
			// A closed icon shows the single lock if it is a normal icon and every boss lock
			// otherwise. An open icon shows the base, plus the boss sprite and head when it is not
			// normal.
			_sprLock.gameObject.SetActive( !isOpen && questBaseData_.iconType == (int)SimQuestIconType.Normal );
			foreach ( var sprLockBoss in _sprLockBosses ) {
				sprLockBoss.gameObject.SetActive( !isOpen && questBaseData_.iconType != (int)SimQuestIconType.Normal );
			}
			_sprBase.gameObject.SetActive( isOpen );
			_sprBoss.gameObject.SetActive( isOpen && questBaseData_.iconType != (int)SimQuestIconType.Normal );
			_sprBossHead.gameObject.SetActive( isOpen && questBaseData_.iconType != (int)SimQuestIconType.Normal );

			_sprNew.gameObject.SetActive( isNew );
		}

		public void CloseForClearIcon() {

			// First hides the locks, the new marker and the boss head, then turns back on only the
			// base and, for a non-normal icon, the boss sprite.
			UpdateIcon( false, false );

			_sprBase.gameObject.SetActive( true );
			_sprBoss.gameObject.SetActive( questBaseData_.iconType != (int)SimQuestIconType.Normal );
		}
	}
}
