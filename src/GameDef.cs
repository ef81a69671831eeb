/*
 * Holds the game's shared numeric codes as int constants on one class, grouped by feature:
 * languages, platforms and stores, resource and item IDs, gear, orbs, souls, gacha, friends,
 * quests, shop and purchases, missions, banners, battle results, guilds and campaigns. There are
 * no methods or state; other code names these constants instead of writing raw numbers. Most
 * groups reserve 0 for an invalid or none entry, which is also the C# default for an unassigned
 * int field, but several groups make 0 a real choice. The same number recurs across groups with
 * unrelated meanings, and since every value is a plain int, nothing stops one group's value from
 * being passed where another group's is expected.
 */
using UnityEngine;

/// <summary>
/// Every member is a const, so each use is replaced by its literal at compile time. Renumbering an
/// entry changes every compiled use at once, but any number already stored or exchanged as a plain
/// integer keeps whatever meaning it had before.
/// </summary>
public class GameDef
{
	//!global

	//! language
	public const int LANGUAGE_INVALID			= 0;
	/// <summary>
	/// JA through SP take 1 to 4 and LANGUAGE_MAX is one past the last. An array indexed by these
	/// codes therefore needs 5 slots, with slot 0 left for LANGUAGE_INVALID.
	/// </summary>
	public const int LANGUAGE_JA				= 1;
	public const int LANGUAGE_EN				= 2;
	public const int LANGUAGE_FR				= 3;
	public const int LANGUAGE_SP				= 4;
	public const int LANGUAGE_MAX				= 5;
	/// <summary>
	/// The default repeats the literal 2 instead of referring to LANGUAGE_EN. It equals EN today,
	/// but renumbering EN alone would leave the default on the old number.
	/// </summary>
	public const int LANGUAGE_DEFAULT			= 2;
	//! platform
	public const int PLATFORM_INVALID			= 0;
	/// <summary>
	/// Platform codes run 1 to 3 with no MAX entry, so there is no constant to bound a loop or size
	/// a table over them.
	/// </summary>
	public const int PLATFORM_IOS       		= 1;
	public const int PLATFORM_ANDROID   		= 2;
	public const int PLATFORM_VITA      		= 3;

	//! store
	public const int STORE_INVALID				= 0;
	/// <summary>
	/// Store codes line up numerically with the platform codes above: App Store and iOS are both 1,
	/// Google Play and Android both 2, PS Store and Vita both 3. They are still separate literals.
	/// </summary>
	public const int STORE_APP_STORE			= 1;
	public const int STORE_GOOGLE_PLAY			= 2;
	public const int STORE_PSSTORE				= 3;

	//! HttpRequest
	public const int HTTP_STATUS_OK				= 0;
	/// <summary>
	/// Here 0 means OK, unlike most groups where 0 is invalid. A status field that was never
	/// assigned therefore reads as success, not failure.
	/// </summary>
	public const int HTTP_STATUS_DIALOG			= 1;
	public const int HTTP_STATUS_QUIT			= 2;
	public const int HTTP_STATUS_RETRY			= 3;

	// プレイヤーID文字数
	public const int ACCOUNT_ID_LENGTH = 10;

	// UUID文字数
	public const int UUID_LENGTH = 10;

	// プレイヤー名最大文字数
	public const int USER_NAME_LENGTH_MAX = 8;

	/// <summary>
	/// The resource and item IDs below carry their ID type in the digits above this divisor. For
	/// example, 10000001 / 10000000 is 1, which is ID_TYPE_RESOURCE, and 20000004 / 10000000 is 2,
	/// which is ID_TYPE_ITEM. The remainder (1 and 4 here) is the position within the type.
	/// </summary>
	public const int ID_TYPE_DIV = 10000000;
	public const int ID_TYPE_INVALID = 0;
	public const int ID_TYPE_RESOURCE = 1;
	public const int ID_TYPE_ITEM = 2;
	public const int ID_TYPE_ORB = 3;
	/// <summary>
	/// ID types and PRIZE_TYPE values use different orders. Items are 2 here but PRIZE_TYPE_ITEM is
	/// 3, and orbs are 3 here but PRIZE_TYPE_ORB is 2, so a value from one group cannot stand in
	/// for the other.
	/// </summary>
	public const int ID_TYPE_SOUL_CLASSIS = 4;
	public const int ID_TYPE_SOUL_MONSTER = 5;
	public const int ID_TYPE_ORB_RECEIPT = 6;

	/// <summary>
	/// Rarities climb from C at 1 to SSR at 5, and RARITY_MAX at 6 is one past SSR. A table over
	/// rarities needs 6 slots, and a check such as rarity &gt;= RARITY_SR selects SR and SSR.
	/// </summary>
	public const int RARITY_INVALID = 0;
	public const int RARITY_C = 1;
	public const int RARITY_UC = 2;
	public const int RARITY_R = 3;
	public const int RARITY_SR = 4;
	public const int RARITY_SSR = 5;
	public const int RARITY_MAX = 6;

	//属性
	public const int ATTRIBUTE_INVALID			= 0;
	/// <summary>
	/// ATTRIBUTE_UNATTRIBUTED (6) is a real attribute, separate from ATTRIBUTE_INVALID (0). A test
	/// for "has an element" must exclude both values, not only 0.
	/// </summary>
	public const int ATTRIBUTE_FIRE				= 1;
	public const int ATTRIBUTE_WATER			= 2;
	public const int ATTRIBUTE_WOOD				= 3;
	public const int ATTRIBUTE_LIGHT			= 4;
	public const int ATTRIBUTE_DARK				= 5;
	public const int ATTRIBUTE_UNATTRIBUTED		= 6;

	/// <summary>
	/// All five resource IDs divide by ID_TYPE_DIV to 1, and their remainders run 1 to 5. A new
	/// resource keeps that rule only if its ID stays between 10000001 and 19999999.
	/// </summary>
	public const int RESOURCE_ID_GOLD = 10000001;				//ゴールド
	public const int RESOURCE_ID_CP = 10000002;				//CP
	public const int RESOURCE_ID_HUNTER_MEDAL = 10000003;			//ハンターメダル
	public const int RESOURCE_ID_FP = 10000004;				//FP
	public const int RESOURCE_ID_COMPETITION_ITEM = 10000005;		//大会用アイテム

	/// <summary>
	/// Item IDs 20000001 to 20000006 all divide by ID_TYPE_DIV to 2, which is ID_TYPE_ITEM. Their
	/// remainders are 1 to 6.
	/// </summary>
	public const int ITEM_ID_STAMINA_RECOVER = 20000001;			//アイテム「森の恵み」
	public const int ITEM_ID_LICENSE_RECOVER = 20000002;			//アイテム「勇気の証」
	public const int ITEM_ID_PREMIUM_TICKET = 20000003;			//アイテム「プレミアムチケット」
	public const int ITEM_ID_KEY_GOLD = 20000004;					//アイテム「キー(ゴールド)」
	public const int ITEM_ID_KEY_PLATINUM = 20000005;				//アイテム「キー(プラチナ)」
	public const int ITEM_ID_REMOVE_ORB = 20000006;				//アイテム「オーブ開放」

	/// <summary>
	/// Unit codes start at 1 with no zero entry, so an unassigned int field holds a number that
	/// names no unit in this group.
	/// </summary>
	public const int ITEM_UNIT_GOLD = 1;
	public const int ITEM_UNIT_KO = 2;
	public const int ITEM_UNIT_MAI = 3;

	/// <summary>
	/// With PRESENT_RECV_LIMIT at 10 per request, emptying a box that holds this maximum of 200
	/// takes 20 requests.
	/// </summary>
	public const int PRESENT_BOX_MAX_SIZE = 200;					//プレゼントボックスの最大件数

