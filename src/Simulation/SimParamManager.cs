/*
 * Holds data that screens pass to each other as fields of one singleton instance, and exposes each
 * field through a static property that reads or writes that instance. One screen stores a server
 * response, flag or parameter object, and a later screen reads it back. ClearGameParameters sets a
 * subset of the response fields to null. The guild manager is built on first read, so a cleared
 * one comes back as a new object. Badge data reaches listeners through an event that OnBadgeData
 * raises with the currently stored value.
 */
using UnityEngine;
using DRAROTEC;
using System;
using System.Collections.Generic;

namespace Simulation
{
    //========================================================================
    /// <summary>
    /// 遷移間共有パラメータ管理
    /// </summary>
    public class SimParamManager : SysSingletonBase<SimParamManager>
    {
        /// <summary>
        /// Every static accessor here reads and writes through the singleton instance, so the
        /// values survive scene changes only while that instance lives.
        /// </summary>
        private SimJsonHome jsonHome_;
        /// <summary>
        /// Each static property in this class works the same way: the getter returns the field of
        /// the object that instance yields, and the setter stores into it, with no validation and
        /// no change notification. jsonHome is one of the values ClearGameParameters sets to null,
        /// so code that runs after a clear should expect null until the value is assigned again.
        /// </summary>
        public static SimJsonHome jsonHome
        {
            get{ return instance.jsonHome_; }
            set{ instance.jsonHome_ = value; }
        }

        //------------------------------------------------------------
        // フレンドの部屋かどうか
        private SimJsonFriendRoom jsonFriendRoom_;
        /// <summary>
        /// This is also set to null by ClearGameParameters, along with the home data.
        /// </summary>
        public static SimJsonFriendRoom jsonFriendRoom
        {
            get{ return instance.jsonFriendRoom_; }
            set{ instance.jsonFriendRoom_ = value; }
        }
        //------------------------------------------------------------

        private SimJsonPlayerData jsonPlayerData_;
        /// <summary>
        /// ClearGameParameters does not reset this, so the player data keeps its last value across
        /// a clear.
        /// </summary>
        public static SimJsonPlayerData jsonPlayerData
        {
            get{ return instance.jsonPlayerData_; }
            set{ instance.jsonPlayerData_ = value; }
        }

        /// <summary>
        /// Like the player data, this base data is left as it is by ClearGameParameters.
        /// </summary>
        private SimJsonGameBaseData jsonGameBaseData_;
        public static SimJsonGameBaseData jsonGameBaseData
        {
            get{ return instance.jsonGameBaseData_; }
            set{ instance.jsonGameBaseData_ = value; }
        }

        private SimJsonQuestList jsonQuestList_;
        /// <summary>
        /// ClearGameParameters sets the quest list to null but leaves jsonQuestBaseDatas and
        /// questKind alone, so after a clear those maps can still hold entries for quests from the
        /// earlier list.
        /// </summary>
        public static SimJsonQuestList jsonQuestList
        {
            get{ return instance.jsonQuestList_; }
            set{ instance.jsonQuestList_ = value; }
        }

        /// <summary>
        /// This map is created once and has no setter; callers add and remove entries, and
        /// ClearGameParameters leaves it unchanged.
        /// </summary>
        private Dictionary<int,SimJsonQuestBaseData> jsonQuestBaseDatas_ = new Dictionary<int, SimJsonQuestBaseData>();
        // クエストIDに対するクエスト情報マップ
        public static Dictionary<int,SimJsonQuestBaseData> jsonQuestBaseDatas
        {
            // The getter returns the live dictionary itself, so an Add or Remove by one caller is
            // seen by every later reader.
            get{ return instance.jsonQuestBaseDatas_; }
        }

        /// <summary>
        /// Like the quest data map, this is never replaced or cleared here, so old entries remain
        /// until a caller removes them.
        /// </summary>
        private Dictionary<int,SimQuestKind> questKind_ = new Dictionary<int, SimQuestKind>();
        // クエストIDに対する通常/マルチ/フレンドのマップ
        public static Dictionary<int,SimQuestKind> questKind
        {
            // Nothing here keeps this map in step with jsonQuestBaseDatas, so an ID present in one
            // map may be missing from the other, and lookups should check for the key.
            get{ return instance.questKind_; }
        }

