/*
 * Fills one reusable list cell for a player: level, name, power, weapon icon and a 3D hunter
 * model, plus a section chosen by CellType for friend list, helper, room or friend request rows.
 * Setup takes a player and SetupRoom takes a room, showing its host player. The array overloads
 * also keep the whole array and the type. WrapSetup can then refill the cell for another
 * listIndex, so one of them must run before WrapSetup. FriendButton shows the button for one
 * friend request state, and FriendRequest updates both the stored data and those buttons.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// ハンターリスト.
	/// </summary>
	public class SimUICellFriend :
		SimUICell
	{
		//=========================================================================
		/// <summary>
		/// セルの種類
		/// </summary>
		public enum CellType
		{
			FriendList = 0,	//! フレンドリスト.
			Helper = 1,		//! HELPER
			Room = 2,		//! ルーム一覧.
			Request = 3,	//! フレンド申請.
		}

		/// <summary>
		/// タグ情報.
		/// </summary>
		[System.Serializable]
		private class TagInfo
		{
			/// <summary>
			/// Matches a room when questType is equal and eventType is 0 or equal to the room's
			/// event type; textId is a text key given one argument, and color tints the tag sprite.
			/// </summary>
			public int questType;
			public int eventType;
			public string textId;
			public Color color;
		}

		/// <summary>
		/// Set by the array Setup overload and read by WrapSetup and FriendRequest; stays null when
		/// only the single-player overload was used.
		/// </summary>
		private SimJsonPlayerData[] playerDatas_ = null;
		/// <summary>
		/// Set by the array SetupRoom overload; WrapSetup reads it when cellType_ is Room.
		/// </summary>
		private SimJsonQuestRoomData[] roomDatas_ = null;
		/// <summary>
		/// Chooses which array WrapSetup reads and which sections are shown.
		/// </summary>
		private CellType cellType_ = CellType.FriendList;
		//----------------------------------------------					

		[SerializeField]
		private UILabel _labelLevel = null;

		[SerializeField]
		private UILabel _labelName = null;

		[SerializeField]
		private UILabel _labelTotalPower = null;

		[SerializeField]
		private UISprite _sprWeapon = null;

		[SerializeField]
		private SimUIHunterModel _hunterModel = null;

		[SerializeField]
		private Camera _hunterCamera = null;

		[SerializeField]
		private SimUIButton _button = null;

		[SerializeField]
		private UILabel _labelFriend = null;

		[SerializeField]
		private UILabel _labelRealFriend = null;

		[SerializeField]
		private UISprite _sprFavorite = null;

		/// <summary>
		/// Optional: both setup paths skip it when unassigned, as they do for the degree display.
		/// </summary>
		[SerializeField]
		private SimUIHunterRank _hunterRank = null;
		//-----------------------------------------------
		//! ハンター度合い.
		[SerializeField]
		private SimUIHunterDegree _hunterDegree = null;

		//! 初見参アイコン.
		[SerializeField]
		private UISprite _sprFirstFace = null;
		//----------------------------
		[SerializeField]
		private GameObject _goFriendList = null;
		[SerializeField]
		private UILabel _labelUserId = null;
		[SerializeField]
		private UILabel _labelLoginTime = null;
		//----------------------------
		[SerializeField]
		private GameObject _goHelper = null;
		[SerializeField]
		private UILabel _labelLimitTime = null;
		[SerializeField]
		private UILabel _labelFp = null;
		//----------------------------
		[SerializeField]
		private GameObject _goHost = null;
		[SerializeField]
		private UILabel _labelQuestName = null;
		[SerializeField]
		private UILabel _labelNumMember = null;
		[SerializeField]
		private UILabel _labelMaxMember = null;
		//----------------------------
		[SerializeField]
		private GameObject _goTag = null;
		[SerializeField]
		private UISprite _sprTagColor = null;
		[SerializeField]
		private UISprite _sprTagLock = null;
		/// <summary>
		/// Needs at least two labels: SetupRoom writes the same tag text to indices 0 and 1.
		/// </summary>
		[SerializeField]
		private UILabel[] _labelTagText = null;
		/// <summary>
		/// Searched by SetupRoom for the entry whose quest and event type fit the room.
		/// </summary>
		[SerializeField]
		private TagInfo[] _tagInfos = null;
		//----------------------------
		[SerializeField]
		private GameObject _goRequest = null;
		[SerializeField]
		private SimUIButton _buttonConfirm = null;
		[SerializeField]
		private SimUIButton _buttonCancel = null;
		[SerializeField]
		private SimUIButton _buttonPending = null;
		[SerializeField]
		private SimUIButton _buttonRequest = null;
		[SerializeField]
		private UILabel _labelLastPlay = null;
		//----------------------------
		[SerializeField]
		private GameObject _goRec = null;
		//----------------------------
		//! クエスト制限表示.
		[SerializeField]
		private SimUIQuestLimitation _questLimitation = null;
		//=========================================================================
		/// <summary>
		/// モデル.
		/// </summary>
		public SimUIHunterModel hunterModel
		{
			get
			{
				return _hunterModel;
			}
		}
		/// <summary>
		/// カメラ.
		/// </summary>
		public Camera hunterCamera
		{
			get
			{
				return _hunterCamera;
			}
		}
		/// <summary>
		/// ボタン.
		/// </summary>
		public SimUIButton button
		{
			get
			{
				return _button;
			}
		}
		/// <summary>
		/// 承認ボタン.
		/// </summary>
		public SimUIButton buttonConfirm
		{
			get
			{
				return _buttonConfirm;
			}
		}
		/// <summary>
		/// 取り消しボタン.
		/// </summary>
		public SimUIButton buttonCancel
		{
			get
			{
				return _buttonCancel;
			}
		}
		/// <summary>
		/// お気に入り.
		/// </summary>
		public bool favorite
		{
			set
			{
				_sprFavorite.gameObject.SetActive(value);
			}
		}
		/// <summary>
		/// 初見参.
		/// </summary>
		public bool firstFace
		{
			set
			{
				_sprFirstFace.gameObject.SetActive(value);
			}
		}
		//=========================================================================
		/// <summary>
		/// フレンド申請の状態切り替え.
		/// </summary>
		/// <param name="listIndex"></param>
		/// <param name="request"></param>
		public void FriendRequest(int listIndex, bool request)
		{
			// With a stored array, the row's friend value is rewritten too, so a later WrapSetup
			// for this row shows the same state; listIndex must be within that array.
			if (playerDatas_ != null)
			{
				playerDatas_[listIndex].friend = request ? (int)SimFriendOfferedButton.Pending : (int)SimFriendOfferedButton.Request;
			}
			// request true maps to Pending and false to Request.
			SimFriendOfferedButton type = request ? SimFriendOfferedButton.Pending : SimFriendOfferedButton.Request;
			FriendButton(type);
		}

		/// <summary>
		/// 申請管理ボタンの切り替え.
		/// </summary>
		/// <param name="type"></param>
		public void FriendButton(SimFriendOfferedButton type)
		{
			// Each of the four states shows exactly its own button; any other value hides all
			// four.
			_buttonRequest.gameObject.SetActive(type == SimFriendOfferedButton.Request);
			_buttonConfirm.gameObject.SetActive(type == SimFriendOfferedButton.Confirm);
			_buttonPending.gameObject.SetActive(type == SimFriendOfferedButton.Pending);
			_buttonCancel.gameObject.SetActive(type == SimFriendOfferedButton.Cancel);

			// Pending dims its button and disables the cell's main button collider; every other
			// state enables that collider again.
			_buttonPending.isDim = (type == SimFriendOfferedButton.Pending);
			_button.disableCollider = (type == SimFriendOfferedButton.Pending);
		}

		/// <summary>
		/// セットアップ
		/// </summary>
		/// <param name="playerDatas"></param>
		/// <param name="cellNo"></param>
		/// <param name="listIndex"></param>
		/// <param name="cellType"></param>
		public void Setup(SimJsonPlayerData[] playerDatas, int cellNo, int listIndex, CellType cellType)
		{
			// The array and type are stored before delegating, so WrapSetup can look up other rows
			// later.
			playerDatas_ = playerDatas;
			cellType_ = cellType;
			this.listIndex = listIndex;
			Setup(playerDatas[listIndex], cellNo, listIndex, cellType);
		}

		/// <summary>
		/// セットアップ
		/// </summary>
		/// <param name="playerData"></param>
		/// <param name="cellNo"></param>
		/// <param name="listIndex"></param>
		/// <param name="cellType"></param>
		public void Setup(SimJsonPlayerData playerData, int cellNo, int listIndex, CellType cellType)
		{
			cellType_ = cellType;
			this.listIndex = listIndex;

			_labelLevel.text = playerData.level.ToString();
			if (_hunterDegree != null)
				_hunterDegree.Setup(playerData.degreeData);
			_labelName.text = playerData.name;
			_labelTotalPower.text = playerData.hunter.totalPower.ToString();
			SimJsonGearBaseData baseData = SimBaseDataUtil.GetBaseData(playerData.hunter.weapon);
			_sprWeapon.spriteName = SimIconUtil.GetEquipIconName(baseData);
			// The model is placed on a culling layer chosen by cellNo, and the cell camera's mask
			// is set to that model's layer so the camera draws it.
			_hunterModel.Setup(playerData, SimHunterUtil.GetCullingLayerName(cellNo));
			_hunterCamera.cullingMask = _hunterModel.layerMask;

			// Every section's visibility is set on each call, so a cell set up earlier as another
			// type shows only the current type's section; Room shows both host and tag.
			_goFriendList.SetActive(cellType == CellType.FriendList);
			_goHelper.SetActive(cellType == CellType.Helper);
			_goHost.SetActive(cellType == CellType.Room);
			_goTag.SetActive(cellType == CellType.Room);
			_goRequest.SetActive(cellType == CellType.Request);
			_goRec.SetActive(false);

			_sprFirstFace.gameObject.SetActive(false);
			// The stored friend int is compared with enum values: Confirm shows one friend label
			// and Cancel the other.
			_labelFriend.gameObject.SetActive(playerData.friend == (int)SimFriendOfferedButton.Confirm);
			_labelRealFriend.gameObject.SetActive(playerData.friend == (int)SimFriendOfferedButton.Cancel);
			_sprFavorite.gameObject.SetActive(playerData.favorite);

			// Cleared here because only SetupRoom fills the quest limitation.
			_questLimitation.Clear();

			if (_hunterRank != null)
				_hunterRank.Setup(playerData.rank);

			switch (cellType)
			{
				case CellType.FriendList:
					_labelUserId.text = playerData.friendcode;
					_labelLoginTime.text = playerData.loginTime;
					break;
				case CellType.Helper:
					_labelLimitTime.text = playerData.limitTime;
					_labelFp.text = playerData.fp;
					break;
				case CellType.Room:
					break;
				case CellType.Request:
					// The first-face icon shows only when firstface is exactly 1.
					_sprFirstFace.gameObject.SetActive(playerData.firstface == 1);
					_labelLastPlay.text = playerData.loginTime;
					// In request rows a Pending state shows the Cancel button and any other state
					// shows the Request button.
					if (playerData.friend == (int) SimFriendOfferedButton.Pending)
					{
						FriendButton(SimFriendOfferedButton.Cancel);
					}
					else
					{
						FriendButton(SimFriendOfferedButton.Request);
					}
					// All four request buttons get their colliders disabled whichever state is
					// shown.
					_buttonRequest.disableCollider = true;
					_buttonConfirm.disableCollider = true;
					_buttonPending.disableCollider = true;
					_buttonCancel.disableCollider = true;
					break;
			}
		}

		/// <summary>
		/// ルームセットアップ
		/// </summary>
		/// <param name="roomDatas"></param>
		/// <param name="cellNo"></param>
		/// <param name="listIndex"></param>
		public void SetupRoom(SimJsonQuestRoomData[] roomDatas, int cellNo, int listIndex)
		{
			// The array is stored and the type is forced to Room, so WrapSetup reads roomDatas_
			// later.
			roomDatas_ = roomDatas;
			cellType_ = CellType.Room;
			this.listIndex = listIndex;
			SetupRoom(roomDatas[listIndex], cellNo, listIndex);
		}

		/// <summary>
		/// ルームセットアップ
		/// </summary>
		/// <param name="roomData"></param>
		/// <param name="cellNo"></param>
		/// <param name="listIndex"></param>
		public void SetupRoom(SimJsonQuestRoomData roomData, int cellNo, int listIndex)
		{
			cellType_ = CellType.Room;
			this.listIndex = listIndex;

			_labelLevel.text = roomData.player.level.ToString();
			if (_hunterDegree != null)
				_hunterDegree.Setup(roomData.player.degreeData);
			_labelName.text = roomData.player.name;
			_labelTotalPower.text = roomData.player.hunter.totalPower.ToString();
			// The weapon icon here is looked up by the weapon's id through GetGearBaseData, unlike
			// the player Setup path.
			_sprWeapon.spriteName = SimIconUtil.GetEquipIconName(SimBaseDataUtil.GetGearBaseData(roomData.player.hunter.weapon.id));
			_hunterModel.Setup(roomData.player, SimHunterUtil.GetCullingLayerName(cellNo));
			_hunterCamera.cullingMask = _hunterModel.layerMask;

			_goFriendList.SetActive(false);
			_goHelper.SetActive(false);
			_goHost.SetActive(true);
			_goTag.SetActive(true);
			_goRequest.SetActive(false);
			// The rec marker shows for any nonzero rec value.
			_goRec.SetActive(roomData.rec != 0);

			_sprFirstFace.gameObject.SetActive(false);
			_labelFriend.gameObject.SetActive(roomData.player.friend == (int)SimFriendOfferedButton.Confirm);
			_labelRealFriend.gameObject.SetActive(roomData.player.friend == (int)SimFriendOfferedButton.Cancel);
			_sprFavorite.gameObject.SetActive(false);

			if (_hunterRank != null)
				_hunterRank.Setup(roomData.player.rank);

			// With no base data for the questId, the title label is set to an empty string.
			SimJsonQuestBaseData baseData = SimBaseDataUtil.GetQuestBaseData(roomData.questId);
			if (_labelQuestName != null)
				_labelQuestName.text = (baseData != null) ? SimQuestUtil.GetQuestTitleTwoLine(baseData) : string.Empty;
			if (_labelNumMember != null)
				_labelNumMember.text = roomData.joinNum.ToString();
			// The maximum member count is fixed text, not taken from roomData.
			if (_labelMaxMember != null)
				_labelMaxMember.text = "4";

			//! パスタグの表示.
			_sprTagLock.gameObject.SetActive(roomData.isPassword);

			//! 制限タグ.
			_questLimitation.Setup(roomData.QuestQualifyData);

			//! タグ.
			TagInfo tagInfo =  SysArrayExtension.Find(_tagInfos, p => p.questType == roomData.questType && (p.eventType == 0 || p.eventType == roomData.eventType));
			// With no matching entry the tag labels and color keep what they showed before.
			if (tagInfo != null)
			{
				// Integer division drops the last two digits of questId, e.g. 12345 gives "123" as
				// the text argument.
				string text = SysTextData.GetText(tagInfo.textId, (roomData.questId / 100).ToString());
				_labelTagText[0].text = _labelTagText[1].text = text;
				_sprTagColor.color = tagInfo.color;
			}
		}

		/// <summary>
		/// 更新.
		/// </summary>
		public override void WrapSetup(int cellNo, int listIndex)
		{
			// After the base update, this uses the array and type stored by the array overloads:
			// roomDatas_ for Room, playerDatas_ otherwise, so the matching array must already be
			// set.
			base.WrapSetup(cellNo, listIndex);
			if (cellType_ == CellType.Room)
			{
				SetupRoom(roomDatas_[listIndex], cellNo, listIndex);
			}
			else
			{
				Setup(playerDatas_[listIndex], cellNo, listIndex, cellType_);
			}
		}
	}
}