	//! GENDER
	public const int GENDER_INVALID				= 0;
	/// <summary>
	/// GENDER_MAX is one past the last entry, so a table over genders needs 3 slots with slot 0
	/// unused.
	/// </summary>
	public const int GENDER_MALE				= 1;
	public const int GENDER_FAMALE				= 2;
	public const int GENDER_MAX					= 3;

	//! DECK
	public const int DECK_MAX					= 5;

	//! Gear
	public const int GEAR_INITIAL_HEAD			= 1010000000;
	/// <summary>
	/// Each starting gear ID divided by ID_TYPE_DIV gives a GEAR_TYPE code. For example, 1010000000
	/// / 10000000 is 101 (GEAR_TYPE_G_HEAD), 1110000000 gives 111 (GEAR_TYPE_W_L_SWORD), 1130000000
	/// gives 113 and 1140000000 gives 114. The largest, 1140000000, is still below the int maximum
	/// of 2147483647.
	/// </summary>
	public const int GEAR_INITIAL_BODY			= 1020000000;
	public const int GEAR_INITIAL_ARM			= 1030000000;
	public const int GEAR_INITIAL_WEAPON_LEADER = 1110000000;
	public const int GEAR_INITIAL_WEAPON_SUB1	= 1130000000;
	public const int GEAR_INITIAL_WEAPON_SUB2	= 1140000000;
	/// <summary>
	/// GEAR_TYPE_ALL is 100 and the body-part types are 101 to 103. GEAR_TYPE_W_ALL is 110 and the
	/// weapon kinds are 111 to 115, so each "ALL" value is the round number just below its own
	/// group.
	/// </summary>
	public const int GEAR_TYPE_ALL				= 100;
	public const int GEAR_TYPE_G_HEAD			= 101;
	public const int GEAR_TYPE_G_BODY			= 102;
	public const int GEAR_TYPE_G_ARM			= 103;
	public const int GEAR_TYPE_W_ALL			= 110;
	public const int GEAR_TYPE_W_L_SWORD		= 111;
	public const int GEAR_TYPE_W_LANCE			= 112;
	public const int GEAR_TYPE_W_HAMMER			= 113;
	public const int GEAR_TYPE_W_T_SWORD		= 114;
	public const int GEAR_TYPE_W_BOW			= 115;

	public const int ATTACK_TYPE_INVALID		= 0;
	/// <summary>
	/// Attack types run 1 to 4 with ATTACK_TYPE_MAX at 5 as the bound. There are five weapon kinds
	/// but four attack types, so the two groups do not map one to one by number.
	/// </summary>
	public const int ATTACK_TYPE_TSUKI			= 1;
	public const int ATTACK_TYPE_SETSUDAN		= 2;
	public const int ATTACK_TYPE_DAGEKI			= 3;
	public const int ATTACK_TYPE_YADAN		    = 4;
	public const int ATTACK_TYPE_MAX			= 5;

	// ギア利用用途
	public const int GEAR_PURPOSE_NONE			= 0;	// 閲覧
	/// <summary>
	/// Here 0 is a real purpose (viewing only) rather than an error. Zero-initialised state
	/// therefore selects that mode.
	/// </summary>
	public const int GEAR_PURPOSE_NORMAL		= 1;	// 購入
	public const int GEAR_PURPOSE_EXP			= 2;	// 合成
	public const int GEAR_PURPOSE_SELL			= 3;	// 売却
	public const int GEAR_PURPOSE_EVOLVE		= 4;	// 進化

	public const int GEAR_EXCEED_LIMIT_MAX		= 4;	// 限界突破最大値

	// 成長パターン
	public const int GROWTH_TYPE_NONE			= 0;
	/// <summary>
	/// Growth types run 1 to 3 with NONE at 0. Their numeric order does not follow speed: FAST is 2
	/// and SLOW is 3.
	/// </summary>
	public const int GROWTH_TYPE_NORMAL			= 1;
	public const int GROWTH_TYPE_FAST			= 2;
	public const int GROWTH_TYPE_SLOW			= 3;

	// 成長項目
	public const int GEAR_GROWTH_ITEM_NONE					= 0;
	/// <summary>
	/// Growth items are numbered 1 to 5, with 0 meaning none.
	/// </summary>
	public const int GEAR_GROWTH_ITEM_ATTACK				= 1;	// 攻撃倍率
	public const int GEAR_GROWTH_ITEM_ATTRIBUTE_ATTACK		= 2;	// 属性攻撃倍率
	public const int GEAR_GROWTH_ITEM_CRITICAL				= 3;	// 会心率
	public const int GEAR_GROWTH_ITEM_HP					= 4;	// 生命力
	public const int GEAR_GROWTH_ITEM_ATTRIBUTE_DEFENSE		= 5;	// 属性耐性

	//「Quest/CQuestRewardParam」のmGetStatusと対応している。
	//クエスト報酬リザルトに表示するギアの取得判定
	public const int GEAR_GET_STATUS_NONE				= 0;
	/// <summary>
	/// These numbers must stay equal to the values held by the reward class that the comment above
	/// refers to. Renumbering only one side changes how that class's values are read.
	/// </summary>
	public const int GEAR_GET_STATUS_GET_NEW			= 1;
	public const int GEAR_GET_STATUS_GET				= 2;

	/// <summary>
	/// The five element icons equal the attribute codes plus 2. For example, ATTRIBUTE_WATER 2 plus
	/// 2 gives 4, which is EVOLUTION_ICON_TYPE_WATER, and ATTRIBUTE_DARK 5 plus 2 gives 7.
	/// ATTRIBUTE_UNATTRIBUTED has no icon counterpart.
	/// </summary>
	public const int EVOLUTION_ICON_TYPE_NONE			= 0;
	public const int EVOLUTION_ICON_TYPE_GEARBURST		= 1;
	public const int EVOLUTION_ICON_TYPE_ABILITY		= 2;
	public const int EVOLUTION_ICON_TYPE_FIRE			= 3;
	public const int EVOLUTION_ICON_TYPE_WATER			= 4;
	public const int EVOLUTION_ICON_TYPE_WOOD			= 5;
	public const int EVOLUTION_ICON_TYPE_LIGHT			= 6;
	public const int EVOLUTION_ICON_TYPE_DARK			= 7;

	//! Orb
	public const int ORB_CATEGORY_INVALID		= 0;
	/// <summary>
	/// Orb categories run 1 to 5 with INVALID at 0. ORB_CATEGORY_GEARBURST and ORB_CATEGORY_ABILITY
	/// are 4 and 5, while the matching evolution icons are 1 and 2.
	/// </summary>
	public const int ORB_CATEGORY_ATTACK		= 1;
	public const int ORB_CATEGORY_DEFENCE		= 2;
	public const int ORB_CATEGORY_RENGEKI		= 3;
	public const int ORB_CATEGORY_GEARBURST		= 4;
	public const int ORB_CATEGORY_ABILITY		= 5;

	/// <summary>
	/// ORB_LEVEL_MAX is 5, which is the same literal as the highest orb category.
	/// </summary>
	public const int ORB_LEVEL_MAX				= 5;
	
