/*
 * Fills one character slot of the home ranking carousel. For a rank inside the player data it
 * shows that player's name, power, model, plate, emblem and degree. A rank past the end of the
 * data becomes a silhouette slot with friend-recruit buttons and the number of free friend slots.
 * Setup stores the data and gives the model its own culling layer, and ReSetup redraws only when
 * the rank changes.
 */
using DRAROTEC;

using UnityEngine;

namespace Simulation
{
	public class SimUIHomeCharaCenter : MonoBehaviour
	{
		/// <summary>
		/// These static values are shared by every instance and seed the silhouette's weapon and
		/// gender.
		/// </summary>
		private static int     genWeaponKind_ = 114;
		private static int     genGenderId_   = 1;

		/// <summary>
		/// -1 means no rank is drawn yet; ReSetup compares against it to skip redundant redraws.
		/// </summary>
		private int			   rankingIndex_  = -1;
		private int			   layerId_;
		private bool		   showNamePlate_ = true;
		private bool		   showRanking_   = true;

		private SimJsonPlayerData[] playerDatas_;
		private SimJsonFriendRankingRankData[] _friendRankingDatas;

		private bool		   isNumberRanking_;
		private bool		   isNamePlate_;

		private int			   weaponKind_;
		private int			   genderId_;
		private int            _ranking_event_rank;
		
		[SerializeField]
		private Transform	   _trsChara;
		[SerializeField]
		private SimUINumber    _numberRanking;
		[SerializeField]
		private UISprite[]     _spriteRankings;
		[SerializeField]
		private UILabel		   _labelName;
		[SerializeField]
		private UILabel		   _labelPt;
		[SerializeField]
		private UILabel		   _labelNumFriend;
		[SerializeField]
		private SimUIButton[]	_buttons;
		[SerializeField]
		private SimUIButton		_buttonFriend;
		[SerializeField]
		private SimUIButton		_buttonSuguFriend;
		[SerializeField]
		private Animation		_animeOpen;
		[SerializeField]
		private SimUIClippingCamera		_clippingCamera;
		[SerializeField]
		private SimUIHunterModel	_hunterModel;
		[SerializeField]
		private GameObject		_goName;
		[SerializeField]
		private UIEventListener[]	_eventListeners;
		[SerializeField]
		private UIWidget[]			_widgets;
		[SerializeField]
		private GameObject[]		_goPlates;
		[SerializeField]
		private GameObject[]		_goEffLefts;
		[SerializeField]
		private GameObject[]		_goEffRights;
		[SerializeField]
		private UISizeManipulator	_manipulator;
		[SerializeField]
		private SimUIHunterDegree	_degree;
		[SerializeField]
		private SimUIButton		    _buttonRanking;
		[SerializeField]
		private UILabel             _labelRankingEventRank;

		public int rankingNum
		{
			get
			{
				return _numberRanking.number;
			}
			set
			{
				_numberRanking.number = value;
			}
		}
		public string playerName
		{
			set
			{
				_labelName.text = value;
			}
		}
		public string pt
		{
			set
			{
				_labelPt.text = value;
			}
		}

		public SimUIButton[] buttons
		{
			get
			{
				return _buttons;
			}
		}
		
		public SimUIButton buttonSuguFriend
		{
			get
			{
				return _buttonSuguFriend;
			}
		}

		public SimUIButton buttonFriend
		{
			get
			{
				return _buttonFriend;
			}
		}
		
		public Animation animeOpen
		{
			get
			{
				return _animeOpen;
			}
		}

		public bool showNamePlate
		{
			set
			{
				showNamePlate_ = value;
				// The name plate needs both the rank-derived flag and this view toggle.
				_goName.SetActive(isNamePlate_ && showNamePlate_);
			}
		}

		public bool showRanking
		{
			set
			{
				showRanking_ = value;
				_numberRanking.isDisplay = isNumberRanking_ && showRanking_;
				for (int i = 0; i < _spriteRankings.Length; ++i) {
					// Only the emblem at the current rank is shown, and only when that rank has
					// player data. This setter reads playerDatas_, so Setup must run first.
					_spriteRankings[i].gameObject.SetActive(i == rankingIndex_ && i < playerDatas_.Length && showRanking_);
				}
			}
		}

		public int rankingIndex
		{
			get
			{
				return rankingIndex_;
			}
		}

		public SimUIButton buttonRanking
		{
			get
			{
				return _buttonRanking;
			}
		}

		public int rankingEventRank
		{
			get
			{
				return _ranking_event_rank;
			}
			set
			{
				_ranking_event_rank = value;
				
				// 0はランク外
				if (_ranking_event_rank == 0) {
					_labelRankingEventRank.text = "-";
				}
				else {
					string s = SysTextData.GetText("ranking_home_rank");
					_labelRankingEventRank.text = s.FormatString(_ranking_event_rank.ToString());
				}
			}
		}

		void Awake()
		{
			// The ranking button stays hidden until ReSetup finds friend-ranking data for this
			// slot's rank.
			_buttonRanking.gameObject.SetActive(false);
		}