        private SimJsonQuestData repeatQuestData_;
        // リピート時のクエスト情報：探索からクエストに遷移する際にリピート用として渡されるパラメタ
        //（通常一度他の画面へ遷移した場合などに参照することはない想定）
        public static SimJsonQuestData repeatQuestData
        {
            // ClearGameParameters does not touch this field, so it keeps the last quest passed
            // until a caller overwrites it or sets it to null.
            get{ return instance.repeatQuestData_; }
            set{ instance.repeatQuestData_ = value; }
        }

        private SimJsonEventQuestList jsonEventQuestList_;
        public static SimJsonEventQuestList jsonEventQuestList
        {
            get{ return instance.jsonEventQuestList_; }
            set{ instance.jsonEventQuestList_ = value; }
        }

        private SimJsonRankingEventInfo jsonRankingEventInfo_;
        public static SimJsonRankingEventInfo jsonRankingEventInfo
        {
            get{ return instance.jsonRankingEventInfo_; }
            set{ instance.jsonRankingEventInfo_ = value; }
        }

        private SimJsonQuestHelper jsonQuestHelper_;
        public static SimJsonQuestHelper jsonQuestHelper
        {
            get{ return instance.jsonQuestHelper_; }
            set{ instance.jsonQuestHelper_ = value; }
        }


        private SimJsonDeckData[] jsonDeckDatas_;
        /// <summary>
        /// The array is stored and returned as the same reference, so changing an element changes
        /// it for every reader; ClearGameParameters sets the array to null.
        /// </summary>
        public static SimJsonDeckData[] jsonDeckDatas
        {
            get{ return instance.jsonDeckDatas_; }
            set{ instance.jsonDeckDatas_ = value; }
        }

        private SimJsonGachaLineup jsonGachaLineup_;
        public static SimJsonGachaLineup jsonGachaLineup
        {
            get{ return instance.jsonGachaLineup_; }
            set{ instance.jsonGachaLineup_ = value; }
        }

        private SimJsonGachaQuestList jsonGachaQuestList_;
        public static SimJsonGachaQuestList jsonGachaQuestList
        {
            get{ return instance.jsonGachaQuestList_; }
            set{ instance.jsonGachaQuestList_ = value; }
        }

        private SimJsonGetEquipData jsonEquipDatas_;
        public static SimJsonGetEquipData jsonEquipDatas
        {
            get{ return instance.jsonEquipDatas_; }
            set{ instance.jsonEquipDatas_ = value; }
        }

        private SimJsonCompeTop jsonCompeTop_;
        public static SimJsonCompeTop jsonCompeTop
        {
            get{ return instance.jsonCompeTop_; }
            set{ instance.jsonCompeTop_ = value; }
        }

        private SimJsonCompeHelper jsonCompeHelper_;
        public static SimJsonCompeHelper jsonCompeHelper
        {
            get{ return instance.jsonCompeHelper_; }
            set{ instance.jsonCompeHelper_ = value; }
        }

        private SimJsonCompeEntryPlayerData[] jsonCompeEntryPlayerData_;
        public static SimJsonCompeEntryPlayerData[] jsonCompeEntryPlayerData
        {
            // This entry array is also set to null by ClearGameParameters, together with the other
            // competition fields.
            get{ return instance.jsonCompeEntryPlayerData_; }
            set{ instance.jsonCompeEntryPlayerData_ = value; }
        }

        private SimJsonCompeResultData jsonCompeResultData_;
        public static SimJsonCompeResultData jsonCompeResultData
        {
            get{ return instance.jsonCompeResultData_; }
            set{ instance.jsonCompeResultData_ = value; }
        }

        private SimJsonQuestResultData jsonQuestResultData_;
        public static SimJsonQuestResultData jsonQuestResultData
        {
            // The quest and ranking result data are not reset by ClearGameParameters, so a screen
            // reached after a clear can still read the last stored result.
            get{ return instance.jsonQuestResultData_; }
            set{ instance.jsonQuestResultData_ = value; }
        }

        private SimJsonRankingResultData _jsonRankingResultData;
        public static SimJsonRankingResultData jsonRankingResultData
        {
            get{ return instance._jsonRankingResultData; }
            set{ instance._jsonRankingResultData = value; }
        }