	//! Soul
	public const int SOUL_TYPE_INVALID			= 0;
	/// <summary>
	/// Each soul type plus 3 gives its ID type. SOUL_TYPE_CLASSIS 1 plus 3 is ID_TYPE_SOUL_CLASSIS
	/// 4, and SOUL_TYPE_MONSTER 2 plus 3 is ID_TYPE_SOUL_MONSTER 5.
	/// </summary>
	public const int SOUL_TYPE_CLASSIS			= 1;
	public const int SOUL_TYPE_MONSTER			= 2;
	/// <summary>
	/// Three separate groups follow: genus (1 to 5), ground or floating (1 to 2) and body part (1
	/// to 3). Each one reserves its own 0 for invalid.
	/// </summary>
	public const int MONSTER_GENUS_INVALID			= 0;
	public const int MONSTER_GENUS_BIRD_BEAST		= 1;
	public const int MONSTER_GENUS_INSECT			= 2;
	public const int MONSTER_GENUS_AQUATIC			= 3;
	public const int MONSTER_GENUS_DIVINE_BEAST		= 4;
	public const int MONSTER_GENUS_DRAGON			= 5;
	public const int MONSTER_FG_TYPE_INVALID		= 0;
	public const int MONSTER_FG_TYPE_GROUND			= 1;
	public const int MONSTER_FG_TYPE_FLOATING		= 2;
	public const int MONSTER_PARTS_TYPE_INVALID		= 0;
	public const int MONSTER_PARTS_TYPE_HEAD		= 1;
	public const int MONSTER_PARTS_TYPE_BODY		= 2;
	public const int MONSTER_PARTS_TYPE_TAIL		= 3;

	//! Gacha
	public const int GACHA_TYPE_NONE			= 0;
	/// <summary>
	/// Gacha types run 1 to 4 with NONE at 0 and no MAX entry.
	/// </summary>
	public const int GACHA_TYPE_NORMAL			= 1;
	public const int GACHA_TYPE_PREMIUM			= 2;
	public const int GACHA_TYPE_EVENT			= 3;
	public const int GACHA_TYPE_TUTORIAL		= 4;

	public const int GACHA_POINT_TYPE_NONE		= 0;
	/// <summary>
	/// Point types and feature-cell layouts are separate groups that both start their real entries
	/// at 1.
	/// </summary>
	public const int GACHA_POINT_TYPE_FREE		= 1;
	public const int GACHA_POINT_TYPE_ITEM		= 2;
	/// <summary>
	/// Feature cells share numbers with the medal-trade cells below: SET is 1 in both, and SINGLE
	/// is 2 here while SINGLE_GEAR is 2 there. The medal-trade group adds a third kind, SINGLE_ITEM
	/// at 3.
	/// </summary>
	public const int GACHA_FEATURE_CELL_INVALID		= 0;
	public const int GACHA_FEATURE_CELL_SET			= 1;
	public const int GACHA_FEATURE_CELL_SINGLE		= 2;

	//! MedalTrade
	public const int MEDAL_TRADE_TAB_INVALID		= 0;
	/// <summary>
	/// Tab codes run 1 to 3. BANNER_JUMP_MEDAL_EXCHANGE_EQUIP, _MATERIAL and _OTHER (10 to 12) are
	/// these tab numbers plus 9.
	/// </summary>
	public const int MEDAL_TRADE_TAB_EQUIP			= 1;
	public const int MEDAL_TRADE_TAB_MATERIAL		= 2;
	public const int MEDAL_TRADE_TAB_OTHER			= 3;

	public const int MEDAL_TRADE_CELL_INVALID		= 0;
	public const int MEDAL_TRADE_CELL_SET			= 1;
	public const int MEDAL_TRADE_CELL_SINGLE_GEAR	= 2;
	public const int MEDAL_TRADE_CELL_SINGLE_ITEM	= 3;

	//! Friend
	public const int FRIEND_OFFER_MAX			= 50;
	/// <summary>
	/// FRIEND_OFFER_MAX (50), NEAR_FRIEND_IN_TIME (10) and NEAR_FRIEND_LIMIT_TIME (30) are bare
	/// limits with no unit given here. The in-time value is the smaller of the pair.
	/// </summary>
	public const int NEAR_FRIEND_IN_TIME		= 10;
	public const int NEAR_FRIEND_LIMIT_TIME		= 30;
	/// <summary>
	/// Friend types start at 0, so NORMAL is also the default of an unassigned int. Each type plus
	/// 1 gives its relation code: NORMAL 0 becomes FRIEND_RELATION_FRIEND 1, and REAL 1 becomes
	/// FRIEND_RELATION_REAL_FRIEND 2.
	/// </summary>
	public const int FRIEND_TYPE_NORMAL			= 0;
	public const int FRIEND_TYPE_REAL			= 1;

	/// <summary>
	/// Off and on are 0 and 1, so the value behaves like a stored boolean flag.
	/// </summary>
	public const int FRIEND_FAVORITE_OFF = 0;
	public const int FRIEND_FAVORITE_ON = 1;

	/// <summary>
	/// Here NOT_FRIEND is 0, so an unassigned relation reads as "not a friend". FRIEND_RELATION_MAX
	/// at 4 is one past REQUEST.
	/// </summary>
	public const int FRIEND_RELATION_NOT_FRIEND	= 0;
	public const int FRIEND_RELATION_FRIEND		= 1;
	public const int FRIEND_RELATION_REAL_FRIEND= 2;
	public const int FRIEND_RELATION_REQUEST	= 3;
	public const int FRIEND_RELATION_MAX		= 4;

	// 友だちの活動状況
	public const int FRIEND_ACTIVITY_NONE		= 0;
	/// <summary>
	/// The activity MAX of 2 is one past ROOM_READY.
	/// </summary>
	public const int FRIEND_ACTIVITY_ROOM_READY	= 1;
	public const int FRIEND_ACTIVITY_MAX		= 2;

	//友達申請結果
	public const int FRIEND_OFFER_RESULT_REGISTED				= 0;
	/// <summary>
	/// FRIEND_OFFER_RESULT_REGISTED at 0 is a real result. The two formed results match the
	/// relation codes: FORMED_FRIEND 1 equals FRIEND_RELATION_FRIEND, and FORMED_REAL_FRIEND 2
	/// equals FRIEND_RELATION_REAL_FRIEND.
	/// </summary>
	public const int FRIEND_OFFER_RESULT_FORMED_FRIEND			= 1;
	public const int FRIEND_OFFER_RESULT_FORMED_REAL_FRIEND		= 2;

	//! Quest
	public const int QUEST_ICON_NONE			= 0;
	/// <summary>
	/// Quest icon codes run 1 to 3 with NONE at 0.
	/// </summary>
	public const int QUEST_ICON_NORMAL			= 1;
	public const int QUEST_ICON_BOSS			= 2;
	public const int QUEST_ICON_GACHA			= 3;

	/// <summary>
	/// Event quest kinds run without gaps from 1 to 12, continuing past the blank lines below.
	/// There is no MAX entry, so any new kind takes 13.
	/// </summary>
	public const int EVENT_QUEST_NONE			= 0;
	public const int EVENT_QUEST_WEEK			= 1;
	public const int EVENT_QUEST_LIMITED		= 2;
	public const int EVENT_QUEST_GOLD			= 3;
	public const int EVENT_QUEST_EXP			= 4;
	public const int EVENT_QUEST_INVASION		= 5;
	public const int EVENT_QUEST_TUTORIAL		= 6;
	public const int EVENT_QUEST_AREA		    = 7;
	public const int EVENT_QUEST_SUPER_LIMITED  = 8;

	public const int EVENT_QUEST_SUPER_INVATION = 9;

	public const int EVENT_QUEST_ADVENT     	= 10;
	public const int EVENT_QUEST_RANKING        = 11;
	public const int EVENT_QUEST_SPECIAL        = 12;

	/// <summary>
	/// Quest types are numbered separately from event quest kinds. For example, 3 is
	/// QUEST_TYPE_EVENT here but EVENT_QUEST_GOLD above.
	/// </summary>
	public const int QUEST_TYPE_NONE			= 0;		//	なし
	public const int QUEST_TYPE_NORMAL			= 1;		//	通常
	public const int QUEST_TYPE_GACHA			= 2;		//	ガチャ
	public const int QUEST_TYPE_EVENT			= 3;		//	イベント
	public const int QUEST_TYPE_TUTORIAL		= 4;		//	チュートリアル
	public const int QUEST_TYPE_COMPE			= 5;		//	コンペ