		public void Setup(SimJsonPlayerData[] playerDatas, int ranking, int index, SimJsonFriendRankingRankData[] friendRankingRankList)
		{
			playerDatas_   = playerDatas;
			// Reset so that the ReSetup call below always redraws, even when ranking equals the
			// previous rank.
			rankingIndex_  = -1;
			_friendRankingDatas = friendRankingRankList;
			// Each index gets its own culling layer and the camera mask is set to match, so this
			// slot's camera renders only its own model.
			_hunterModel.layerName   = SimHunterUtil.GetCullingLayerName(index);
			_clippingCamera.cachedCamera.cullingMask = _hunterModel.layerMask;
			ReSetup(ranking);
		}

		public void ReSetup(int newRanking)
		{
			if (playerDatas_ == null) return;
			if (rankingIndex_ == newRanking) return;
			rankingIndex_ = newRanking;

			// The event-rank button appears only when the friend ranking list has an entry at this
			// rank, and only then is the event rank updated.
			bool show = _friendRankingDatas.Length != 0 && rankingIndex_ < _friendRankingDatas.Length;
			if (show) {
				rankingEventRank = _friendRankingDatas[rankingIndex_].rank;
			}
			_buttonRanking.gameObject.SetActive(show);

			// The top three indices, 0 to 2, rely on emblem sprites, and from index 3 on the rank
			// number is shown instead.
			if (rankingIndex_ < playerDatas_.Length) {
				// ランキング.
				if (rankingIndex_ < 3) {
					isNumberRanking_ = false;
				} else {
					isNumberRanking_ = true;
				}
				isNamePlate_ = true;

				// Ranks are shown one-based, so index 4 displays 5.
				rankingNum = rankingIndex_ + 1;
				// 名前.
				playerName = playerDatas_[rankingIndex_].name;
				// PT.
				pt = SysTextData.GetText("profile_total_atk") + " " + playerDatas_[rankingIndex_].hunter.totalPower;
				// モデル.
				_hunterModel.hideFace = false;
				_hunterModel.Setup(playerDatas_[rankingIndex_]);
				bool awake = SimHunterUtil.CompleteAndAwake(playerDatas_[rankingIndex_].hunter);
				// The completion pattern picks which widget frames the model. The plate whose
				// object is that widget is activated, and its side effects show only when the
				// hunter is awakened.
				int patternNo = SimHunterUtil.Complete(playerDatas_[rankingIndex_].hunter);
				_manipulator.widget = _widgets[patternNo];
				_clippingCamera.widget = _widgets[patternNo];
				for (int i = 0; i < _goPlates.Length; ++i) {
					bool b = _goPlates[i] == _widgets[patternNo].gameObject;
					_goPlates[i].SetActive(b);
					_goEffLefts[i].SetActive(awake && b);
					_goEffRights[i].SetActive(awake && b);
				}
				// 背景紋章.
				for (int i = 0; i < _spriteRankings.Length; ++i) {
					_spriteRankings[i].gameObject.SetActive(rankingIndex_ == i);
				}
				// Reapplied so that the new rank-derived flags take effect under the current
				// toggles.
				showNamePlate = showNamePlate_;
				showRanking = showRanking_;
				buttonFriend.isDisplay = false;
				buttonSuguFriend.isDisplay = false;
				_labelNumFriend.gameObject.SetActive(false);
				// つよさランク.
				_degree.Setup(playerDatas_[rankingIndex_].degreeData);
			} else {
				// フレンド募集中.
				if (weaponKind_ == 0) {
					// A silhouette slot copies the shared seed only while its own weaponKind_ is
					// 0, so later StepNextGear calls do not change it.
					weaponKind_ = genWeaponKind_;
					genderId_   = genGenderId_;
				}
				_hunterModel.hideFace = true;
				_hunterModel.Setup(SimHunterUtil.GetBlackModelId(weaponKind_), SimHunterUtil.GetBlackModelId(GameDef.GEAR_TYPE_G_HEAD), SimHunterUtil.GetBlackModelId(GameDef.GEAR_TYPE_G_BODY), SimHunterUtil.GetBlackModelId(GameDef.GEAR_TYPE_G_ARM), genderId_, -1);
				isNumberRanking_ = false;
				isNamePlate_     = false;
				showNamePlate = showNamePlate_;
				showRanking = showRanking_;
				buttonFriend.isDisplay = true;
				buttonSuguFriend.isDisplay = true;
				for (int i = 0; i < _goPlates.Length; ++i) {
					_goPlates[i].SetActive(i == 3);
				}
				_manipulator.widget = _widgets[3];
				_clippingCamera.widget = _widgets[3];
				_labelNumFriend.gameObject.SetActive(true);
				// Counts the free friend slots; e.g. friendMax 50 and friendNum 47 give 3 and the
				// count text. A result of zero or less shows the full message instead.
				int numFriend = SimParamManager.jsonHome.userParam.friendMax - SimParamManager.jsonHome.userParam.friendNum;
				if (numFriend > 0) {
					_labelNumFriend.text = SysTextData.GetText("top_friend_num", new string[] {numFriend.ToString()});
				} else {
					_labelNumFriend.text = SysTextData.GetText("top_friend_full");
				}
			}
		}

		/// <summary>
		/// Steps the shared seed: the weapon goes 114, 115, then 116 wraps to 111, and the gender
		/// flips between 1 and 2.
		/// </summary>
		public static void StepNextGear()
		{
			++genWeaponKind_;
			if (genWeaponKind_ >= 116) {
				genWeaponKind_ = 111;
			}
			genGenderId_ = genGenderId_ == 1 ? 2 : 1;
		}
	}
}