        private SimJsonLogin loginParameter_;
        public static SimJsonLogin jsonLoginData
        {
            // The public name jsonLoginData is backed by loginParameter_. Neither the login data
            // nor the version-check data is cleared by ClearGameParameters.
            get{ return instance.loginParameter_; }
            set{ instance.loginParameter_ = value; }
        }
        
        private SimJsonVersionCheck versionCheck_;
        public static SimJsonVersionCheck jsonVersionCheck
        {
            get{ return instance.versionCheck_; }
            set{ instance.versionCheck_ = value; }
        }

        private SimJsonShopList jsonShopList_;
        public static SimJsonShopList jsonShopList
        {
            get{ return instance.jsonShopList_; }
            set{ instance.jsonShopList_ = value; }
        }

        private SimJsonMission jsonMission_;
        public static SimJsonMission jsonMission
        {
            get{ return instance.jsonMission_; }
            set{ instance.jsonMission_ = value; }
        }

        /// <summary>
        /// Battle, result and scene call data start as empty objects rather than null, so they can
        /// be read before anything is assigned.
        /// </summary>
        private SimBattleParameter battleParameter_ = new SimBattleParameter();
        public static SimBattleParameter battleParameter
        {
            get{ return instance.battleParameter_; }
            // Assigning a value replaces the whole object. The non-null start value only lasts
            // until a caller assigns something else, and that includes null.
            set{ instance.battleParameter_ = value; }
        }

        private SimSoloBattleResult soloBattleResult_ = new SimSoloBattleResult();
        public static SimSoloBattleResult soloBattleResult
        {
            get{ return instance.soloBattleResult_; }
            // This result keeps its value through ClearGameParameters, like the battle parameter.
            set{ instance.soloBattleResult_ = value; }
        }

        private SimCallOtherScene callOtherScene_ = new SimCallOtherScene();
        public static SimCallOtherScene callOtherScene
        {
            get{ return instance.callOtherScene_; }
            // ClearGameCallFrom only changes callFrom on whichever object this returns. It does
            // not create a new object.
            set{ instance.callOtherScene_ = value; }
        }

        private SimStrengthParameter strengthParameter_;
        public static SimStrengthParameter strengthParameter
        {
            // The strength, delivery and evolution parameters start as null, unlike the battle
            // objects, and ClearGameParameters does not reset them.
            get{ return instance.strengthParameter_; }
            set{ instance.strengthParameter_ = value; }
        }

        private SimDeliveryParameter deliveryParameter_;
        public static SimDeliveryParameter deliveryParameter
        {
            get{ return instance.deliveryParameter_; }
            set{ instance.deliveryParameter_ = value; }
        }

        private SimEvolutionParameter evolutionParameter_;
        public static SimEvolutionParameter evolutionParameter
        {
            get{ return instance.evolutionParameter_; }
            set{ instance.evolutionParameter_ = value; }
        }

        private List<DRAROTEC.InAppPurchaseControl.ProductInfo> jsonProductList_;
        public static List<DRAROTEC.InAppPurchaseControl.ProductInfo> jsonProductList
        {
            // This list is set to null by ClearGameParameters together with jsonShopList, so shop
            // code that runs after a clear must reload or check for null.
            get{ return instance.jsonProductList_; }
            set{ instance.jsonProductList_ = value; }
        }

        private bool assetbundleInitialized_;
        public static bool assetbundleInitialized
        {
            // The flag starts false. ClearGameParameters does not reset it, so once it is set to
            // true it stays true while the instance lives.
            get{ return instance.assetbundleInitialized_; }
            set{ instance.assetbundleInitialized_ = value; }
        }

        private SimJsonDegreeData[] newDegrees_;
        public static SimJsonDegreeData[] newDegrees
        {
            get{ return instance.newDegrees_; }
            set{ instance.newDegrees_ = value; }
        }

        private SimJsonLoginBonusData loginBonus_;
        public static SimJsonLoginBonusData loginBonus
        {
            get{ return instance.loginBonus_; }
            set{ instance.loginBonus_ = value; }
        }