	public const int QUEST_TYPE_RANKING			= 6;		//	ランキング
	public const int QUEST_TYPE_ADVENT			= 7;		//	降臨
	public const int QUEST_TYPE_SUPER_ADVENT	= 8;		//	超降臨

	/// <summary>
	/// Classes rise with their names from LOW (1) to ULTIMATE (5). A check such as quest class
	/// &gt;= QUEST_CLASS_HIGH therefore covers HIGH, SUPERHARD and ULTIMATE.
	/// </summary>
	public const int QUEST_CLASS_NONE			= 0;
	public const int QUEST_CLASS_LOW			= 1;
	public const int QUEST_CLASS_MIDDLE			= 2;
	public const int QUEST_CLASS_HIGH			= 3;
	public const int QUEST_CLASS_SUPERHARD		= 4;
	public const int QUEST_CLASS_ULTIMATE		= 5;

	/// <summary>
	/// Play limits: 0 places no restriction, 1 is solo and 2 is multi.
	/// </summary>
	public const int QUEST_PLAY_LIMIT_NONE		= 0;
	public const int QUEST_PLAY_LIMIT_SOLO		= 1;
	public const int QUEST_PLAY_LIMIT_MULTI		= 2;

	/// <summary>
	/// Each chapter's world ID is its chapter number times 100. For example, chapter 3 is 300 and
	/// chapter 6 is 600.
	/// </summary>
	public const int WORLD_ID_CHAPTER01			= 100;
	public const int WORLD_ID_CHAPTER02			= 200;
	public const int WORLD_ID_CHAPTER03			= 300;
	public const int WORLD_ID_CHAPTER04			= 400;
	public const int WORLD_ID_CHAPTER05			= 500;
	public const int WORLD_ID_CHAPTER06			= 600;

	/// <summary>
	/// Prize types run 1 to 6 and PRIZE_TYPE_MAX at 7 is one past ORB_RECIPE. A table over prize
	/// types needs 7 slots.
	/// </summary>
	public const int PRIZE_TYPE_NONE			= 0;
	public const int PRIZE_TYPE_GEAR			= 1;
	public const int PRIZE_TYPE_ORB				= 2;
	public const int PRIZE_TYPE_ITEM			= 3;
	public const int PRIZE_TYPE_CP				= 4;
	public const int PRIZE_TYPE_SOUL			= 5;
	public const int PRIZE_TYPE_ORB_RECIPE		= 6;
	public const int PRIZE_TYPE_MAX				= 7;

	//! Item
	public const int SHOPITEM_EFFECT_NONE					= 0;
	/// <summary>
	/// Effect codes run 0 to 8 and do not share meanings with the category codes below. For
	/// example, 3 is a stamina effect here but SHOPITEM_CATEGORY_MEAT there.
	/// </summary>
	public const int SHOPITEM_EFFECT_ITEM					= 1;//アイテム
	public const int SHOPITEM_EFFECT_CARD_CAPACITY_UP		= 2;//ギアアイコン所持数拡張
	public const int SHOPITEM_EFFECT_RECOVER_STAMINA		= 3;//スタミナ回復
	public const int SHOPITEM_EFFECT_RECOVER_POWER			= 4;//パワー回復
	public const int SHOPITEM_EFFECT_CONTINUE				= 5;//コンティニュー回復
	public const int SHOPITEM_EFFECT_GEAR					= 6;//ギア引換
	public const int SHOPITEM_EFFECT_ORB					= 7;//オーブ引換
	public const int SHOPITEM_EFFECT_PRIZE_PACK				= 8;//景品パック引換

	/// <summary>
	/// Category codes run 0 to 11 and are independent of the effect codes above.
	/// </summary>
	public const int SHOPITEM_CATEGORY_NONE					= 0;
	public const int SHOPITEM_CATEGORY_RECOVER_STAMINA		= 1;
	public const int SHOPITEM_CATEGORY_CARD_CAPACITY_UP		= 2;
	public const int SHOPITEM_CATEGORY_MEAT					= 3;
	public const int SHOPITEM_CATEGORY_RECOVER_LICENSE		= 4;
	public const int SHOPITEM_CATEGORY_PREMIUM_TICKET		= 5;
	public const int SHOPITEM_CATEGORY_KEY_GOLD				= 6;
	public const int SHOPITEM_CATEGORY_KEY_SILVER			= 7; // Unity 以降は アイテム SHOPITEM_ID_KEY_PLATINUM に対応 ( Android は SHOPITEM_ID_KEY_GOLD と共用 )
	public const int SHOPITEM_CATEGORY_BOX_NORMAL			= 8;
	public const int SHOPITEM_CATEGORY_BOX_GOLD				= 9;
	public const int SHOPITEM_CATEGORY_BOX_SILVER			= 10;
	public const int SHOPITEM_CATEGORY_ORB_TORERU			= 11;

	//! CPBuy
	public const int CP_BUY_PRIZE_ADD_TYPE_NONE				= 0;
	/// <summary>
	/// EARLY_BIRD is 5 here but 4 among the prize categories below, so an add type and an add
	/// category cannot be compared directly.
	/// </summary>
	public const int CP_BUY_PRIZE_ADD_TYPE_ALWAYS			= 1;
	public const int CP_BUY_PRIZE_ADD_TYPE_DAILY			= 2;
	public const int CP_BUY_PRIZE_ADD_TYPE_FIRST_IN_CAMPAIGN= 3;
	public const int CP_BUY_PRIZE_ADD_TYPE_FIRST_FROM_BEGIN	= 4;
	public const int CP_BUY_PRIZE_ADD_TYPE_EARLY_BIRD		= 5;

	/// <summary>
	/// These three player-side conditions use the same numbers (0, 1, 2) as the guild shop
	/// conditions further down, where each guild takes the place of each player.
	/// </summary>
	public const int SHOP_BUY_CONDITION_NONE				= 0;	//!< 条件なし
	public const int SHOP_BUY_CONDITION_USER_COUNT			= 1;	//!< プレイヤー毎の限定
	public const int SHOP_BUY_CONDITION_ALL_USER_SUM		= 2;	//!< 全プレイヤーの購入チェック

	public const int CP_BUY_PRIZE_ADD_CATEGORY_NONE			= 0;
	public const int CP_BUY_PRIZE_ADD_CATEGORY_BEGINNER		= 1;
	public const int CP_BUY_PRIZE_ADD_CATEGORY_INCREASE		= 2;
	public const int CP_BUY_PRIZE_ADD_CATEGORY_OMAKE		= 3;
	public const int CP_BUY_PRIZE_ADD_CATEGORY_EARLY_BIRD	= 4;

	// ギアアイテム
	public const int CARD_EXTEND_NUM							= 5;	// アイテム1つ当たりの容量拡張数
	/// <summary>
	/// Each item adds CARD_EXTEND_NUM (5), so buying the full 400 items extends capacity by 400 × 5
	/// = 2000.
	/// </summary>
	public const int CARD_EXTEND_MAX							= 400;	// ギア容量拡張のアイテム購入最大数

	//! Degree
	public const int DEGREE_CATEGORY_NONE						= 0;
	/// <summary>
	/// Degree categories run 1 to 4 with NONE at 0.
	/// </summary>
	public const int DEGREE_CATEGORY_HUNT						= 1;
	public const int DEGREE_CATEGORY_BATTLE						= 2;
	public const int DEGREE_CATEGORY_COMPE						= 3;
	public const int DEGREE_CATEGORY_OTHERS						= 4;

