// Make sure this is synchronized with AchievementDef.AchievementConditionType in siege.achievement.proto
public class AchievementConditionDef
{
	// 不正条件
	public const int ACHIEVEMENT_COND_INVALID = 0;
	// チュートリアルで最初に武器を作る
	public const int ACHIEVEMENT_COND_WEAPON_TUTORIAL = 1;
	// クエスト1回目後にフレンド登録申請をする
	public const int ACHIEVEMENT_COND_FRIEND_REQUEST_AFTER_QUEST = 3;
	// システム通知をONにする
	public const int ACHIEVEMENT_COND_OPTION_PUSH_ON = 4;
	// フレンド登録する
	public const int ACHIEVEMENT_COND_FRIEND_REGIST = 5;
	// ストアのレビューをする
	public const int ACHIEVEMENT_COND_STORE_REVIEW = 6;
	// ロビーのクエストを録画
	public const int ACHIEVEMENT_COND_LOBI_REC = 7;
	// ロビーのクエストをプレイ
	public const int ACHIEVEMENT_COND_LOBI_PLAY = 8;
	// デイリーミッションクリア
	public const int ACHIEVEMENT_COND_DAILY_MISSION = 9;
	// エクストラミッションクリア
	public const int ACHIEVEMENT_COND_EXTRA_MISSION = 10;
	// モンスターを沢山開放する
	public const int ACHIEVEMENT_COND_MONSTER_OPEN = 11;
	// 道具を沢山取得する
	public const int ACHIEVEMENT_COND_ITEM_GET_TOTAL = 12;
	
	// プレイヤーレベルが xx になった
	public const int ACHIEVEMENT_COND_PLAYER_LEVEL = 1000;
	
	// ログイン: 最大連続ログイン記録が更新された (何回目か)
	public const int ACHIEVEMENT_COND_LOGIN_CONTINUE = 2000;
	
	// ログイン: 累計ログイン回数が更新された (何回目か)
	public const int ACHIEVEMENT_COND_LOGIN_TOTAL = 2001;
	
	// クエストをクリアした
	public const int ACHIEVEMENT_COND_QUEST_CLEAR = 10000;
	
	// クエストをハードロックでクリアした
	public const int ACHIEVEMENT_COND_QUEST_CLEAR_HG = 10001;
	
	// クエストをコンティニューしないでクリアした
	public const int ACHIEVEMENT_COND_QUEST_CLEAR_NO_CONTINUE = 10002;
	
	// クエストを xx 分前後($6)でクリアした
	public const int ACHIEVEMENT_COND_QUEST_CLEAR_TIME = 10003;
	
	// クエストを友達 xx 人($6)と一緒にクリアした
	public const int ACHIEVEMENT_COND_QUEST_CLEAR_REAL_FRIEND = 10004;
	
	// クエストを xx タイプ($6)の武器でクリアした
	public const int ACHIEVEMENT_COND_QUEST_CLEAR_WEAPON_TYPE = 10005;
	
	// クエストを xx タイプ($6)の武器で、xx 回($7)クリアした
	public const int ACHIEVEMENT_COND_QUEST_CLEAR_MULTI_WEAPON_TYPE = 10006;
	
	// クエストを xx タイプ($6)の武器で、xx 回($7)クリアした（その他タイプと違うタイプ含む）
	public const int ACHIEVEMENT_COND_QUEST_CLEAR_MULTI_WEAPON_TYPE_DIFF = 10007;
	
	// クエストをクリアした（ガード受付回数xx回）（コンボ中も計上）
	public const int ACHIEVEMENT_COND_QUEST_CLEAR_GUARD = 10008;
	
	// クエストをクリアした（ジャスガ受付回数xx回）
	public const int ACHIEVEMENT_COND_QUEST_CLEAR_JUST_GUARD = 10009;

	// クエストを対象の属性ギアのみでクリアした
	public const int ACHIEVEMENT_COND_QUEST_CLEAR_ATTRIBUTE = 10010;

	// クエストを連続でクリアした
	public const int ACHIEVEMENT_COND_QUEST_CLEAR_CONSECUTIVE = 10011;
	
	// クエストを xx 種類($6)の武器でクリアした
	public const int ACHIEVEMENT_COND_QUEST_CLEAR_WEAPON_TYPE_NUM = 10012;
	
	// おすすめクエスト、マルチ制限時間依頼をソロでクリア
	public const int ACHIEVEMENT_COND_QUEST_CLEAR_SOLO = 10013;
	
	// クエストをイベントで設定されている曜日にクリアした
	public const int ACHIEVEMENT_COND_QUEST_CLEAR_EVENT_WEEKDAY = 11000;
	
	// クエストを土日祝の間(イベント時間内)にクリアした
	public const int ACHIEVEMENT_COND_QUEST_CLEAR_EVENT_WEEKDAY_ALL = 11100;
	