        private SimJsonRentalBonusData rentalBonus_;
        public static SimJsonRentalBonusData rentalBonus
        {
            get{ return instance.rentalBonus_; }
            set{ instance.rentalBonus_ = value; }
        }

        private SimJsonMonsterpediaRewardData[] monpediaRewards_;
        public static SimJsonMonsterpediaRewardData[] monpediaReward
        {
            // The public name monpediaReward is backed by the field monpediaRewards_.
            get{ return instance.monpediaRewards_; }
            set{ instance.monpediaRewards_ = value; }
        }

		private SimJsonBadgeData jsonBadgeData_;
		/// <summary>
		/// バッジ獲得情報
		/// </summary>
		public static SimJsonBadgeData jsonBadgeData
		{
			// OnBadgeData reads this property when it is called and passes the value to every
			// subscriber.
			get{ return instance.jsonBadgeData_; }
			set{ instance.jsonBadgeData_ = value; }
		}

        /// <summary>
        /// The empty default handler means the event is never null, so OnBadgeData can be raised
        /// even with no subscriber.
        /// </summary>
        private event Action<SimJsonBadgeData> onBadgeData_ = p => {};
        public static event Action<SimJsonBadgeData> onBadgeData
        {
            // Handlers are added to the event of the current instance, so a handler that is never
            // removed stays registered, and its target stays reachable, as long as that instance
            // lives.
            add{ instance.onBadgeData_ += value; }
            remove{ instance.onBadgeData_ -= value; }
        }
        /// <summary>
        /// Subscribers get the value of jsonBadgeData at the time of the call, so set jsonBadgeData
        /// before raising this.
        /// </summary>
        public static void OnBadgeData() { instance.onBadgeData_( SimParamManager.jsonBadgeData ); }

        private bool[] isSelectMultiMission_;
        public static bool[] isSelectMultiMission
        {
            // The array is null until a caller assigns it, so readers must assign it before
            // indexing into it.
            get{ return instance.isSelectMultiMission_; }
            set{ instance.isSelectMultiMission_ = value; }
        }

        /// <summary>
        /// Both scenario lists start empty rather than null and are not reset by
        /// ClearGameParameters.
        /// </summary>
        private List<string> eventMissionOpenScenario_ = new List<string>();
        public static List<string> eventMissionOpenScenario
        {
            // Assigning a new list replaces the list object. References that callers took earlier
            // still point to the old list.
            get{ return instance.eventMissionOpenScenario_; }
            set{ instance.eventMissionOpenScenario_ = value; }
        }

        private bool info_;
        /// <summary>
        /// 通知確認
        /// </summary>
        public static bool info
        {
            // This flag and the other bool flags below start false, and ClearGameParameters does
            // not reset any of them.
            get{ return instance.info_; }
            set{ instance.info_ = value; }
        }

        private bool isShopReload_;
        /// <summary>
        /// リロードフラグ
        /// </summary>
        public static bool isShopReload
        {
            get{ return instance.isShopReload_; }
            set{ instance.isShopReload_ = value; }
        }

        private bool isShopFail_;
        /// <summary>
        /// 課金失敗フラグ
        /// </summary>
        public static bool isShopFail
        {
            get{ return instance.isShopFail_; }
            set{ instance.isShopFail_ = value; }
        }

        private bool isBuy_;
        /// <summary>
        /// 購入処理中フラグ
        /// </summary>
        public static bool isBuy
        {
            // Nothing here sets this flag back to false, so it stays true until a caller clears
            // it.
            get { return instance.isBuy_; }
            set { instance.isBuy_ = value; }
        }

        private bool isOrbCreate_;
        /// <summary>
        /// オーブの作成フラグ
        /// </summary>
        public static bool isOrbCreate
        {
            // Like the other flags, this is only changed by callers of the setter.
            get { return instance.isOrbCreate_; }
            set { instance.isOrbCreate_ = value; }
        }

        private bool isOrbEquip_;
        /// <summary>
        /// オーブの装備フラグ
        /// </summary>
        public static bool isOrbEquip
        {
            get { return instance.isOrbEquip_; }
            set { instance.isOrbEquip_ = value; }
        }