	public const int DEGREE_RARITY_NONE							= 0;
	/// <summary>
	/// Degree rarity rises from COPPER (1) to GOLD (3), so a larger number is a higher tier.
	/// Compare TIME_BONUS_COLOR at the end, where GOLD is the smallest number.
	/// </summary>
	public const int DEGREE_RARITY_COPPER						= 1;
	public const int DEGREE_RARITY_SILVER						= 2;
	public const int DEGREE_RARITY_GOLD							= 3;

	//!	Mission
	public const int MISSION_NORMAL_CATEGORY_NONE				= 0;    //  なし
	/// <summary>
	/// Normal mission categories run without gaps from 1 to 13, with 0 meaning none.
	/// </summary>
	public const int MISSION_NORMAL_CATEGORY_TUTORIAL			= 1;    //  チュートリアル
	public const int MISSION_NORMAL_CATEGORY_LOGIN				= 2;    //  ログイン
	public const int MISSION_NORMAL_CATEGORY_EVENT_QUEST		= 3;    //  イベントQ
	public const int MISSION_NORMAL_CATEGORY_GEAR_QUEST			= 4;    //  ギアクエスト
	public const int MISSION_NORMAL_CATEGORY_QUEST				= 5;    //  クエスト
	public const int MISSION_NORMAL_CATEGORY_GACHA				= 6;    //  ガチャ
	public const int MISSION_NORMAL_CATEGORY_EQUIP				= 7;    //  装備
	public const int MISSION_NORMAL_CATEGORY_LEVEL				= 8;    //  レベル
	public const int MISSION_NORMAL_CATEGORY_OTHERS				= 9;    //  その他
	public const int MISSION_NORMAL_CATEGORY_EVENT				= 10;   //  イベント
	public const int MISSION_NORMAL_CATEGORY_FIRST_FACE			= 11;	//	初顔合わせ
	public const int MISSION_NORMAL_CATEGORY_FACEBOOK			= 12;	//	facebook
	public const int MISSION_NORMAL_CATEGORY_GUILD				= 13;	//	ギルド

	//! ミッション開放
	public const int RELEASE_MENU_NONE							= 0;    // なし
	/// <summary>
	/// Unlockable menus run from 1 to 13. Their numbering is separate from the mission transitions
	/// below; for example, gear sell is 2 here but 11 there.
	/// </summary>
	public const int RELEASE_MENU_GEAR_MARGE					= 1;    // ギア合成
	public const int RELEASE_MENU_GEAR_SELL						= 2;    // ギア売却
	public const int RELEASE_MENU_MEDAL_TRADE					= 3;    // メダル交換
	public const int RELEASE_MENU_ORB_CREATE					= 4;    // オーブ生成
	public const int RELEASE_MENU_ORB_EQUIP						= 5;    // オーブ装備
	public const int RELEASE_MENU_EVENT_QUEST					= 6;    // イベントクエスト
	public const int RELEASE_MENU_GEAR_QUEST					= 7;    // ギアクエスト
	public const int RELEASE_MENU_GEAR_AWAKE					= 8;    // ギア覚醒
	public const int RELEASE_MENU_SOUL_SELL						= 9;    // ソウル売却
	public const int RELEASE_MENU_DAILY_MISSION					= 10;   // デイリーミッション
	public const int RELEASE_MENU_ORB_SELL						= 11;   // オーブ売却
	public const int RELEASE_MENU_GEAR_EVOLVE					= 12;   // 装備進化
	public const int RELEASE_MENU_ORB							= 13;   // オーブ

	//! ミッション遷移先
	public const int MISSION_TRANSITION_NONE					= 0;	// なし
	/// <summary>
	/// Transition targets run 1 to 17 here and continue to 23 across the next two blocks, with no
	/// gaps.
	/// </summary>
	public const int MISSION_TRANSITION_TUTORIAL_BATTLE			= 1;	// チュートリアル
	public const int MISSION_TRANSITION_QUEST					= 2;	// クエスト
	public const int MISSION_TRANSITION_GACHA					= 3;	// ガチャ
	public const int MISSION_TRANSITION_GEAR_EQUIP				= 4;	// 装備確認
	public const int MISSION_TRANSITION_EVENT_QUEST				= 5;	// イベントクエスト
	public const int MISSION_TRANSITION_GEAR_QUEST				= 6;	// ギアクエスト
	public const int MISSION_TRANSITION_DAILY_MISSION			= 7;	// デイリーミッション
	public const int MISSION_TRANSITION_OPTION_PUSH				= 8;	// プッシュ通知
	public const int MISSION_TRANSITION_GEAR_MARGE				= 9;	// ギア合成
	public const int MISSION_TRANSITION_GEAR_AWAKE				= 10;	// ギア覚醒
	public const int MISSION_TRANSITION_GEAR_SELL				= 11;	// ギア売却
	public const int MISSION_TRANSITION_ORB_CREATE				= 12;	// オーブ生成
	public const int MISSION_TRANSITION_ORB_EQUIP				= 13;	// オーブ装備
	public const int MISSION_TRANSITION_ORB_SELL				= 14;	// オーブ売却
	public const int MISSION_TRANSITION_SOUL_SELL				= 15;	// ソウル売却
	public const int MISSION_TRANSITION_HOME					= 16;	// ホーム
	public const int MISSION_TRANSITION_STORE_DL				= 17;	// ストアレビュー

	public const int MISSION_TRANSITION_OPTION_REC				= 18;	// ロビー設定(参加不可)
	public const int MISSION_TRANSITION_OPTION_PLAY				= 19;	// ロビー設定(参加可能)

	public const int MISSION_TRANSITION_GEAR_EVOLVE				= 20;	// 装備進化
	public const int MISSION_TRANSITION_FACEBOOK_INVITE			= 21;	// Facebook招待
	public const int MISSION_TRANSITION_OPTION_PROFILE			= 22;	// プロフィール情報
	public const int MISSION_TRANSITION_GUILD_SEARCH			= 23;	// ギルド検索

	// デイリーミッションイベントID
	public const int MISSION_EVENT_ID_STORE_REVIEW				= 8;	// ストアレビュー
	/// <summary>
	/// Daily event IDs (8 to 12) and achievement IDs (103, 105, 106) are numbered independently.
	/// Store review is 8 in one and 103 in the other, so neither can be computed from the other.
	/// </summary>
	public const int MISSION_EVENT_ID_MULTI_HOST				= 9;	// マルチプレイ：ホスト
	public const int MISSION_EVENT_ID_MULTI_GUEST				= 10;	// マルチプレイ：ゲスト
	public const int MISSION_EVENT_ID_LOBI_REC					= 11;	// ロビー設定(参加不可)
	public const int MISSION_EVENT_ID_LOBI_PLAY					= 12;	// ロビー設定(参加可能)

	public const int MISSION_EVENT_ACHIEVEMENT_ID_STORE_REVIEW	= 103;	// ストアレビュー
	public const int MISSION_EVENT_ACHIEVEMENT_ID_LOBI_REC		= 105;	// ロビー設定(参加不可)
	public const int MISSION_EVENT_ACHIEVEMENT_ID_LOBI_PLAY		= 106;	// ロビー設定(参加可能)

	// ミッション遷移先で必要な追加データ
	public const int MISSION_TRANSITION_PARAM_MULTI_HOST		= 0;	// マルチプレイ：ホスト
	/// <summary>
	/// Here 0 is a real choice (multiplayer host), not an absence. An unassigned parameter
	/// therefore selects host.
	/// </summary>
	public const int MISSION_TRANSITION_PARAM_MULTI_GUEST		= 1;	// マルチプレイ：ゲスト

