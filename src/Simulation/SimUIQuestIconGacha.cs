/*
 * Shows a gacha quest icon as an open or closed texture, marks quests that have an event message,
 * and tags its button with the quest id.
 */
using UnityEngine;

namespace Simulation {
	/// <summary>
	/// クエストアイコンの見た目を掌握.
	/// 
	/// 一個一個の管理は行わない.
	/// </summary>
	public class SimUIQuestIconGacha : MonoBehaviour {
		[SerializeField] private UITexture _texOpen = null;
		[SerializeField] private UITexture _texClose = null;
		[SerializeField] private UISprite _sprEvent = null;
		[SerializeField] private SimUIButton _button = null;
		[SerializeField] private Animation _animationUnlock = null;

		public SimUIButton button {
			get { return _button; }
		}

		public Animation animationUnlock {
			get { return _animationUnlock; }
		}

		public void Setup(SimJsonQuestData questData, SimJsonQuestBaseData questBaseData, bool isOpen, bool isNew) {
			// アイコンを更新.
			_texOpen.enabled = isOpen;
			_texClose.enabled = !isOpen;
			// イベント告知.
			_sprEvent.enabled = !DRAROTEC.SysStringExtension.IsNullOrEmpty( questData.eventMessage );

			_button.buttonNo = questData.questId;
			// The button only accepts input while the icon is open. UpdateIcon keeps the textures
			// and the button in step after this.
			_button.isEnable = isOpen;
		}

		public void UpdateIcon(bool isOpen, bool isNew) {
			_texOpen.enabled = isOpen;
			_texClose.enabled = !isOpen;
			_button.isEnable = isOpen;
		}
	}
}
