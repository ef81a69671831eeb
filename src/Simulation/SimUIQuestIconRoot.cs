/*
 * Holds one quest's map state and builds the matching icon as a child from a prefab, chosen by the
 * serialized icon type. SetupIcon must run before anything reads the quest data, button or unlock
 * animation. It creates a normal or a gacha icon, and none for the friend type. Setting isOpen or
 * isNew afterwards passes the new state to whichever icon exists. Friends are added separately and
 * share one friend icon, created on first use, with its own button.
 */
using UnityEngine;

namespace Simulation {
	/// <summary>
	/// クエストアイコンの状態を掌握.
	/// 
	/// 特定のアイコンを直接来ることはない.
	/// </summary>
	public class SimUIQuestIconRoot : MonoBehaviour {
		private SimUIQuestIcon icon_ = null;
		private SimUIQuestIconGacha iconGacha_ = null;
		private SimUIQuestIconFriend iconFriend_ = null;
		private SimUIButton button_ = null;
		private SimUIButton friendButton_ = null;
		[SerializeField] private int _questId = 0;
		// 表示状態
		[SerializeField] private SimQuestIconType _iconType = SimQuestIconType.Normal;
		private SimJsonQuestData questData_ = null;
		private SimJsonQuestBaseData questBaseData_ = null;

		public int questId {
			get { return _questId; }
		}

		public SimUIButton button {
			get { return button_; }
		}

		public SimUIButton friendButton {
			get { return friendButton_; }
		}

		public SimJsonQuestData questData {
			get { return questData_; }
		}

		public SimJsonQuestBaseData questBaseData {
			get { return questBaseData_; }
		}

		public Animation animationUnlock {
			get { return animationUnlock_; }
		}

		public void TweenAnimation() {
			if ( icon_ != null ) {
				icon_.TweenAnimation();
			}
		}

		public void CloseForClearIcon() {
			if ( icon_ != null ) {
				icon_.CloseForClearIcon();
			}
		}

		// 解放済みならアクティブ化.
		private bool isOpen_ = false;
		private bool isNew_ = false;
		private Animation animationUnlock_ = null;

		public bool isOpen {
			get { return isOpen_; }
			// Setting either flag refreshes the child icon at once. SetupIcon writes the fields
			// directly because the child's Setup already applies them.
			set {
				isOpen_ = value;
				updateIcon_();
			}
		}

		public bool isNew {
			get { return isNew_; }
			set {
				isNew_ = value;
				updateIcon_();
			}
		}

		public SimQuestIconType iconType {
			get { return _iconType; }
		}

		/// <summary>
		/// Show and Hide affect only the normal or gacha icon; the friend icon keeps its own active
		/// state.
		/// </summary>
		public void Show() {
			if ( icon_ != null ) {
				icon_.gameObject.SetActive( true );
			}
			if ( iconGacha_ != null ) {
				iconGacha_.gameObject.SetActive( true );
			}
		}

		public void Hide() {
			if ( icon_ != null ) {
				icon_.gameObject.SetActive( false );
			}
			if ( iconGacha_ != null ) {
				iconGacha_.gameObject.SetActive( false );
			}
		}

		public GameObject goFog {
			get;
			set;
		}

		[SerializeField] private Vector3 _potatoPosition = new Vector3( 60, -40, -150 );
		[SerializeField] private Vector3 _potatoRotation = new Vector3( 0, 90, 0 );
		[SerializeField] private Vector3 _potatoScale = new Vector3( 8, 8, 8 );

		public Vector3 potatoPosition {
			get { return _potatoPosition; }
		}
		public Vector3 potatoRotation {
			get { return _potatoRotation; }
		}
		public Vector3 potatoScale {
			get { return _potatoScale; }
		}

		// 各Iconのセットアップ.
		public void SetupIcon(SimJsonQuestData questData, SimJsonQuestBaseData questBaseData, bool isOpen, bool isNew) {
			questData_ = questData;
			questBaseData_ = questBaseData;
			isOpen_ = isOpen;
			isNew_ = isNew;

			// Each call instantiates a new child icon. For the Friend type, button and
			// animationUnlock stay null.
			switch ( _iconType ) {
			case SimQuestIconType.Normal:
				icon_ = DRAROTEC.SysGameObjectExtension.InstantiateAsChild(
					SimResourceManager.GetPrefab( "Assets/Sim Assets/Interfaces/Prefabs/QuestMap/SimQuestIcon.prefab" ), transform ).GetComponent< SimUIQuestIcon >();
				icon_.Setup( questData, questBaseData, isOpen, isNew );
				animationUnlock_ = icon_.animationUnlock;
				button_ = icon_.button;
				break;
			case SimQuestIconType.Gacha:
				iconGacha_ = DRAROTEC.SysGameObjectExtension.InstantiateAsChild(
					SimResourceManager.GetPrefab( "Assets/Sim Assets/Interfaces/Prefabs/QuestMap/SimQuestIconGacha.prefab" ), transform ).GetComponent< SimUIQuestIconGacha >();
				// A gacha icon counts as open only when the quest is open and has been cleared at
				// least once.
				iconGacha_.Setup( questData, questBaseData, isOpen && questData.numClear > 0, isNew );
				animationUnlock_ = iconGacha_.animationUnlock;
				button_ = iconGacha_.button;
				break;
			case SimQuestIconType.Friend:
				break;
			}
		}

		// フレンド情報のセットアップ.
		public void AddFriend( SimJsonWorldFriendData friendData ) {
			// The friend icon and its button are created once, for the first friend; later calls
			// only add to its list.
			if ( iconFriend_ == null ) {
				iconFriend_ = DRAROTEC.SysGameObjectExtension.InstantiateAsChild(
					SimResourceManager.GetPrefab( "Assets/Sim Assets/Interfaces/Prefabs/QuestMap/SimQuestIconFriend.prefab" ), transform ).GetComponent< SimUIQuestIconFriend >();
				friendButton_ = iconFriend_.button;
			}
			iconFriend_.AddFriend( friendData );
		}

		private void updateIcon_() {
			if ( iconGacha_ != null ) {
				// Reads questData, which is set whenever the gacha icon exists, since both are
				// assigned in SetupIcon.
				iconGacha_.UpdateIcon( isOpen && questData.numClear > 0, isNew );
			}
			if ( icon_ != null ) {
				icon_.UpdateIcon( isOpen, isNew );
			}
		}

		/// <summary>
		/// Draws a small wire sphere so the otherwise invisible anchor can be found in the editor
		/// scene view.
		/// </summary>
		private void OnDrawGizmos() {
			Gizmos.color = Color.white;
			Gizmos.DrawWireSphere( transform.position, 0.05f );
		}
	}
}