	//! Banner
	public const int BANNER_JUMP_NONE						= 0; //!< 遷移なし
	/// <summary>
	/// Jump codes run 0 to 12. WEBVIEW_WINDOW 1 and WEBVIEW_DIALOG 2 share numbers with
	/// WEB_TYPE_WINDOW and WEB_TYPE_DIALOG, but BROWSER is 8 here and 3 in WEB_TYPE.
	/// </summary>
	public const int BANNER_JUMP_WEBVIEW_WINDOW				= 1; //!< ウィンドウ型WebView
	public const int BANNER_JUMP_WEBVIEW_DIALOG				= 2; //!< ダイアログ型WebView
	public const int BANNER_JUMP_GACHA						= 3; //!< ガチャ
	public const int BANNER_JUMP_EVENT_QUEST				= 4; //!< イベントクエスト
	public const int BANNER_JUMP_SHOP						= 5; //!< ショップ
	public const int BANNER_JUMP_MEDAL_EXCHANGE				= 6; //!< 交換所
	public const int BANNER_JUMP_COMPE						= 7; //!< コンペ
	public const int BANNER_JUMP_BROWSER					= 8; //!< ブラウザ
	public const int BANNER_JUMP_NOAH						= 9; //!< Noah
	public const int BANNER_JUMP_MEDAL_EXCHANGE_EQUIP		= 10;//交換（装備）
	public const int BANNER_JUMP_MEDAL_EXCHANGE_MATERIAL	= 11;//交換（素材）
	public const int BANNER_JUMP_MEDAL_EXCHANGE_OTHER		= 12;//交換（その他）

	//! WEB
	public const int LOADING_INFO_NONE						= 0;
	/// <summary>
	/// Loading info kinds run 1 to 3 with NONE at 0.
	/// </summary>
	public const int LOADING_INFO_TIPS						= 1;
	public const int LOADING_INFO_LOSE						= 2;
	public const int LOADING_INFO_TUTORIAL					= 3;

	//! 禁止語句利用場所
	public const int NG_WORD_SCOPE_ALL						= 0;	// 全て
	/// <summary>
	/// Scope 0 is ALL, so an unassigned scope means every use rather than none.
	/// </summary>
	public const int NG_WORD_SCOPE_NAME						= 1;	// 名前

	//! URL
	public const int WEB_URL_NONE							= 0;//url指定なし
	/// <summary>
	/// URL kinds run 1 to 9 with 0 meaning none. WEB_URL_HELP_LOCATION at 9 has no comment of its
	/// own.
	/// </summary>
	public const int WEB_URL_INFO							= 1;//インフォ
	public const int WEB_URL_HELP							= 2;//ヘルプ
	public const int WEB_URL_INVITE							= 3;//プレイヤー招待
	public const int WEB_URL_POLICY							= 4;//プライバシーポリシー
	public const int WEB_URL_SUPPORT						= 5;//ユーザーサポート
	public const int WEB_URL_LAW							= 6;//特商法
	public const int WEB_URL_APP_STORE						= 7;//AppStore
	public const int WEB_URL_GOOGLE_PLAY					= 8;//GooglePlay
	public const int WEB_URL_HELP_LOCATION					= 9;

	/// <summary>
	/// Web display modes run 1 to 3 with NONE at 0.
	/// </summary>
	public const int WEB_TYPE_NONE							= 0;//遷移先指定なし
	public const int WEB_TYPE_WINDOW						= 1;//windowモード
	public const int WEB_TYPE_DIALOG						= 2;//WebViewダイアログモード
	public const int WEB_TYPE_BROWSER						= 3;//ブラウザ呼び出し

	//! Combo(マルチノーマルバトルの判定を）
	public const int BATTLE_ROUND_RESULT_NONE				= 0;//ラウンド終了以外
	/// <summary>
	/// Round results and the attack results below share 0, 1, 2 and 4 in the same order, but 3
	/// differs. It is MONSTER_ESCAPED here and TIMEUP below, so a 3 must be read with the right
	/// group.
	/// </summary>
	public const int BATTLE_ROUND_RESULT_WIN				= 1;//ラウンド勝利
	public const int BATTLE_ROUND_RESULT_LOSE				= 2;//ラウンド敗北
	public const int BATTLE_ROUND_RESULT_MONSTER_ESCAPED	= 3;//モンスター逃亡
	public const int BATTLE_ROUND_RESULT_RETIRE				= 4;//途中リタイア

	//! attackResult
	public const int BATTLE_RESULT_NONE						= 0;//勝利し続けている
	/// <summary>
	/// Here NONE at 0 is a running state (still winning), not a missing value.
	/// </summary>
	public const int BATTLE_RESULT_WIN						= 1;//ラウンド勝利
	public const int BATTLE_RESULT_LOSE						= 2;//ラウンド敗北
	public const int BATTLE_RESULT_TIMEUP					= 3;//タイムアップ
	public const int BATTLE_RESULT_RETIRE					= 4;//途中リタイア

	//! Ranking
	public const int RANKING_POINT_TYPE_NONE				= 0;
	/// <summary>
	/// Ranking point kinds run 1 to 3. GUARD at 3 sits beside the separate GUARD_TYPE group below.
	/// </summary>
	public const int RANKING_POINT_TYPE_BEAT				= 1;
	public const int RANKING_POINT_TYPE_TIME				= 2;
	public const int RANKING_POINT_TYPE_GUARD				= 3;

	// ガード条件のタイプ
	public const int GUARD_TYPE_NONE						= 0;	// ガードしていない
	/// <summary>
	/// Guard kinds: 0 for no guard, 1 for normal, 2 for just.
	/// </summary>
	public const int GUARD_TYPE_NORMAL						= 1;	// 通常ガード
	public const int GUARD_TYPE_JUST						= 2;	// ジャストガード

	//! Guild
	public const int GUILD_NAME_LENGTH_MAX 					= 20;	// ギルド名最大
	/// <summary>
	/// Guild text limits are 20 for the name, 75 for the description and 100 for chat
	/// (GUILD_CHAT_LENGTH_MAX below). The player name limit, USER_NAME_LENGTH_MAX, is 8.
	/// </summary>
	public const int GUILD_COMMENT_LENGTH_MAX 				= 75;	// ギルド紹介文最大

	public const int GUILD_CREATE_VAL						= 100;		// ギルドの作成に必要な値

	/// <summary>
	/// 999999999 is below the int maximum of 2147483647. Adding two such values (1999999998) still
	/// fits, but adding a third would overflow an int.
	/// </summary>
	public const int GUILD_GOLD_MAX							= 999999999;	// ギルド保有ゴールド最大
	public const int GUILD_MEDAL_MAX						= 999999999;	// ギルド保有ギルドメダル最大

	// ギルド会員の役割
	public const int GUILD_ROLE_ROOKIE					= 0;	// 一般会員
	/// <summary>
	/// Role numbers do not follow rank. The master is 1, sub-master 2, officer 3 and ordinary
	/// member 0, so comparing roles by size does not order them by authority.
	/// </summary>
	public const int GUILD_ROLE_MASTER 					= 1;	// ギルドマスター
	public const int GUILD_ROLE_SUB_MASTER 				= 2;	// サブマスター
	public const int GUILD_ROLE_OFFICER					= 3;	// 役員

	// ギルド参加形態
	public const int GUILD_TYPE_NONE					= 0;    // なし
	/// <summary>
	/// Participation styles run 1 to 3 with NONE at 0.
	/// </summary>
	public const int GUILD_TYPE_FREQUENTLY              = 1;    // 熱心
	public const int GUILD_TYPE_NORMAL                  = 2;    // いつでも
	public const int GUILD_TYPE_MODESTLY				= 3;    // おっとり

	// ギルド通知の申請タイプ
	public const int GUILD_OFFER_TYPE_FREE				= 0;    // 自由加入
	/// <summary>
	/// FREE is 0, so an unassigned offer type means open joining.
	/// </summary>
	public const int GUILD_OFFER_TYPE_ACCEPT			= 1;    // 許認可制