	// クエストをギアburst(xx種類)でクリアした
	public const int ACHIEVEMENT_COND_QUEST_CLEAR_GEAR = 12000;

	// マルチ時限を１人で出撃
	public const int ACHIEVEMENT_COND_QUEST_MULTI_SORTIE = 13000;
	
	// マルチ時限を xx 回、１人で出撃
	public const int ACHIEVEMENT_COND_QUEST_MULTI_SORTIE_NUM = 13001;
	
	// XX回マルチ時限をホストのみで出撃
	public const int ACHIEVEMENT_COND_QUEST_SORTIE = 14000;

	// XX回URLクエストをマルチで出撃
	public const int ACHIEVEMENT_COND_QUEST_URL_MULTI_SORTIE = 14001;
	
	// 鉱石を xx 回($6)使い、ガチャを回した
	public const int ACHIEVEMENT_COND_GACHA_NORMAL = 20000;
	
	// メダルで HAN/MGN を交換した
	public const int ACHIEVEMENT_COND_MEDAL_TRADE_GEAR = 21000;
	
	// 勲章交配による強化した
	public const int ACHIEVEMENT_COND_EQUIP_GEAR_MERGE = 30000;
	
	// 相性◎◎勲章交配による強化した
	public const int ACHIEVEMENT_COND_EQUIP_GEAR_MERGE_GREAT = 30001;
	
	// 覚醒した HAN/MGN を売却した
	public const int ACHIEVEMENT_COND_EQUIP_GEAR_SELL = 30100;

	// HAN/MGN を覚醒させた
	public const int ACHIEVEMENT_COND_EQUIP_GEAR_AWAKE = 30200;
	
	// □レア以上の玉を製作した
	public const int ACHIEVEMENT_COND_EQUIP_ORB_CREATE = 30300;
	
	// □□種類以上の玉を製作した
	public const int ACHIEVEMENT_COND_EQUIP_ORB_CREATE_KIND = 30301;
	
	// 特定 ID の玉を製作した
	public const int ACHIEVEMENT_COND_EQUIP_ORB_CREATE_ID = 30302;
	
	// 玉をギアに装着した
	public const int ACHIEVEMENT_COND_EQUIP_ORB_EQUIP = 30400;
	
	// 玉を売却した
	public const int ACHIEVEMENT_COND_EQUIP_ORB_SELL = 30500;
	
	// ソウルを売却した
	public const int ACHIEVEMENT_COND_EQUIP_SOUL_SELL = 30600;

	// ギアの限界突破を行った
	public const int ACHIEVEMENT_COND_EQUIP_GEAR_LIMIT_BREAK = 30700;
	
	// □コンボ以上決めた
	public const int ACHIEVEMENT_COND_BATTLE_COMBO = 40000;
	
	// モンスターを□体以上狩猟した
	public const int ACHIEVEMENT_COND_BATTLE_MONSTER_KILL = 40001;
	
	// マルチ中継したハンターから、□回攻撃順累積を貰った
	public const int ACHIEVEMENT_COND_BATTLE_MULTI_ORDER = 40002;
	
	// 狩猟で武器タイプを□種類以上使った
	public const int ACHIEVEMENT_COND_BATTLE_WEAPON_TYPE = 40003;
	
	// ギアバースト参加人数□人以上
	public const int ACHIEVEMENT_COND_BATTLE_GEAR_BURST_JOIN = 40004;
	
	// カウンター□回成功
	public const int ACHIEVEMENT_COND_BATTLE_COUNTER = 40005;
	
	// スタンを□回していた
	public const int ACHIEVEMENT_COND_BATTLE_MONSTER_STUN = 40006;
	
	// ダメージを累積□以上与えた
	public const int ACHIEVEMENT_COND_BATTLE_MONSTER_DAMAGE = 40007;
	
	// 最大サイズ以上のモンスターを討伐した
	public const int ACHIEVEMENT_COND_BATTLE_MONSTER_SIZE_MAX = 40008;
	
	// 最小サイズ以下のモンスターを討伐した
	public const int ACHIEVEMENT_COND_BATTLE_MONSTER_SIZE_MIN = 40009;
	
	// ｺﾝﾃを□回行った
	public const int ACHIEVEMENT_COND_BATTLE_CONTINUE = 40010;
	
	// ジャスガを□回成功した
	public const int ACHIEVEMENT_COND_BATTLE_JUST_GUARD = 40011;

	// Facebook 連動報酬
	public const int ACHIEVEMENT_COND_FACEBOOK = 90000;

	// Facebook 連動報酬(ログイン)
	public const int ACHIEVEMENT_COND_FACEBOOK_LOGIN = 90001;

	// Facebook 連動報酬(招待)
	public const int ACHIEVEMENT_COND_FACEBOOK_INVITE = 90002;
}