        private List<string> eventNewsScenario_ = new List<string>();
        /// <summary>
        /// シナリオ再生リスト
        /// </summary>
        public static List<string> eventNewsScenario
        {
            // Assigning null here would make later reads return null instead of the starting empty
            // list.
            get{ return instance.eventNewsScenario_; }
            set{ instance.eventNewsScenario_ = value; }
        }

        private bool isSystemTutorialEquip_;
        /// <summary>
        /// チュートリアル進行用ギア装備フラグ
        /// </summary>
        public static bool isSystemTutorialEquip
        {
            // The value is kept until a caller changes it, including through ClearGameParameters.
            get { return instance.isSystemTutorialEquip_; }
            set { instance.isSystemTutorialEquip_ = value; }
        }

        private bool _isRankingQuest;
        public static bool isRankingQuest
        {
            // This flag is stored separately from the ranking result and reward data. Setting one
            // does not change the others.
            get { return instance._isRankingQuest; }
            set { instance._isRankingQuest = value; }
        }
        
        private SimJsonRankingDecidedRewardData _rankingReward;
        public static SimJsonRankingDecidedRewardData rankingReward
        {
            // This field starts null and is not reset by ClearGameParameters.
            get { return instance._rankingReward; }
            set { instance._rankingReward = value; }
        }

        private bool _isRankingEventResultInfo;
        public static bool isRankingEventResultInfo
        {
            get { return instance._isRankingEventResultInfo; }
            set { instance._isRankingEventResultInfo = value; }
        }

        private bool _needReLoadEventQuestList;
        public static bool needReLoadEventQuestList
        {
            // The flag stays set until a caller clears it. Neither ClearGameParameters nor the
            // jsonEventQuestList setter changes it.
            get { return instance._needReLoadEventQuestList; }
            set { instance._needReLoadEventQuestList = value; }
        }

        private SimGuildManager mGuildManager;
        /// <summary>
        /// ギルドマネージャ
        ///     マスターとビューを繋ぐ役割
        /// </summary>
        public static SimGuildManager guildManager
        {
            // The ??= pattern creates a manager on the first read and stores it. For example,
            // after ClearGameParameters sets the field to null, the next read builds and keeps a
            // fresh SimGuildManager. As a result the getter does not return null, unless the
            // constructor throws.
            get{ return instance.mGuildManager ?? (instance.mGuildManager = new SimGuildManager()); }
            // Setting null is how ClearGameParameters discards the manager. The next get then
            // builds a new one instead of returning null.
            set{ instance.mGuildManager = value; }
        }

        //========================================================================
        //　メソッド
        /// <summary>
        /// ゲーム用パラメータのクリア
        /// </summary>
        public static void ClearGameParameters()
        {
            // Only server responses tied to the current game session are set to null here; player
            // data, base data, login, version check, results, flags and the battle objects keep
            // their values.
            jsonHome            = null;
            // Each assignment only sets one field and does not depend on the others, so the order
            // of these lines has no effect.
            jsonFriendRoom      = null;
            jsonQuestList       = null;
            jsonEventQuestList  = null;
            jsonQuestHelper     = null;
            // The deck array is discarded by reference. Any copy of it that a caller still holds
            // keeps its old contents.
            jsonDeckDatas       = null;
            jsonGachaLineup     = null;
            jsonGachaQuestList  = null;
            jsonEquipDatas      = null;
            // All four competition fields, from the top data to the result data, are cleared
            // together here.
            jsonCompeTop        = null;
            jsonCompeHelper     = null;
            jsonCompeEntryPlayerData = null;
            jsonCompeResultData = null;
            // Only the reference is set to null here. The list that was stored before is not
            // emptied, so callers that still hold it keep its items.
            jsonProductList     = null;
            jsonShopList        = null;
            // Mission data is the last server response cleared. The guild manager that follows is
            // reset through its setter, so its lazy getter creates a new one on the next read.
            jsonMission         = null;
            // ギルドマネージャの破棄
            guildManager        = null;
        }

        /// <summary>
        /// ゲームへの呼び出し元をクリアします
        /// </summary>
        public static void ClearGameCallFrom()
        {
            // The calling scene goes back to Title, while a new SimCallOtherScene starts at
            // Bootstrap; the quest fields are left unchanged.
            callOtherScene.callFrom = SimCallFrom.Title;
        }
    }
}