	// ギルド通知のステータス
	public const int GUILD_OFFER_STATUS_NONE			= 0;    	// なし
	/// <summary>
	/// Offer status: 0 none, 1 request and 2 invitation.
	/// </summary>
	public const int GUILD_OFFER_STATUS_REQUEST			= 1;    	// 申請
	public const int GUILD_OFFER_STATUS_INVITED			= 2;    	// 招待

	// 交渉条件のタイプ
	public const int GUILD_OPEN_CONDITION_TYPE_NONE		= 0;		// なし
	/// <summary>
	/// Opening conditions: 0 none, 1 guild level and 2 facility built.
	/// </summary>
	public const int GUILD_OPEN_CONDITION_TYPE_LEVEL	= 1;		// ギルドレベル
	public const int GUILD_OPEN_CONDITION_TYPE_BUILDING	= 2;		// 施設設置

	//ギルドショップアイテム
	public const int GUILD_SHOPITEM_CATEGORY_NONE				= 0;
	/// <summary>
	/// Guild shop categories and effects share numbering: TICKET is 1 and OTHER is 2 in both
	/// groups.
	/// </summary>
	public const int GUILD_SHOPITEM_CATEGORY_TICKET				= 1;
	public const int GUILD_SHOPITEM_CATEGORY_OTHER				= 2;

	//ギルドショップアイテムの効果
	public const int GUILD_SHOPITEM_EFFECT_NONE					= 0;
	public const int GUILD_SHOPITEM_EFFECT_TICKET				= 1;//プレミアムチケット
	public const int GUILD_SHOPITEM_EFFECT_OTHER				= 2;

	//ギルドショップアイテムの購入タイプ
	public const int GUILD_SHOPITEM_BUY_TYPE_NONE				= 0;
	/// <summary>
	/// Guild shop purchases are paid in medals (1) or gold (2), with NONE at 0.
	/// </summary>
	public const int GUILD_SHOPITEM_BUY_TYPE_MEDAL				= 1;
	public const int GUILD_SHOPITEM_BUY_TYPE_GOLD				= 2;

	// ギルドショップの条件
	public const int GUILD_SHOP_BUY_CONDITION_NONE				= 0;		//条件なし
	/// <summary>
	/// Same numbers as SHOP_BUY_CONDITION above, counted per guild and across all guilds instead of
	/// per player.
	/// </summary>
	public const int GUILD_SHOP_BUY_CONDITION_GUILD_COUNT		= 1;		//ギルド毎の限定
	public const int GUILD_SHOP_BUY_CONDITION_ALL_GUILD_SUM		= 2;		//全ギルドの購入チェック

	// ギルドチャット書き込み文字数
	public const int GUILD_CHAT_LENGTH_MAX						= 100;

	//! EXP
	public const int EXP_TYPE_A						= 0;
	/// <summary>
	/// EXP_TYPE_A is 0, so an unassigned int reads as type A. EXP_TYPE_MAX at 4 is one past D.
	/// </summary>
	public const int EXP_TYPE_B						= 1;
	public const int EXP_TYPE_C						= 2;
	public const int EXP_TYPE_D						= 3;
	public const int EXP_TYPE_MAX 					= 4;

	//! CardArrangement
	public const int CARD_TYPE_GEAR					= 0;	// ギア配置（ギアクエスト用）
	/// <summary>
	/// CARD_TYPE_GEAR is 0 and CARD_TYPE_MAX at 4 is one past WEAPON_EVOLVE, so a table over card
	/// types needs 4 slots.
	/// </summary>
	public const int CARD_TYPE_CHARACTER_GROWTH		= 1;	// キャラ強化用配置
	public const int CARD_TYPE_WEAPON_GROWTH		= 2;	// 武器強化用配置
	public const int CARD_TYPE_WEAPON_EVOLVE		= 3;	// 武器進化用配置
	public const int CARD_TYPE_MAX					= 4;

	/// <summary>
	/// Only 0 hides the entry. Values 1 to 4 are all shown, and of those, 1 and 4 also allow
	/// getting it.
	/// </summary>
	public const int GACHA_DISP_GET_STATUS_DISP_NG_GET_NG		= 0;	// 表示:×·取得:×
	public const int GACHA_DISP_GET_STATUS_DISP_OK_GET_OK		= 1;	// 表示:○·取得:○
	public const int GACHA_DISP_GET_STATUS_DISP_OK_GET_NG_LEVEL	= 2;	// 表示:○·取得:× レベルNG レベルが足りない
	public const int GACHA_DISP_GET_STATUS_DISP_OK_GET_NG_DUNGEON	= 3;	// 表示:○·取得:× ダンジョンNG ダンジョンが解放されていない
	public const int GACHA_DISP_GET_STATUS_DISP_OK_GET_OK_TICKET_ONLY	= 4;	// 表示:○•取得:○（ガチャチケの場合のみ）

	/// <summary>
	/// Discount kinds: 0 none, 1 once only and 2 once per day.
	/// </summary>
	public const int GACHA_DISCOUNT_TYPE_NONE			= 0;	// ディスカウントなし
	public const int GACHA_DISCOUNT_TYPE_FIRSTTIME		= 1;	// 一度限りのディスカウント
	public const int GACHA_DISCOUNT_TYPE_DAILY			= 2;	// 一日に一回のディスカウント

	//! Card
	public const int CARD_STATUS_NORMAL				= 0;	// 通常状態
	/// <summary>
	/// NORMAL is 0, so an unassigned card status reads as normal. CARD_MAX_LIMIT below is 500.
	/// </summary>
	public const int CARD_STATUS_LOCK				= 1;	// ロック
	public const int CARD_STATUS_USED				= 2;	// 壊れた
	public const int CARD_STATUS_SOLD				= 3;	// 売却済み

	public const int CARD_MAX_LIMIT				= 500;

	//! Present
	public const int PRESENT_RECV_LIMIT			= 10;	// 1回のリクエストで受け取りできる上限数

	//! Orb
	public const int ORB_MAX_LIMIT				= 999;	// 1アイテムにつき3分割で持つため、Orb_idx毎に333個所持分の想定。
	/// <summary>
	/// This has the same value as ORB_MAX_LIMIT but is its own literal, so either limit can change
	/// without affecting the other.
	/// </summary>
	public const int ORB_RECIPE_MAX_LIMIT		= 999;	// オーブレシピ所持の上限

	// 助っ人データ有効期限
	public const int FRIEND_RECYCLE_TIME		= 3600;
	// 助っ人使用時間限定
	public const int FRIEND_HELPER_LAST_TIME	= 86400;
	// 助っ人使用時間限定
	public const int HELPER_RECYCLE				= 43200;

	// デッキ No
	public const int PARTY_NO_1					= 0;
	/// <summary>
	/// Deck numbers are zero-based from PARTY_NO_1 at 0 to PARTY_NO_5 at 4. PARTY_NO_MAX and
	/// DECK_MAX are both 5.
	/// </summary>
	public const int PARTY_NO_2					= 1;
	public const int PARTY_NO_3					= 2;
	public const int PARTY_NO_4					= 3;
	public const int PARTY_NO_5					= 4;
	public const int PARTY_NO_MAX				= 5;

	// Drama
	public const int DRAMA_TIMING_BEFORE_BATTLE = 0;	//戦闘前
	/// <summary>
	/// BEFORE_BATTLE is 0 and DRAMA_TIMING_MAX at 2 is one past AFTER_BATTLE.
	/// </summary>
	public const int DRAMA_TIMING_AFTER_BATTLE	= 1;	//戦闘後
	public const int DRAMA_TIMING_MAX			= 2;

	//どちらの資源から消費するかの指標
	public const int CONSUME_TYPE_CP			= 0;	//CPから消費
	/// <summary>
	/// CP is 0, so an unassigned consume type takes from CP.
	/// </summary>
	public const int CONSUME_TYPE_ITEM			= 1;	//UserItemから消費
	public const int CONSUME_TYPE_MAX			= 2;	//どちらの資源から消費するかの指標の最大数

	// リングのグループ
	public const int RING_GROUP_NONE			= 0;	// NONE
	/// <summary>
	/// Ring groups: 0 none, 1 item and 2 character.
	/// </summary>
	public const int RING_GROUP_ITEM			= 1;	// ItemRing
	public const int RING_GROUP_CHARA			= 2;	// CharacterRing

	// 報酬や消費アイテムのデータ構造
	public const int ASSET_TYPE_NONE			= 0;	// データ無し
	/// <summary>
	/// Asset kinds run 1 to 8 with 0 meaning no data.
	/// </summary>
	public const int ASSET_TYPE_CHARA			= 1;	// キャラ強化
	public const int ASSET_TYPE_CHARA_REINFORCE	= 2;	// キャラ強化
	public const int ASSET_TYPE_WEAPON_REINFORCE= 3;	// 武器強化
	public const int ASSET_TYPE_WEAPON_EVOLVE	= 4;	// 武器進化
	public const int ASSET_TYPE_ITEM			= 5;	// アイテム
	public const int ASSET_TYPE_STONE			= 6;	// ギルドのストーン
	public const int ASSET_TYPE_EVENT_POINT		= 7;	// イベントのポイント
	public const int ASSET_TYPE_GOLD			= 8;	// ゴールド

	// オーヴ状態
	public const int ORB_STATE_NONE				= 0;	// 状態異常
	/// <summary>
	/// Orb state codes are 0, 1 and 2.
	/// </summary>
	public const int ORB_STATE_SET				= 1;	// 使用中
	public const int ORB_STATE_DELETED			= 2;	// 壊れた

	//! Atom
	public const int CPBUY_QUALIFY_STATE_NONE				= 0;
	/// <summary>
	/// Qualification states: 0 none, 1 confirmed and 2 age-qualified.
	/// </summary>
	public const int CPBUY_QUALIFY_STATE_CONFIRMED			= 1;	// 年齢確認済
	public const int CPBUY_QUALIFY_STATE_AGE_QUALIFIED		= 2;	// 年齢認証済

	public const int CP_DESTINATION_NONE					= 0;
	/// <summary>
	/// CP can be credited to the user resource (1) or the present box (2), with NONE at 0.
	/// </summary>
	public const int CP_DESTINATION_USER_RESOURCE			= 1;
	public const int CP_DESTINATION_PRESENTBOX				= 2;

	/// <summary>
	/// Purchase failure codes come in bands: 11 to 13, then 101, then 201 to 203.
	/// </summary>
	public const int CPBUY_FAILURE_NO_PRODUCT_ID			= 11;	// ProductIDが設定されていない
	public const int CPBUY_FAILURE_TRANSACTIONID_MISMATCH	= 12;	// TransactionIDが一致しない
	public const int CPBUY_FAILURE_REQUEST_NOT_REGISTERED	= 13;	// リクエストが登録されていない
	public const int CPBUY_FAILURE_STATUS_CODE				= 101;	// ステータスコードがおかしい
	public const int CPBUY_FAILURE_VERIFICATION				= 201;	// 領収書の検証に失敗
	public const int CPBUY_FAILURE_NOT_PURCHASE				= 202;	// 購入状態でない
	public const int CPBUY_FAILURE_ORDER_ALREADY_PROCESSED	= 203;	// リクエストを送った形跡はあるが、完了処理されていない

	/// Constants
	public const int RECOVER_CP_NUM				= 10;
	/// <summary>
	/// QUEST_CONTINUE_CP_NUM costs 8. RECOVER_CP_NUM and GEAR_MAX_EXTEND_CP_NUM are both 10 but are
	/// separate literals.
	/// </summary>
	public const int QUEST_CONTINUE_CP_NUM		= 8;		// クエストコンティニューCP消費
	public const int GEAR_MAX_EXTEND_CP_NUM		= 10;	// ギアマックス容量拡張CP消費数

	//キャンペーンリワードトラックの種類
	public const int ATOM_CAMPAIGN_NORMAL_SERIAL				= 0;
	/// <summary>
	/// These are plain codes, not bit flags. SERIAL_AND_SINGLE is its own value 7, because
	/// combining NORMAL_SERIAL 0 and NORMAL_SINGLE 1 with a bitwise OR gives 1.
	/// </summary>
	public const int ATOM_CAMPAIGN_NORMAL_SINGLE				= 1;
	public const int ATOM_CAMPAIGN_PRE_REGISTRATION				= 2;
	public const int ATOM_CAMPAIGN_PRE_REGISTRATION_EXT			= 3;
	public const int ATOM_CAMPAIGN_INVITE						= 4;
	public const int ATOM_CAMPAIGN_INVITED						= 5;
	public const int ATOM_CAMPAIGN_PRE_REGISTRATION_GACHA		= 6;
	public const int ATOM_CAMPAIGN_NORMAL_SERIAL_AND_SINGLE		= 7;

	//キャンペーンリワードのサーバ環境
	public const int ATOM_SERVER_ENV_TYPE_BOTH					= 0;
	/// <summary>
	/// BOTH is 0, so an unassigned environment type covers sandbox and service together.
	/// </summary>
	public const int ATOM_SERVER_ENV_TYPE_SANDBOX				= 1;
	public const int ATOM_SERVER_ENV_TYPE_SERVICE				= 2;

	//アセットバンドルを強制的に古いバージョンに戻すモード
	public const int ASSET_BUNDLE_PUSHOUT_MODE_NONE				= 0;
	/// <summary>
	/// Pushout modes: 0 none, 1 temporary and 2 final.
	/// </summary>
	public const int ASSET_BUNDLE_PUSHOUT_MODE_TEMPORARY		= 1;
	public const int ASSET_BUNDLE_PUSHOUT_MODE_FINAL			= 2;

	// 部屋を作成条件
	public const int QUEST_ROOM_QUALIFICATION_NONE = 0;
	// プレイヤー・レベル
	public const int QUEST_ROOM_QUALIFICATION_PLAYER_LEVEL = 1;
	// 総戦力
	public const int QUEST_ROOM_QUALIFICATION_TOTAL_POWER = 2;
	// 主武器の種類
	public const int QUEST_ROOM_QUALIFICATION_WEAPON_KIND = 3;
	// CLASS・FAMILY
	public const int QUEST_ROOM_QUALIFICATION_CLASS_AND_FAMILY = 4;
	// レア度
	public const int QUEST_ROOM_QUALIFICATION_RARITY = 5;

	// リクエスト部屋参加処理時　試練判定結果
	public const int QUEST_ROOM_TEST_QUALIFICATION_NONE = 0;
	// リクエストが通過した
	public const int QUEST_ROOM_TEST_QUALIFICATION_PASS = 1;
	// リクエストが却下された
	public const int QUEST_ROOM_TEST_QUALIFICATION_DECLINE = 2;

	// クエストタイムボーナスの色
	public const int TIME_BONUS_COLOR_NONE = 0;
	/// <summary>
	/// GOLD is the smallest number here, so ranking by a larger number goes in the opposite
	/// direction from DEGREE_RARITY, where GOLD is 3.
	/// </summary>
	public const int TIME_BONUS_COLOR_GOLD = 1;
	public const int TIME_BONUS_COLOR_SILVER = 2;
	public const int TIME_BONUS_COLOR_BRONZE = 3;

}
