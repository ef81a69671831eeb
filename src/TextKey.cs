/// <summary>
/// Gathers 1364 text-key strings as public const fields on a static class, so there is no instance,
/// no shared state and no call order; callers pass a field wherever a key string is wanted. Each
/// value spells its own field name with case ignored, and the part before the first underscore
/// marks a group such as title_, item_, gacha_, option_, friend_, quest_, battle_, equip_ or
/// guild_. Groups are not contiguous, and several prefixes return in later runs. Because the fields
/// are const, C# copies each value into every compiled caller, so a changed value reaches other
/// assemblies only when they are rebuilt.
/// </summary>
public static class TextKey
{
	/// <summary>
	/// First run of title_ keys. Maintenance has only a _title and a _label key and no button key
	/// of its own. The transfer keys below add account, password and a cancel/ok pair on the
	/// title_transfer_ stem.
	/// </summary>
	public const string TITLE_MAINTENANCE_TITLE = "title_maintenance_title";

	public const string TITLE_MAINTENANCE_LABEL = "title_maintenance_label";

	/// <summary>
	/// Eight keys share the title_transfer_ stem before the _success_ and _message_ sub-stems
	/// begin. Two of them add a button_ segment, so title_transfer_label and
	/// title_transfer_button_label are different strings, and so are title_transfer_account and
	/// title_transfer_button_account.
	/// </summary>
	public const string TITLE_TRANSFER_TITLE = "title_transfer_title";

	public const string TITLE_TRANSFER_ACCOUNT = "title_transfer_account";

	public const string TITLE_TRANSFER_PASSWORD = "title_transfer_password";

	public const string TITLE_TRANSFER_LABEL = "title_transfer_label";

	public const string TITLE_TRANSFER_CANCEL = "title_transfer_cancel";

	public const string TITLE_TRANSFER_OK = "title_transfer_ok";

	public const string TITLE_TRANSFER_BUTTON_LABEL = "title_transfer_button_label";

	public const string TITLE_TRANSFER_BUTTON_ACCOUNT = "title_transfer_button_account";

	/// <summary>
	/// The _success_ stem has only title, label and ok. The _message_ stem after it also has
	/// cancel, and no title_transfer_success_cancel key exists in this class.
	/// </summary>
	public const string TITLE_TRANSFER_SUCCESS_TITLE = "title_transfer_success_title";

	public const string TITLE_TRANSFER_SUCCESS_LABEL = "title_transfer_success_label";

	public const string TITLE_TRANSFER_SUCCESS_OK = "title_transfer_success_ok";

	/// <summary>
	/// title_transfer_message_ repeats the outer set of title, label, cancel and ok under one more
	/// segment. title_transfer_message_ok and title_transfer_ok are distinct values, so swapping
	/// one constant for the other changes the key that is passed.
	/// </summary>
	public const string TITLE_TRANSFER_MESSAGE_TITLE = "title_transfer_message_title";

	public const string TITLE_TRANSFER_MESSAGE_LABEL = "title_transfer_message_label";

	public const string TITLE_TRANSFER_MESSAGE_CANCEL = "title_transfer_message_cancel";

	public const string TITLE_TRANSFER_MESSAGE_OK = "title_transfer_message_ok";

	/// <summary>
	/// Two title_cacheclear_ keys, button and confirm. The value writes cacheclear as one word with
	/// no underscore, so title_cache_clear_button would be a different string.
	/// </summary>
	public const string TITLE_CACHECLEAR_BUTTON = "title_cacheclear_button";

	public const string TITLE_CACHECLEAR_CONFIRM = "title_cacheclear_confirm";

	/// <summary>
	/// The only title_download_ key here. The option_download_ and loading_download_ keys further
	/// down have values of their own and cannot stand in for title_download_fail.
	/// </summary>
	public const string TITLE_DOWNLOAD_FAIL = "title_download_fail";

	/// <summary>
	/// loading_ has two runs. This one holds loading_connect and loading_download. A later run adds
	/// loading_tips_title, loading_download_title, loading_download_title_02, loading_loading and
	/// loading_license. loading_download and loading_download_title are distinct strings even
	/// though one begins the other.
	/// </summary>
	public const string LOADING_CONNECT = "loading_connect";

	public const string LOADING_DOWNLOAD = "loading_download";

	/// <summary>
	/// Four top_ keys. top_friend_num and top_friend_full are separate values. friend_num_friend,
	/// in a later friend_ run, starts with friend_ rather than top_ and is another string.
	/// </summary>
	public const string TOP_TITLE_BACK = "top_title_back";

	public const string TOP_ESCAPE_DIALOG = "top_escape_dialog";

	public const string TOP_FRIEND_NUM = "top_friend_num";

	public const string TOP_FRIEND_FULL = "top_friend_full";

	/// <summary>
	/// Twelve empty_ keys run from empty_room_select to empty_mission_list. Two more,
	/// empty_filter_quest_genre_list and empty_filter_quest_list, sit among the quest filter keys
	/// further down, so a search of this block alone misses them.
	/// </summary>
	public const string EMPTY_ROOM_SELECT = "empty_room_select";

	public const string EMPTY_FRIEND_LIST = "empty_friend_list";

	public const string EMPTY_FRIEND_REQUEST = "empty_friend_request";

	public const string EMPTY_FRIEND_REQUIRE = "empty_friend_require";

	public const string EMPTY_HELPER_LIST = "empty_helper_list";

	public const string EMPTY_PRESENT_BOX = "empty_present_box";

	public const string EMPTY_GEAR_QUEST = "empty_gear_quest";

	public const string EMPTY_GEAR_LIST = "empty_gear_list";

	public const string EMPTY_ORB_CREATE = "empty_orb_create";

	public const string EMPTY_ORB_LIST = "empty_orb_list";

	public const string EMPTY_SOUL_LIST = "empty_soul_list";

	public const string EMPTY_MISSION_LIST = "empty_mission_list";

	/// <summary>
	/// Eleven item_ keys run from item_gear_silver to item_orb_remove. Several sort_ keys further
	/// down use other words for similar names, such as sort_HunterMedal, sort_KeyGold,
	/// sort_KeyPlatinum, sort_Ticket and sort_Gold. Those are separate strings, and their capitals
	/// are part of the value.
	/// </summary>
	public const string ITEM_GEAR_SILVER = "item_gear_silver";

	public const string ITEM_HUNTER_MEDAL = "item_hunter_medal";

	public const string ITEM_GEAR_RAINBOW = "item_gear_rainbow";

	public const string ITEM_COMPETITION_MEDAL = "item_competition_medal";

	public const string ITEM_STAMINA = "item_stamina";

	public const string ITEM_PERMIT = "item_permit";

	public const string ITEM_TICKET = "item_ticket";

	public const string ITEM_KEY_GOLD = "item_key_gold";

	public const string ITEM_KEY_PLATINUM = "item_key_platinum";

	public const string ITEM_GOLD = "item_gold";

	public const string ITEM_ORB_REMOVE = "item_orb_remove";

	/// <summary>
	/// Five item_count_ keys. The endings mai, ko, jou and hon are kept exactly as written, and
	/// item_count_gold ends the set. Each is its own constant, picked by name.
	/// </summary>
	public const string ITEM_COUNT_MAI = "item_count_mai";

	public const string ITEM_COUNT_KO = "item_count_ko";

	public const string ITEM_COUNT_JOU = "item_count_jou";

	public const string ITEM_COUNT_HON = "item_count_hon";

	public const string ITEM_COUNT_GOLD = "item_count_gold";

	/// <summary>
	/// item_receive and item_all_receive put all_ before receive. The dialog keys below put all_
	/// after get_, as in item_get_all_dialog. Both orders are fixed in the values, so a key built
	/// from one pattern would miss the other.
	/// </summary>
	public const string ITEM_RECEIVE = "item_receive";

	public const string ITEM_ALL_RECEIVE = "item_all_receive";

	public const string ITEM_GET_DATE = "item_get_date";

	public const string ITEM_ITEM = "item_item";

	public const string ITEM_GET_DIALOG = "item_get_dialog";

	public const string ITEM_GET_ALL_DIALOG = "item_get_all_dialog";

	/// <summary>
	/// Three item_get_all_failure_ keys: title, error_dialog and dialog.
	/// item_get_all_failure_dialog and item_get_all_failure_error_dialog differ only by the error_
	/// segment.
	/// </summary>
	public const string ITEM_GET_ALL_FAILURE_TITLE = "item_get_all_failure_title";

	public const string ITEM_GET_ALL_FAILURE_ERROR_DIALOG = "item_get_all_failure_error_dialog";

	public const string ITEM_GET_ALL_FAILURE_DIALOG = "item_get_all_failure_dialog";

	/// <summary>
	/// item_get_sort_all_dialog puts sort_ between get_ and all_, unlike the item_get_all_ keys
	/// above. The value holds that order exactly.
	/// </summary>
	public const string ITEM_GET_SORT_ALL_DIALOG = "item_get_sort_all_dialog";

	/// <summary>
	/// Three item_box_ keys: full_title, full and max_full. item_box_full is both a key and the
	/// start of item_box_full_title, so a prefix match on item_box_full finds two constants.
	/// </summary>
	public const string ITEM_BOX_FULL_TITLE = "item_box_full_title";

	public const string ITEM_BOX_FULL = "item_box_full";

	public const string ITEM_BOX_MAX_FULL = "item_box_max_full";

	/// <summary>
	/// First run of gacha_lineup_ keys: power_max, hp_max and set. A later run adds
	/// total_power_max, power, hp, total_power and title. gacha_lineup_power and
	/// gacha_lineup_power_max are different strings, and so are gacha_lineup_hp and
	/// gacha_lineup_hp_max.
	/// </summary>
	public const string GACHA_LINEUP_POWER_MAX = "gacha_lineup_power_max";

	public const string GACHA_LINEUP_HP_MAX = "gacha_lineup_hp_max";

	public const string GACHA_LINEUP_SET = "gacha_lineup_set";

	/// <summary>
	/// gacha_probability_caution and gacha_probability come first. gacha_probability_title and
	/// gacha_button_probability appear further down. gacha_probability is both a key and the start
	/// of two others.
	/// </summary>
	public const string GACHA_PROBABILITY_CAUTION = "gacha_probability_caution";

	public const string GACHA_PROBABILITY = "gacha_probability";

	public const string GACHA_NORMAL_TEXT = "gacha_normal_text";

	/// <summary>
	/// Eight gacha_dialog_ keys. Three start with gacha_dialog_item: the plain key and its
	/// _tutorial and _free forms. Three start with gacha_dialog_lack_ and end in cp, fp and
	/// competition as written.
	/// </summary>
	public const string GACHA_DIALOG_TICKET = "gacha_dialog_ticket";

	public const string GACHA_DIALOG_ITEM = "gacha_dialog_item";

	public const string GACHA_DIALOG_ITEM_TUTORIAL = "gacha_dialog_item_tutorial";

	public const string GACHA_DIALOG_ITEM_FREE = "gacha_dialog_item_free";

	public const string GACHA_DIALOG_GEAR_FULL = "gacha_dialog_gear_full";

	public const string GACHA_DIALOG_LACK_CP = "gacha_dialog_lack_cp";

	public const string GACHA_DIALOG_LACK_FP = "gacha_dialog_lack_fp";

	public const string GACHA_DIALOG_LACK_COMPETITION = "gacha_dialog_lack_competition";

	/// <summary>
	/// gacha_trade_huntermedal writes huntermedal as one word. item_hunter_medal,
	/// title_hunter_medal_trade and option_systemtutorial_hunter_medal_trade split it with an
	/// underscore. Each value keeps its own form.
	/// </summary>
	public const string GACHA_TRADE_HUNTERMEDAL = "gacha_trade_huntermedal";

	public const string GACHA_NEW_GEAR_TITLE = "gacha_new_gear_title";

	public const string GACHA_NEW_GEAR_TEXT = "gacha_new_gear_text";

	/// <summary>
	/// gacha_draw_over_single and gacha_draw_over_multi form a single/multi pair. The later
	/// gacha_prce_single, gacha_prce_single_count and gacha_prce_multi_count use the prce form as
	/// written and a different stem.
	/// </summary>
	public const string GACHA_DRAW_OVER_SINGLE = "gacha_draw_over_single";

	public const string GACHA_DRAW_OVER_MULTI = "gacha_draw_over_multi";

	/// <summary>
	/// gacha_button_normal, gacha_locked, gacha_medal_possess and gacha_set close this run.
	/// gacha_normal_possess, in a later gacha_ run, is a different key from gacha_medal_possess.
	/// </summary>
	public const string GACHA_BUTTON_NORMAL = "gacha_button_normal";

	public const string GACHA_LOCKED = "gacha_locked";

	public const string GACHA_MEDAL_POSSESS = "gacha_medal_possess";

	public const string GACHA_SET = "gacha_set";

	/// <summary>
	/// talk_skip is the only talk_ key. scenario_dialog_skip, battle_skip and common_skip are
	/// separate skip keys, each with its own value.
	/// </summary>
	public const string TALK_SKIP = "talk_skip";

	/// <summary>
	/// Four medal_dialog_ keys. ask_purchase, purchase and purchase_over share purchase, and
	/// lack_medal stands apart. The medal_banner_ and medal_tab_ keys further down share only the
	/// medal_ prefix.
	/// </summary>
	public const string MEDAL_DIALOG_ASK_PURCHASE = "medal_dialog_ask_purchase";

	public const string MEDAL_DIALOG_PURCHASE = "medal_dialog_purchase";

	public const string MEDAL_DIALOG_PURCHASE_OVER = "medal_dialog_purchase_over";

	public const string MEDAL_DIALOG_LACK_MEDAL = "medal_dialog_lack_medal";

	/// <summary>
	/// Twenty-two option_ keys have one segment after option_, from option_information to
	/// option_support. Several also have longer forms elsewhere, such as option_download_,
	/// option_support_, option_notice_, option_profile_exp and option_dictionary_get_gear. The
	/// short key and the long ones are different strings.
	/// </summary>
	public const string OPTION_INFORMATION = "option_information";

	public const string OPTION_MISSION = "option_mission";

	public const string OPTION_HELP = "option_help";

	public const string OPTION_OPTION = "option_option";

	public const string OPTION_PROFILE = "option_profile";

	public const string OPTION_CHANGEPLATFORM = "option_changeplatform";

	public const string OPTION_FRIEND = "option_friend";

	public const string OPTION_DICTIONARY = "option_dictionary";

	public const string OPTION_SNS = "option_sns";

	public const string OPTION_INVITE = "option_invite";

	public const string OPTION_INPUTCODE = "option_inputcode";

	public const string OPTION_LOBISETTING = "option_lobisetting";

	public const string OPTION_LOBIPLAY = "option_lobiplay";

	public const string OPTION_TUTORIAL = "option_tutorial";

	/// <summary>
	/// option_tutorial, option_systemtutorial and the later option_system_tutorial are three
	/// distinct strings. option_systemtutorial and option_system_tutorial differ only by one
	/// underscore. option_systemtutorial is also the stem of the twelve option_systemtutorial_
	/// keys.
	/// </summary>
	public const string OPTION_SYSTEMTUTORIAL = "option_systemtutorial";

	public const string OPTION_HISTORY = "option_history";

	public const string OPTION_LICENSE = "option_license";

	public const string OPTION_NOTICE = "option_notice";

	public const string OPTION_DOWNLOAD = "option_download";

	public const string OPTION_POLICY = "option_policy";

	public const string OPTION_PRIVACY = "option_privacy";

	public const string OPTION_SUPPORT = "option_support";

	/// <summary>
	/// option_model_change_error is the only option_model_ key. title_option_model_change starts
	/// with title_ and is a separate string.
	/// </summary>
	public const string OPTION_MODEL_CHANGE_ERROR = "option_model_change_error";

	/// <summary>
	/// Eight option_battle_tutorial keys: the plain key, _difficulty, and 01 to 06. The numbers are
	/// zero-padded to two digits, unlike quest_difficulty_1 to _5 further down. A number formatted
	/// into one of these keys has to be padded to two digits.
	/// </summary>
	public const string OPTION_BATTLE_TUTORIAL = "option_battle_tutorial";

	public const string OPTION_BATTLE_TUTORIAL_DIFFICULTY = "option_battle_tutorial_difficulty";

	public const string OPTION_BATTLE_TUTORIAL01 = "option_battle_tutorial01";

	public const string OPTION_BATTLE_TUTORIAL02 = "option_battle_tutorial02";

	public const string OPTION_BATTLE_TUTORIAL03 = "option_battle_tutorial03";

	public const string OPTION_BATTLE_TUTORIAL04 = "option_battle_tutorial04";

	public const string OPTION_BATTLE_TUTORIAL05 = "option_battle_tutorial05";

	public const string OPTION_BATTLE_TUTORIAL06 = "option_battle_tutorial06";

	/// <summary>
	/// option_weapon_tutorial differs from the per-weapon keys below, such as
	/// option_sword_tutorial. option_system_tutorial differs by one underscore from
	/// option_systemtutorial above.
	/// </summary>
	public const string OPTION_WEAPON_TUTORIAL = "option_weapon_tutorial";

	public const string OPTION_SYSTEM_TUTORIAL = "option_system_tutorial";

	/// <summary>
	/// Seventeen option_download_ keys run from option_download_title to option_download_confirm.
	/// option_download_finish, option_download_progress_finish and option_download_msg_finish are
	/// three keys. The progress_ and msg_ ones each also have a _finished partner.
	/// </summary>
	public const string OPTION_DOWNLOAD_TITLE = "option_download_title";

	public const string OPTION_DOWNLOAD_DETAIL1 = "option_download_detail1";

	public const string OPTION_DOWNLOAD_DETAIL2 = "option_download_detail2";

	public const string OPTION_DOWNLOAD_BEGIN = "option_download_begin";

	public const string OPTION_DOWNLOAD_FINISH = "option_download_finish";

	/// <summary>
	/// option_download_pause and option_download_resume form a pair. Only pause has a progress_
	/// form, option_download_progress_pause; no option_download_progress_resume exists here.
	/// </summary>
	public const string OPTION_DOWNLOAD_PAUSE = "option_download_pause";

	public const string OPTION_DOWNLOAD_RESUME = "option_download_resume";

	/// <summary>
	/// Six option_download_progress keys: begin, the bare option_download_progress, check, pause,
	/// finish and finished. The bare key is also the start of the other five.
	/// </summary>
	public const string OPTION_DOWNLOAD_PROGRESS_BEGIN = "option_download_progress_begin";

	public const string OPTION_DOWNLOAD_PROGRESS = "option_download_progress";

	public const string OPTION_DOWNLOAD_PROGRESS_CHECK = "option_download_progress_check";

	public const string OPTION_DOWNLOAD_PROGRESS_PAUSE = "option_download_progress_pause";

	public const string OPTION_DOWNLOAD_PROGRESS_FINISH = "option_download_progress_finish";

	public const string OPTION_DOWNLOAD_PROGRESS_FINISHED = "option_download_progress_finished";

	/// <summary>
	/// Three option_download_msg_ keys. msg_capacity has no matching key under progress_.
	/// </summary>
	public const string OPTION_DOWNLOAD_MSG_FINISH = "option_download_msg_finish";

	public const string OPTION_DOWNLOAD_MSG_CAPACITY = "option_download_msg_capacity";

	public const string OPTION_DOWNLOAD_MSG_FINISHED = "option_download_msg_finished";

	public const string OPTION_DOWNLOAD_CONFIRM = "option_download_confirm";

	/// <summary>
	/// option_support_confirm and two option_support_dialog_msg keys come first. Two
	/// option_support_dialog_button keys follow after the two option_kishuhen_ keys. Their numbers
	/// 1 and 2 have no padding, unlike option_battle_tutorial01.
	/// </summary>
	public const string OPTION_SUPPORT_CONFIRM = "option_support_confirm";

	public const string OPTION_SUPPORT_DIALOG_MSG1 = "option_support_dialog_msg1";

	public const string OPTION_SUPPORT_DIALOG_MSG2 = "option_support_dialog_msg2";

	/// <summary>
	/// option_kishuhen_title and option_kishuhen_text keep kishuhen as written. A later run spells
	/// its keys option_kisyuhen_, with y. option_kishuhen_title and option_kisyuhen_title are
	/// different strings, so the two runs are not aliases.
	/// </summary>
	public const string OPTION_KISHUHEN_TITLE = "option_kishuhen_title";

	public const string OPTION_KISHUHEN_TEXT = "option_kishuhen_text";

	public const string OPTION_SUPPORT_DIALOG_BUTTON1 = "option_support_dialog_button1";

	public const string OPTION_SUPPORT_DIALOG_BUTTON2 = "option_support_dialog_button2";

	/// <summary>
	/// Six option_ tutorial keys: hunter, then the five weapons sword, lance, hammer, dagger and
	/// bow. The weapon_ keys further down use the same five weapon words in the same order.
	/// </summary>
	public const string OPTION_HUNTER_TUTORIAL = "option_hunter_tutorial";

	public const string OPTION_SWORD_TUTORIAL = "option_sword_tutorial";

	public const string OPTION_LANCE_TUTORIAL = "option_lance_tutorial";

	public const string OPTION_HAMMER_TUTORIAL = "option_hammer_tutorial";

	public const string OPTION_DAGGER_TUTORIAL = "option_dagger_tutorial";

	public const string OPTION_BOW_TUTORIAL = "option_bow_tutorial";

	/// <summary>
	/// option_profile_exp is the only option_profile_ key. compe_exp and equip_exp use the same
	/// ending under other prefixes.
	/// </summary>
	public const string OPTION_PROFILE_EXP = "option_profile_exp";

	/// <summary>
	/// Twelve option_systemtutorial_ keys. The gear and orb ones share gear_ and orb_ segments with
	/// the equip_ keys, but some words differ: this key ends in gear_evolve, while the equip_ key
	/// is equip_gear_evolution.
	/// </summary>
	public const string OPTION_SYSTEMTUTORIAL_GEAR_EQUIP = "option_systemtutorial_gear_equip";

	public const string OPTION_SYSTEMTUTORIAL_GEAR_STRENGS = "option_systemtutorial_gear_strengs";

	public const string OPTION_SYSTEMTUTORIAL_GEAR_AROUSAL = "option_systemtutorial_gear_arousal";

	public const string OPTION_SYSTEMTUTORIAL_GEAR_DELIVERY = "option_systemtutorial_gear_delivery";

	public const string OPTION_SYSTEMTUTORIAL_ORB_CREATE = "option_systemtutorial_orb_create";

	public const string OPTION_SYSTEMTUTORIAL_ORB_EQUIP = "option_systemtutorial_orb_equip";

	public const string OPTION_SYSTEMTUTORIAL_ORB_SELL = "option_systemtutorial_orb_sell";

	public const string OPTION_SYSTEMTUTORIAL_SOUL_DELIVERY = "option_systemtutorial_soul_delivery";

	public const string OPTION_SYSTEMTUTORIAL_HUNTER_MEDAL_TRADE = "option_systemtutorial_hunter_medal_trade";

	public const string OPTION_SYSTEMTUTORIAL_SUGUFURE = "option_systemtutorial_sugufure";

	public const string OPTION_SYSTEMTUTORIAL_GACHA_QUEST = "option_systemtutorial_gacha_quest";

	public const string OPTION_SYSTEMTUTORIAL_GEAR_EVOLVE = "option_systemtutorial_gear_evolve";

	/// <summary>
	/// Eight friend_ keys cover an entry's total_power, friend, real_friend, user_id, last_play,
	/// list_up, silver_gear and wait_member. friend_user_id and profile_user_id are separate
	/// strings.
	/// </summary>
	public const string FRIEND_TOTAL_POWER = "friend_total_power";

	public const string FRIEND_FRIEND = "friend_friend";

	public const string FRIEND_REAL_FRIEND = "friend_real_friend";

	public const string FRIEND_USER_ID = "friend_user_id";

	public const string FRIEND_LAST_PLAY = "friend_last_play";

	public const string FRIEND_LIST_UP = "friend_list_up";

	public const string FRIEND_SILVER_GEAR = "friend_silver_gear";

	public const string FRIEND_WAIT_MEMBER = "friend_wait_member";

	/// <summary>
	/// Five friend_top_ keys (sugufure, friendlist, offered, search, invite) come first, then three
	/// friend_search_top_ keys. friend_top_search and friend_search_top_search are different
	/// strings.
	/// </summary>
	public const string FRIEND_TOP_SUGUFURE = "friend_top_sugufure";

	public const string FRIEND_TOP_FRIENDLIST = "friend_top_friendlist";

	public const string FRIEND_TOP_OFFERED = "friend_top_offered";

	public const string FRIEND_TOP_SEARCH = "friend_top_search";

	public const string FRIEND_TOP_INVITE = "friend_top_invite";

	public const string FRIEND_SEARCH_TOP_SEARCH = "friend_search_top_search";

	public const string FRIEND_SEARCH_TOP_HELPER = "friend_search_top_helper";

	public const string FRIEND_SEARCH_TOP_INVITECODE = "friend_search_top_invitecode";

	/// <summary>
	/// Nine friend_dialog_ keys cover search, copy, break and favorite.
	/// friend_dialog_copy_friendcode and friend_dialog_copy_friendcode_button differ only by the
	/// _button ending.
	/// </summary>
	public const string FRIEND_DIALOG_SEARCH_MSG1 = "friend_dialog_search_msg1";

	public const string FRIEND_DIALOG_SEARCH_MSG2 = "friend_dialog_search_msg2";

	public const string FRIEND_DIALOG_COPY_FRIENDCODE = "friend_dialog_copy_friendcode";

	public const string FRIEND_DIALOG_SEARCH_DEFAULT = "friend_dialog_search_default";

	public const string FRIEND_DIALOG_SEARCH_INVALID = "friend_dialog_search_invalid";

	public const string FRIEND_DIALOG_SEARCH_BUTTON = "friend_dialog_search_button";

	public const string FRIEND_DIALOG_COPY_FRIENDCODE_BUTTON = "friend_dialog_copy_friendcode_button";

	public const string FRIEND_DIALOG_BREAK_FAIL = "friend_dialog_break_fail";

	public const string FRIEND_DIALOG_FAVORITE = "friend_dialog_favorite";

	/// <summary>
	/// friend_breaked, friend_favorite and friend_break_favorite. The later common_friend_break,
	/// common_friend_favorite and common_friend_favorite_break use other words and another order,
	/// and are not the same strings.
	/// </summary>
	public const string FRIEND_BREAKED = "friend_breaked";

	public const string FRIEND_FAVORITE = "friend_favorite";

	public const string FRIEND_BREAK_FAVORITE = "friend_break_favorite";

	/// <summary>
	/// friend_required, friend_require_deny and friend_require_accept share require. friend_request
	/// and friend_request_send share request. These are two different stems, and the values keep
	/// them apart.
	/// </summary>
	public const string FRIEND_REQUIRED = "friend_required";

	public const string FRIEND_REQUIRE_DENY = "friend_require_deny";

	public const string FRIEND_REQUIRE_ACCEPT = "friend_require_accept";

	public const string FRIEND_REQUEST = "friend_request";

	public const string FRIEND_REQUEST_SEND = "friend_request_send";

	/// <summary>
	/// friend_make_friend and friend_make_real_friend come first. friend_request_real and
	/// friend_request_real_send then add real_ to the plain request keys above.
	/// </summary>
	public const string FRIEND_MAKE_FRIEND = "friend_make_friend";

	public const string FRIEND_MAKE_REAL_FRIEND = "friend_make_real_friend";

	public const string FRIEND_REQUEST_REAL = "friend_request_real";

	public const string FRIEND_REQUEST_REAL_SEND = "friend_request_real_send";

	/// <summary>
	/// friend_fail_near_player comes first, then the cancel keys. friend_request_cancel and
	/// friend_require_cancel keep the request/require split. friend_cancel_send reverses the word
	/// order of friend_request_send.
	/// </summary>
	public const string FRIEND_FAIL_NEAR_PLAYER = "friend_fail_near_player";

	public const string FRIEND_SEARCH_CANCEL = "friend_search_cancel";

	public const string FRIEND_REST = "friend_rest";

	public const string FRIEND_REQUEST_CANCEL = "friend_request_cancel";

	public const string FRIEND_REQUIRE_CANCEL = "friend_require_cancel";

	public const string FRIEND_CANCEL_SEND = "friend_cancel_send";

	public const string FRIEND_REFUSAL = "friend_refusal";

	/// <summary>
	/// Six option_option_language keys: the bare key, then _en, _fr, _sp, _ja and _set, with
	/// endings kept as written. The change dialog key after them uses its own stem,
	/// option_option_change_, not option_option_language_.
	/// </summary>
	public const string OPTION_OPTION_LANGUAGE = "option_option_language";

	public const string OPTION_OPTION_LANGUAGE_EN = "option_option_language_en";

	public const string OPTION_OPTION_LANGUAGE_FR = "option_option_language_fr";

	public const string OPTION_OPTION_LANGUAGE_SP = "option_option_language_sp";

	public const string OPTION_OPTION_LANGUAGE_JA = "option_option_language_ja";

	public const string OPTION_OPTION_LANGUAGE_SET = "option_option_language_set";

	public const string OPTION_OPTION_CHANGE_LANGAUGE_DIALOG = "option_option_change_langauge_dialog";

	/// <summary>
	/// option_dictionary_get_gear extends option_dictionary above. equip_monster_dictionary is a
	/// separate string.
	/// </summary>
	public const string OPTION_DICTIONARY_GET_GEAR = "option_dictionary_get_gear";

	/// <summary>
	/// Twenty-one profile_ keys in this run; more come later, such as hunter_name, comment and
	/// change_face. profile_total_atk and profile_atk differ only by total_, and so do
	/// profile_total_cost and profile_cost.
	/// </summary>
	public const string PROFILE_LEVEL = "profile_level";

	public const string PROFILE_STAMINA = "profile_stamina";

	public const string PROFILE_LICENSE = "profile_license";

	public const string PROFILE_TOTAL_ATK = "profile_total_atk";

	public const string PROFILE_HP = "profile_hp";

	public const string PROFILE_ATK = "profile_atk";

	public const string PROFILE_SET = "profile_set";

	public const string PROFILE_DEGREE = "profile_degree";

	public const string PROFILE_DETAIL = "profile_detail";

	/// <summary>
	/// profile_classis and profile_familia keep those words as written. The later
	/// equip_fit_class_family and equip_mismatch_family use class and family instead, so they share
	/// no stem with these.
	/// </summary>
	public const string PROFILE_CLASSIS = "profile_classis";

	public const string PROFILE_FAMILIA = "profile_familia";

	public const string PROFILE_COST = "profile_cost";

	public const string PROFILE_TOTAL_COST = "profile_total_cost";

	public const string PROFILE_CRITICAL = "profile_critical";

	public const string PROFILE_EXLIMIT = "profile_exlimit";

	public const string PROFILE_USER_ID = "profile_user_id";

	public const string PROFILE_RANK = "profile_rank";

	public const string PROFILE_LAST_LOGIN = "profile_last_login";

	/// <summary>
	/// profile_attr_attack and profile_attr_defence spell defence with a c. sort_AttributeDefence,
	/// battle_msg_hunter_defence and battle_msg_monster_defence do the same, and the values hold
	/// that spelling.
	/// </summary>
	public const string PROFILE_ATTR_ATTACK = "profile_attr_attack";

	public const string PROFILE_ATTR_DEFENCE = "profile_attr_defence";

	public const string PROFILE_CHANGE_EQUIP = "profile_change_equip";

	/// <summary>
	/// Second run of title_ keys, forty-three of them from title_home to title_detail_degree. A
	/// third run adds title_soul_detail and title_orb_detail, and title_dorbetor_logo stands alone
	/// further down.
	/// </summary>
	public const string TITLE_HOME = "title_home";

	public const string TITLE_DETAIL_HUNTER = "title_detail_hunter";

	public const string TITLE_DETAIL_WEAPON = "title_detail_weapon";

	public const string TITLE_DETAIL_GUARD = "title_detail_guard";

	public const string TITLE_QUEST_TOP = "title_quest_top";

	public const string TITLE_GACHA_LINEUP = "title_gacha_lineup";

	public const string TITLE_GACHA_MEDAL_EXCHANGE = "title_gacha_medal_exchange";

	public const string TITLE_GACHA_TOP = "title_gacha_top";

	/// <summary>
	/// Six title_option_ keys: top, profile, sound, model_change, history and download.
	/// title_option_profile and option_profile differ only by the leading title_.
	/// </summary>
	public const string TITLE_OPTION_TOP = "title_option_top";

	public const string TITLE_OPTION_PROFILE = "title_option_profile";

	public const string TITLE_OPTION_SOUND = "title_option_sound";

	public const string TITLE_OPTION_MODEL_CHANGE = "title_option_model_change";

	public const string TITLE_OPTION_HISTORY = "title_option_history";

	public const string TITLE_OPTION_DOWNLOAD = "title_option_download";

	/// <summary>
	/// title_event_quest, title_gacha_quest and title_region_quest put the kind before quest_. The
	/// title_quest_ keys put quest_ first. Both orders are fixed in the values.
	/// </summary>
	public const string TITLE_EVENT_QUEST = "title_event_quest";

	public const string TITLE_GACHA_QUEST = "title_gacha_quest";

	/// <summary>
	/// Five title_quest_ keys follow title_quest_top: deck_select, detail, friend_select, room and
	/// room_select. title_quest_room is also the start of title_quest_room_select.
	/// </summary>
	public const string TITLE_QUEST_DECK_SELECT = "title_quest_deck_select";

	public const string TITLE_QUEST_DETAIL = "title_quest_detail";

	public const string TITLE_QUEST_FRIEND_SELECT = "title_quest_friend_select";

	public const string TITLE_QUEST_ROOM = "title_quest_room";

	public const string TITLE_QUEST_ROOM_SELECT = "title_quest_room_select";

	public const string TITLE_SHOP_TOP = "title_shop_top";

	public const string TITLE_CONTEST_TOP = "title_contest_top";

	/// <summary>
	/// Eight title_friend_ keys. title_friend_search_top, title_friend_search and
	/// title_friend_search_result all start with title_friend_search, so a prefix match on it finds
	/// all three.
	/// </summary>
	public const string TITLE_FRIEND_TOP = "title_friend_top";

	public const string TITLE_FRIEND_LIST = "title_friend_list";

	public const string TITLE_FRIEND_OFFERED = "title_friend_offered";

	public const string TITLE_FRIEND_SEARCH_TOP = "title_friend_search_top";

	public const string TITLE_FRIEND_SEARCH = "title_friend_search";

	public const string TITLE_FRIEND_BATTLE_RECORD = "title_friend_battle_record";

	public const string TITLE_FRIEND_SEARCH_RESULT = "title_friend_search_result";

	public const string TITLE_FRIEND_SUGU_LIST = "title_friend_sugu_list";

	public const string TITLE_PRESENT_BOX = "title_present_box";

	/// <summary>
	/// title_daily_mission and title_mission are separate keys. No title_event_mission or
	/// title_weekly_mission exists, although mission_type_ has normal, daily, event and weekly.
	/// </summary>
	public const string TITLE_DAILY_MISSION = "title_daily_mission";

	public const string TITLE_MISSION = "title_mission";

	public const string TITLE_HUNTER_MEDAL_TRADE = "title_hunter_medal_trade";

	public const string TITLE_LOGIN_BONUS = "title_login_bonus";

	/// <summary>
	/// Three title_ tutorial keys, for battle, weapon and system. They match
	/// option_battle_tutorial, option_weapon_tutorial and option_system_tutorial except that title_
	/// replaces option_.
	/// </summary>
	public const string TITLE_BATTLE_TUTORIAL = "title_battle_tutorial";

	public const string TITLE_WEAPON_TUTORIAL = "title_weapon_tutorial";

	public const string TITLE_SYSTEM_TUTORIAL = "title_system_tutorial";

	public const string TITLE_FACE_SELECT = "title_face_select";

	public const string TITLE_REGION_QUEST = "title_region_quest";

	public const string TITLE_URL_MULTI_INVITE = "title_url_multi_invite";

	public const string TITLE_DETAIL_DEGREE = "title_detail_degree";

	/// <summary>
	/// quest_ keys start here and run through the quest filter keys. A few more, quest_get_dialog,
	/// quest_self_time, quest_friend_time, quest_room_detail and quest_empty_room, appear much
	/// further down.
	/// </summary>
	public const string QUEST_STAMINA = "quest_stamina";

	public const string QUEST_CLEAR = "quest_clear";

	public const string QUEST_MONSTER = "quest_monster";

	public const string QUEST_HIGHSCORE = "quest_highscore";

	public const string QUEST_SET_KEYWORD = "quest_set_keyword";

	/// <summary>
	/// quest_detail_score_milli extends quest_detail_score, so the first key is also a prefix of
	/// the second.
	/// </summary>
	public const string QUEST_DETAIL_SCORE = "quest_detail_score";

	public const string QUEST_DETAIL_SCORE_MILLI = "quest_detail_score_milli";

	public const string QUEST_DETAIL_NAME = "quest_detail_name";

	/// <summary>
	/// Fifteen quest_deck keys, counting the bare quest_deck. Player slots use zero-padded 01 to
	/// 03. leader has a plain form and a _2 form. friend has a plain form and a _L form.
	/// </summary>
	public const string QUEST_DECK = "quest_deck";

	public const string QUEST_DECK_PLAYER01 = "quest_deck_player01";

	public const string QUEST_DECK_PLAYER02 = "quest_deck_player02";

	public const string QUEST_DECK_PLAYER03 = "quest_deck_player03";

	public const string QUEST_DECK_LEADER = "quest_deck_leader";

	public const string QUEST_DECK_LEADER_2 = "quest_deck_leader_2";

	public const string QUEST_DECK_2ND = "quest_deck_2nd";

	public const string QUEST_DECK_3RD = "quest_deck_3rd";

	public const string QUEST_DECK_FRIEND = "quest_deck_friend";

	/// <summary>
	/// The L in quest_deck_friend_L is upper case in the value as well as the name. With C# ordinal
	/// string equality, quest_deck_friend_l would be a different key.
	/// </summary>
	public const string QUEST_DECK_FRIEND_L = "quest_deck_friend_L";

	/// <summary>
	/// quest_deck_total_power, quest_deck_hp and quest_deck_power reappear below as
	/// quest_room_total_power, quest_room_hp and quest_room_power. The deck and room forms are
	/// different strings.
	/// </summary>
	public const string QUEST_DECK_TOTAL_POWER = "quest_deck_total_power";

	public const string QUEST_DECK_HP = "quest_deck_hp";

	public const string QUEST_DECK_POWER = "quest_deck_power";

	public const string QUEST_DECK_READY = "quest_deck_ready";

	public const string QUEST_DECK_NUM = "quest_deck_num";

	public const string QUEST_ROOM_BUTTON_UPDATE = "quest_room_button_update";

	public const string QUEST_ROOM_BUTTON_CANCEL = "quest_room_button_cancel";

	public const string QUEST_ROOM_BUTTON_START = "quest_room_button_start";

	/// <summary>
	/// quest_room_1P to quest_room_4P keep the upper-case P and have no zero padding, unlike
	/// quest_deck_player01 to 03. Slot 2, for example, must be written as quest_room_2P, not
	/// quest_room_02 or quest_room_2p.
	/// </summary>
	public const string QUEST_ROOM_1P = "quest_room_1P";

	public const string QUEST_ROOM_2P = "quest_room_2P";

	public const string QUEST_ROOM_3P = "quest_room_3P";

	public const string QUEST_ROOM_4P = "quest_room_4P";

	public const string QUEST_ROOM_TOTAL_POWER = "quest_room_total_power";

	public const string QUEST_ROOM_HP = "quest_room_hp";

	public const string QUEST_ROOM_POWER = "quest_room_power";

	/// <summary>
	/// quest_change_sex comes first. quest_dialog_event_unlock and quest_dialog_event_luck_item
	/// share the quest_dialog_event_ stem.
	/// </summary>
	public const string QUEST_CHANGE_SEX = "quest_change_sex";

	public const string QUEST_DIALOG_EVENT_UNLOCK = "quest_dialog_event_unlock";

	public const string QUEST_DIALOG_EVENT_LUCK_ITEM = "quest_dialog_event_luck_item";

	/// <summary>
	/// quest_difficulty_1 to quest_difficulty_5 use single digits with no padding. Appending 3 to
	/// quest_difficulty_ gives quest_difficulty_3. Appending 0, 6 or a padded 03 gives a string
	/// with no constant here. common_difficulty is a separate key.
	/// </summary>
	public const string QUEST_DIFFICULTY_1 = "quest_difficulty_1";

	public const string QUEST_DIFFICULTY_2 = "quest_difficulty_2";

	public const string QUEST_DIFFICULTY_3 = "quest_difficulty_3";

	public const string QUEST_DIFFICULTY_4 = "quest_difficulty_4";

	public const string QUEST_DIFFICULTY_5 = "quest_difficulty_5";

	/// <summary>
	/// quest_reward_silver and quest_reward_rainbow come first, then quest_limit_solo and
	/// quest_limit_multi. A later tag run ends two keys with the same solo and multi words, and
	/// those are different strings.
	/// </summary>
	public const string QUEST_REWARD_SILVER = "quest_reward_silver";

	public const string QUEST_REWARD_RAINBOW = "quest_reward_rainbow";

	public const string QUEST_LIMIT_SOLO = "quest_limit_solo";

	public const string QUEST_LIMIT_MULTI = "quest_limit_multi";

	/// <summary>
	/// Four quest_dialog_ keys cover resource and shop: lack_resource, cure_resource, ask_shop and
	/// fail_max_resource. Three of them end in _resource.
	/// </summary>
	public const string QUEST_DIALOG_LACK_RESOURCE = "quest_dialog_lack_resource";

	public const string QUEST_DIALOG_CURE_RESOURCE = "quest_dialog_cure_resource";

	public const string QUEST_DIALOG_ASK_SHOP = "quest_dialog_ask_shop";

	public const string QUEST_DIALOG_FAIL_MAX_RESOURCE = "quest_dialog_fail_max_resource";

	/// <summary>
	/// Seven named quest_matching_error_ keys: host, guest, closed, keyword, max_user,
	/// room_not_found and room_canceled. The numbered ones follow.
	/// </summary>
	public const string QUEST_MATCHING_ERROR_HOST = "quest_matching_error_host";

	public const string QUEST_MATCHING_ERROR_GUEST = "quest_matching_error_guest";

	public const string QUEST_MATCHING_ERROR_CLOSED = "quest_matching_error_closed";

	public const string QUEST_MATCHING_ERROR_KEYWORD = "quest_matching_error_keyword";

	public const string QUEST_MATCHING_ERROR_MAX_USER = "quest_matching_error_max_user";

	public const string QUEST_MATCHING_ERROR_ROOM_NOT_FOUND = "quest_matching_error_room_not_found";

	public const string QUEST_MATCHING_ERROR_ROOM_CANCELED = "quest_matching_error_room_canceled";

	/// <summary>
	/// Twenty-three numbered quest_matching_error_ keys run from 30000 through 30022 with no gap.
	/// Appending an integer to quest_matching_error_ gives one of these only when the integer is in
	/// that range. 30023 or anything below 30000 yields a string with no constant here.
	/// </summary>
	public const string QUEST_MATCHING_ERROR_30000 = "quest_matching_error_30000";

	public const string QUEST_MATCHING_ERROR_30001 = "quest_matching_error_30001";

	public const string QUEST_MATCHING_ERROR_30002 = "quest_matching_error_30002";

	public const string QUEST_MATCHING_ERROR_30003 = "quest_matching_error_30003";

	public const string QUEST_MATCHING_ERROR_30004 = "quest_matching_error_30004";

	public const string QUEST_MATCHING_ERROR_30005 = "quest_matching_error_30005";

	public const string QUEST_MATCHING_ERROR_30006 = "quest_matching_error_30006";

	public const string QUEST_MATCHING_ERROR_30007 = "quest_matching_error_30007";

	public const string QUEST_MATCHING_ERROR_30008 = "quest_matching_error_30008";

	public const string QUEST_MATCHING_ERROR_30009 = "quest_matching_error_30009";

	public const string QUEST_MATCHING_ERROR_30010 = "quest_matching_error_30010";

	public const string QUEST_MATCHING_ERROR_30011 = "quest_matching_error_30011";

	public const string QUEST_MATCHING_ERROR_30012 = "quest_matching_error_30012";

	public const string QUEST_MATCHING_ERROR_30013 = "quest_matching_error_30013";

	public const string QUEST_MATCHING_ERROR_30014 = "quest_matching_error_30014";

	public const string QUEST_MATCHING_ERROR_30015 = "quest_matching_error_30015";

	public const string QUEST_MATCHING_ERROR_30016 = "quest_matching_error_30016";

	public const string QUEST_MATCHING_ERROR_30017 = "quest_matching_error_30017";

	public const string QUEST_MATCHING_ERROR_30018 = "quest_matching_error_30018";

	public const string QUEST_MATCHING_ERROR_30019 = "quest_matching_error_30019";

	public const string QUEST_MATCHING_ERROR_30020 = "quest_matching_error_30020";

	public const string QUEST_MATCHING_ERROR_30021 = "quest_matching_error_30021";

	public const string QUEST_MATCHING_ERROR_30022 = "quest_matching_error_30022";

	/// <summary>
	/// quest_keyword_host_ and quest_keyword_guest_ each hold title, detail, ok and cancel in the
	/// same order, so the two sets line up one for one.
	/// </summary>
	public const string QUEST_KEYWORD_HOST_TITLE = "quest_keyword_host_title";

	public const string QUEST_KEYWORD_HOST_DETAIL = "quest_keyword_host_detail";

	public const string QUEST_KEYWORD_HOST_OK = "quest_keyword_host_ok";

	public const string QUEST_KEYWORD_HOST_CANCEL = "quest_keyword_host_cancel";

	public const string QUEST_KEYWORD_GUEST_TITLE = "quest_keyword_guest_title";

	public const string QUEST_KEYWORD_GUEST_DETAIL = "quest_keyword_guest_detail";

	public const string QUEST_KEYWORD_GUEST_OK = "quest_keyword_guest_ok";

	public const string QUEST_KEYWORD_GUEST_CANCEL = "quest_keyword_guest_cancel";

	/// <summary>
	/// quest_region_event and quest_region_info put region after quest_. title_region_quest puts
	/// region before quest instead.
	/// </summary>
	public const string QUEST_REGION_EVENT = "quest_region_event";

	public const string QUEST_REGION_INFO = "quest_region_info";

	public const string QUEST_INVASION_TIME = "quest_invasion_time";

	public const string QUEST_KEY_DEFAULT = "quest_key_default";

	public const string QUEST_LIMITATION_TITLE = "quest_limitation_title";

	public const string QUEST_SHOP_TITLE = "quest_shop_title";

	public const string QUEST_LATER = "quest_later";

	public const string QUEST_ERROR = "quest_error";

	/// <summary>
	/// Twenty-two quest_filter_ keys start here, counting the five playstyle items and
	/// quest_filter_quest_title_2. Six _title keys name the fields: keyword, playstyle, min_level,
	/// min_might, quest_genre and quest. The _button_text keys cover filter, apply, reset and
	/// change.
	/// </summary>
	public const string QUEST_FILTER_BUTTON_TEXT = "quest_filter_button_text";

	public const string QUEST_FILTER_SET_TITLE_TEXT = "quest_filter_set_title_text";

	public const string QUEST_FILTER_SUBTITLE = "quest_filter_subtitle";

	public const string QUEST_FILTER_KEYWORD_TITLE = "quest_filter_keyword_title";

	public const string QUEST_FILTER_PLAYSTYLE_TITLE = "quest_filter_playstyle_title";

	public const string QUEST_FILTER_MIN_LEVEL_TITLE = "quest_filter_min_level_title";

	public const string QUEST_FILTER_MIN_MIGHT_TITLE = "quest_filter_min_might_title";

	public const string QUEST_FILTER_QUEST_GENRE_TITLE = "quest_filter_quest_genre_title";

	public const string QUEST_FILTER_QUEST_TITLE = "quest_filter_quest_title";

	public const string QUEST_FILTER_APPLY_BUTTON_TEXT = "quest_filter_apply_button_text";

	public const string QUEST_FILTER_RESET_BUTTON_TEXT = "quest_filter_reset_button_text";

	public const string QUEST_FILTER_ROOM_SEARCH = "quest_filter_room_search";

	public const string QUEST_FILTER_ROOM_JOIN = "quest_filter_room_join";

	public const string QUEST_FILTER_CHANGE_BUTTON_TEXT = "quest_filter_change_button_text";

	/// <summary>
	/// quest_filter_default_keyword and quest_filter_unspecified end the field keys before the
	/// playstyle items.
	/// </summary>
	public const string QUEST_FILTER_DEFAULT_KEYWORD = "quest_filter_default_keyword";

	public const string QUEST_FILTER_UNSPECIFIED = "quest_filter_unspecified";

	/// <summary>
	/// Five quest_filter_playstyle_item_ keys: speed, combo, guard, swoon and gear_burst.
	/// gear_burst has an underscore here, while battle_msg_gearburst and common_gearburst write it
	/// as one word; each value keeps its form.
	/// </summary>
	public const string QUEST_FILTER_PLAYSTYLE_ITEM_SPEED = "quest_filter_playstyle_item_speed";

	public const string QUEST_FILTER_PLAYSTYLE_ITEM_COMBO = "quest_filter_playstyle_item_combo";

	public const string QUEST_FILTER_PLAYSTYLE_ITEM_GUARD = "quest_filter_playstyle_item_guard";

	public const string QUEST_FILTER_PLAYSTYLE_ITEM_SWOON = "quest_filter_playstyle_item_swoon";

	public const string QUEST_FILTER_PLAYSTYLE_ITEM_GEAR_BURST = "quest_filter_playstyle_item_gear_burst";

	/// <summary>
	/// quest_msg_not_found_multi_room and quest_retry_room_search_button_text come next. Then
	/// quest_filter_quest_title_2, which differs from quest_filter_quest_title only by the _2
	/// ending.
	/// </summary>
	public const string QUEST_MSG_NOT_FOUND_MULTI_ROOM = "quest_msg_not_found_multi_room";

	public const string QUEST_RETRY_ROOM_SEARCH_BUTTON_TEXT = "quest_retry_room_search_button_text";

	public const string QUEST_FILTER_QUEST_TITLE_2 = "quest_filter_quest_title_2";

	/// <summary>
	/// Both keys here start with empty_filter_, not quest_filter_, even though they sit among the
	/// filter keys.
	/// </summary>
	public const string EMPTY_FILTER_QUEST_GENRE_LIST = "empty_filter_quest_genre_list";

	public const string EMPTY_FILTER_QUEST_LIST = "empty_filter_quest_list";

	public const string SCENARIO_DIALOG_SKIP = "scenario_dialog_skip";

	/// <summary>
	/// Most sort_ keys here keep capitals after the prefix, as in sort_Rarity and sort_GetOrder.
	/// sort_title_sort, sort_button, sort_acquired and sort_selection_detail are all lower case.
	/// With C# ordinal equality, sort_rarity does not equal sort_Rarity, so casing must be kept
	/// exactly when a value is typed or built.
	/// </summary>
	public const string SORT_RARITY = "sort_Rarity";

	public const string SORT_GETORDER = "sort_GetOrder";

	public const string SORT_EVENT = "sort_Event";

	public const string SORT_ATTRIBUTEATTACK = "sort_AttributeAttack";

	public const string SORT_ATTRIBUTEDEFENCE = "sort_AttributeDefence";

	public const string SORT_CRITICAL = "sort_Critical";

	/// <summary>
	/// sort_HP is all capitals after the prefix, unlike profile_hp and common_hp.
	/// </summary>
	public const string SORT_HP = "sort_HP";

	public const string SORT_POWER = "sort_Power";

	public const string SORT_GEARKIND = "sort_GearKind";

	public const string SORT_NUMPOSSESSION = "sort_NumPossession";

	public const string SORT_GEAR = "sort_Gear";

	public const string SORT_ORB = "sort_Orb";

	public const string SORT_SOUL = "sort_Soul";

	public const string SORT_GOLD = "sort_Gold";

	public const string SORT_RAINBOWWHEEL = "sort_RainbowWheel";

	public const string SORT_HUNTERMEDAL = "sort_HunterMedal";

	public const string SORT_SILVERWHEEL = "sort_SilverWheel";

	public const string SORT_STAMINAMEAT = "sort_StaminaMeat";

	public const string SORT_RELICENSE = "sort_ReLicense";

	public const string SORT_TICKET = "sort_Ticket";

	public const string SORT_KEYGOLD = "sort_KeyGold";

	public const string SORT_KEYPLATINUM = "sort_KeyPlatinum";

	public const string SORT_ALL = "sort_ALL";

	public const string SORT_NUMERICAL = "sort_Numerical";

	/// <summary>
	/// sort_Beast, sort_Aquatic, sort_Dragon, sort_GodBeast and sort_Insect have a second set
	/// ending in 2 further down. The two sets are different strings that use the same five words in
	/// the same order.
	/// </summary>
	public const string SORT_BEAST = "sort_Beast";

	public const string SORT_AQUATIC = "sort_Aquatic";

	public const string SORT_DRAGON = "sort_Dragon";

	public const string SORT_GODBEAST = "sort_GodBeast";

	public const string SORT_INSECT = "sort_Insect";

	public const string SORT_NEWARRIVAL = "sort_NewArrival";

	public const string SORT_LEVEL = "sort_Level";

	public const string SORT_NOTCLEAR = "sort_NotClear";

	public const string SORT_GENERATE = "sort_Generate";

	public const string SORT_GEARPARTS = "sort_GearParts";

	public const string SORT_BEAST2 = "sort_Beast2";

	public const string SORT_AQUATIC2 = "sort_Aquatic2";

	public const string SORT_DRAGON2 = "sort_Dragon2";

	public const string SORT_GODBEAST2 = "sort_GodBeast2";

	public const string SORT_INSECT2 = "sort_Insect2";

	/// <summary>
	/// sort_OrbRecipe comes first, then five lower-case sort_title_ and sort_button keys.
	/// sort_button is both a key and the start of sort_button_sort and sort_button_selection.
	/// sort_OrbEquip follows them, with capitals again.
	/// </summary>
	public const string SORT_ORBRECIPE = "sort_OrbRecipe";

	public const string SORT_TITLE_SORT = "sort_title_sort";

	public const string SORT_TITLE_SELECTION = "sort_title_selection";

	public const string SORT_BUTTON = "sort_button";

	public const string SORT_BUTTON_SORT = "sort_button_sort";

	public const string SORT_BUTTON_SELECTION = "sort_button_selection";

	public const string SORT_ORBEQUIP = "sort_OrbEquip";

	/// <summary>
	/// sort_acquired and sort_unacquired are lower case, unlike the capitalised sort_ keys above.
	/// </summary>
	public const string SORT_ACQUIRED = "sort_acquired";

	public const string SORT_UNACQUIRED = "sort_unacquired";

	/// <summary>
	/// battle_msg_ keys start here. Plain battle_ keys such as battle_skip, battle_retire and
	/// battle_stop are mixed in. Several come as a plain key plus a msg_ key: battle_rebirth and
	/// battle_msg_rebirth, battle_continue and battle_msg_continue, battle_disconnect and
	/// battle_msg_disconnect.
	/// </summary>
	public const string BATTLE_MSG_RISKY = "battle_msg_risky";

	public const string BATTLE_MSG_COUNTER = "battle_msg_counter";

	public const string BATTLE_MSG_CHARGE_ATTACK = "battle_msg_charge_attack";

	public const string BATTLE_MSG_CONTINUOUS_ATTACK = "battle_msg_continuous_attack";

	public const string BATTLE_MSG_TORNADE_ATTACK = "battle_msg_tornade_attack";

	public const string BATTLE_MSG_DANCE_ATTACK = "battle_msg_dance_attack";

	public const string BATTLE_MSG_SURE = "battle_msg_sure";

	public const string BATTLE_MSG_FINISH = "battle_msg_finish";

	public const string BATTLE_MSG_DEATH = "battle_msg_death";

	public const string BATTLE_MSG_HELP_ME = "battle_msg_help_me";

	public const string BATTLE_MSG_GEARBURST = "battle_msg_gearburst";

	public const string BATTLE_MSG_COMBINE_GEARBURST = "battle_msg_combine_gearburst";

	/// <summary>
	/// Three battle_msg_result_ keys: mvp, give_damage and receive_damage. The battle_result_ keys
	/// in the later battle_ run have no msg_ and are different strings.
	/// </summary>
	public const string BATTLE_MSG_RESULT_MVP = "battle_msg_result_mvp";

	public const string BATTLE_MSG_RESULT_GIVE_DAMAGE = "battle_msg_result_give_damage";

	public const string BATTLE_MSG_RESULT_RECEIVE_DAMAGE = "battle_msg_result_receive_damage";

	public const string BATTLE_SKIP = "battle_skip";

	public const string BATTLE_RETIRE = "battle_retire";

	public const string BATTLE_STOP = "battle_stop";

	/// <summary>
	/// battle_title_retire, battle_msg_retire and battle_retire are three retire keys that differ
	/// by the title_ or msg_ segment.
	/// </summary>
	public const string BATTLE_TITLE_RETIRE = "battle_title_retire";

	public const string BATTLE_MSG_RETIRE = "battle_msg_retire";

	/// <summary>
	/// The rebirth keys are battle_rebirth, battle_confirm_rebirth and battle_msg_rebirth. The
	/// continue keys are battle_continue, battle_msg_continue and battle_msg_confirm_continue. So
	/// confirm_ comes without msg_ for rebirth but after msg_ for continue.
	/// </summary>
	public const string BATTLE_REBIRTH = "battle_rebirth";

	public const string BATTLE_CONFIRM_REBIRTH = "battle_confirm_rebirth";

	public const string BATTLE_MSG_REBIRTH = "battle_msg_rebirth";

	public const string BATTLE_CONTINUE = "battle_continue";

	public const string BATTLE_MSG_CONTINUE = "battle_msg_continue";

	public const string BATTLE_MSG_CONFIRM_CONTINUE = "battle_msg_confirm_continue";

	/// <summary>
	/// battle_acquire_item, battle_drop_item and battle_drop_item_annotation; the last extends the
	/// one before it.
	/// </summary>
	public const string BATTLE_ACQUIRE_ITEM = "battle_acquire_item";

	public const string BATTLE_DROP_ITEM = "battle_drop_item";

	public const string BATTLE_DROP_ITEM_ANNOTATION = "battle_drop_item_annotation";

	public const string BATTLE_MSG_CONFIRM = "battle_msg_confirm";

	/// <summary>
	/// battle_waiting_continue pairs with battle_msg_waiting_continue, and battle_disconnect with
	/// battle_msg_disconnect. Each pair differs only by msg_.
	/// </summary>
	public const string BATTLE_WAITING_CONTINUE = "battle_waiting_continue";

	public const string BATTLE_MSG_WAITING_CONTINUE = "battle_msg_waiting_continue";

	public const string BATTLE_DISCONNECT = "battle_disconnect";

	public const string BATTLE_MSG_DISCONNECT = "battle_msg_disconnect";

	public const string BATTLE_MSG_SWITCH_TO_AI = "battle_msg_switch_to_ai";

	/// <summary>
	/// Four battle_msg_status_ keys: up, down, reduce and rise.
	/// </summary>
	public const string BATTLE_MSG_STATUS_UP = "battle_msg_status_up";

	public const string BATTLE_MSG_STATUS_DOWN = "battle_msg_status_down";

	public const string BATTLE_MSG_STATUS_REDUCE = "battle_msg_status_reduce";

	public const string BATTLE_MSG_STATUS_RISE = "battle_msg_status_rise";

	/// <summary>
	/// Six battle_msg_hunter_ stat keys come first: power, defence, damage_taken, speed, critical
	/// and add_stun. The element keys follow.
	/// </summary>
	public const string BATTLE_MSG_HUNTER_POWER = "battle_msg_hunter_power";

	public const string BATTLE_MSG_HUNTER_DEFENCE = "battle_msg_hunter_defence";

	public const string BATTLE_MSG_HUNTER_DAMAGE_TAKEN = "battle_msg_hunter_damage_taken";

	public const string BATTLE_MSG_HUNTER_SPEED = "battle_msg_hunter_speed";

	public const string BATTLE_MSG_HUNTER_CRITICAL = "battle_msg_hunter_critical";

	public const string BATTLE_MSG_HUNTER_ADD_STUN = "battle_msg_hunter_add_stun";

	/// <summary>
	/// Fifteen battle_msg_hunter_ element keys, five each for attr_, _power and _tolerance, over
	/// fire, water, wood, light and dark in that order. The attr_ keys put the element after attr_,
	/// while the power and tolerance keys put it first, as in hunter_attr_fire and
	/// hunter_fire_power.
	/// </summary>
	public const string BATTLE_MSG_HUNTER_ATTR_FIRE = "battle_msg_hunter_attr_fire";

	public const string BATTLE_MSG_HUNTER_ATTR_WATER = "battle_msg_hunter_attr_water";

	public const string BATTLE_MSG_HUNTER_ATTR_WOOD = "battle_msg_hunter_attr_wood";

	public const string BATTLE_MSG_HUNTER_ATTR_LIGHT = "battle_msg_hunter_attr_light";

	public const string BATTLE_MSG_HUNTER_ATTR_DARK = "battle_msg_hunter_attr_dark";

	public const string BATTLE_MSG_HUNTER_FIRE_POWER = "battle_msg_hunter_fire_power";

	public const string BATTLE_MSG_HUNTER_WATER_POWER = "battle_msg_hunter_water_power";

	public const string BATTLE_MSG_HUNTER_WOOD_POWER = "battle_msg_hunter_wood_power";

	public const string BATTLE_MSG_HUNTER_LIGHT_POWER = "battle_msg_hunter_light_power";

	public const string BATTLE_MSG_HUNTER_DARK_POWER = "battle_msg_hunter_dark_power";

	public const string BATTLE_MSG_HUNTER_FIRE_TOLERANCE = "battle_msg_hunter_fire_tolerance";

	public const string BATTLE_MSG_HUNTER_WATER_TOLERANCE = "battle_msg_hunter_water_tolerance";

	public const string BATTLE_MSG_HUNTER_WOOD_TOLERANCE = "battle_msg_hunter_wood_tolerance";

	public const string BATTLE_MSG_HUNTER_LIGHT_TOLERANCE = "battle_msg_hunter_light_tolerance";

	public const string BATTLE_MSG_HUNTER_DARK_TOLERANCE = "battle_msg_hunter_dark_tolerance";

	/// <summary>
	/// Four battle_msg_monster_ stat keys, power, defence, speed and critical, match four of the
	/// hunter ones. The monster set has no damage_taken or add_stun key.
	/// </summary>
	public const string BATTLE_MSG_MONSTER_POWER = "battle_msg_monster_power";

	public const string BATTLE_MSG_MONSTER_DEFENCE = "battle_msg_monster_defence";

	public const string BATTLE_MSG_MONSTER_SPEED = "battle_msg_monster_speed";

	public const string BATTLE_MSG_MONSTER_CRITICAL = "battle_msg_monster_critical";

	/// <summary>
	/// Eleven battle_msg_monster_ tolerance keys: poison, blind, weak, angry, struggle, stun,
	/// sleep, flames, freeze, bind and shock. None of them uses an element word from the hunter
	/// tolerance keys above.
	/// </summary>
	public const string BATTLE_MSG_MONSTER_POISON_TOLERANCE = "battle_msg_monster_poison_tolerance";

	public const string BATTLE_MSG_MONSTER_BLIND_TOLERANCE = "battle_msg_monster_blind_tolerance";

	public const string BATTLE_MSG_MONSTER_WEAK_TOLERANCE = "battle_msg_monster_weak_tolerance";

	public const string BATTLE_MSG_MONSTER_ANGRY_TOLERANCE = "battle_msg_monster_angry_tolerance";

	public const string BATTLE_MSG_MONSTER_STRUGGLE_TOLERANCE = "battle_msg_monster_struggle_tolerance";

	public const string BATTLE_MSG_MONSTER_STUN_TOLERANCE = "battle_msg_monster_stun_tolerance";

	public const string BATTLE_MSG_MONSTER_SLEEP_TOLERANCE = "battle_msg_monster_sleep_tolerance";

	public const string BATTLE_MSG_MONSTER_FLAMES_TOLERANCE = "battle_msg_monster_flames_tolerance";

	public const string BATTLE_MSG_MONSTER_FREEZE_TOLERANCE = "battle_msg_monster_freeze_tolerance";

	public const string BATTLE_MSG_MONSTER_BIND_TOLERANCE = "battle_msg_monster_bind_tolerance";

	public const string BATTLE_MSG_MONSTER_SHOCK_TOLERANCE = "battle_msg_monster_shock_tolerance";

	public const string BATTLE_MSG_CRITICAL_HIT = "battle_msg_critical_hit";

	public const string BATTLE_MSG_WEAKPOINT_HIT = "battle_msg_weakpoint_hit";

	public const string BATTLE_MSG_HAS_NUM = "battle_msg_has_num";

	/// <summary>
	/// battle_monster_escape and battle_monster_escape_remain_time have no msg_.
	/// battle_msg_monster_escaped has it and ends in escaped. All three are distinct strings.
	/// </summary>
	public const string BATTLE_MONSTER_ESCAPE = "battle_monster_escape";

	public const string BATTLE_MONSTER_ESCAPE_REMAIN_TIME = "battle_monster_escape_remain_time";

	public const string BATTLE_MSG_MONSTER_ESCAPED = "battle_msg_monster_escaped";

	/// <summary>
	/// Four battle_msg_monster_aura_ keys: barrier, damage, heat and cold.
	/// </summary>
	public const string BATTLE_MSG_MONSTER_AURA_BARRIER = "battle_msg_monster_aura_barrier";

	public const string BATTLE_MSG_MONSTER_AURA_DAMAGE = "battle_msg_monster_aura_damage";

	public const string BATTLE_MSG_MONSTER_AURA_HEAT = "battle_msg_monster_aura_heat";

	public const string BATTLE_MSG_MONSTER_AURA_COLD = "battle_msg_monster_aura_cold";

	/// <summary>
	/// Three battle_msg_bow_affect_ keys: poison, blind and weak. The affect_ keys further down are
	/// poison, weak and darkness, so blind here and darkness there are different words.
	/// </summary>
	public const string BATTLE_MSG_BOW_AFFECT_POISON = "battle_msg_bow_affect_poison";

	public const string BATTLE_MSG_BOW_AFFECT_BLIND = "battle_msg_bow_affect_blind";

	public const string BATTLE_MSG_BOW_AFFECT_WEAK = "battle_msg_bow_affect_weak";

	/// <summary>
	/// battle_confirm_exit_game and battle_wait_for_sync come first. Then battle_remain_time,
	/// battle_time_bonus and battle_time_bonus_remain_time. remain_time appears alone and after
	/// time_bonus_, and battle_monster_escape_remain_time above is a third form.
	/// </summary>
	public const string BATTLE_CONFIRM_EXIT_GAME = "battle_confirm_exit_game";

	public const string BATTLE_WAIT_FOR_SYNC = "battle_wait_for_sync";

	public const string BATTLE_REMAIN_TIME = "battle_remain_time";

	public const string BATTLE_TIME_BONUS = "battle_time_bonus";

	public const string BATTLE_TIME_BONUS_REMAIN_TIME = "battle_time_bonus_remain_time";

	/// <summary>
	/// battle_player_hunter and battle_player_you come first, then battle_combo_attack and
	/// battle_combo_multi. equip_deck_select_you is the other key that ends in you.
	/// </summary>
	public const string BATTLE_PLAYER_HUNTER = "battle_player_hunter";

	public const string BATTLE_PLAYER_YOU = "battle_player_you";

	public const string BATTLE_COMBO_ATTACK = "battle_combo_attack";

	public const string BATTLE_COMBO_MULTI = "battle_combo_multi";

	/// <summary>
	/// Four http_ keys: internet_unavailable, timeout, json_broken and response_error.
	/// webview_timeout and location_error_timeout are separate timeout keys.
	/// </summary>
	public const string HTTP_INTERNET_UNAVAILABLE = "http_internet_unavailable";

	public const string HTTP_TIMEOUT = "http_timeout";

	public const string HTTP_JSON_BROKEN = "http_json_broken";

	public const string HTTP_RESPONSE_ERROR = "http_response_error";

	/// <summary>
	/// equip_ keys start here. The first ones pair a gear_, orb_ or soul_ segment with an action.
	/// The gear form is equip_gear_strengs but the orb form is equip_orb_strength, and the values
	/// keep each spelling.
	/// </summary>
	public const string EQUIP_GEAR_EQUIP = "equip_gear_equip";

	public const string EQUIP_GEAR_STRENGS = "equip_gear_strengs";

	public const string EQUIP_GEAR_AROUSAL = "equip_gear_arousal";

	public const string EQUIP_GEAR_EVOLUTION = "equip_gear_evolution";

	public const string EQUIP_GEAR_DELIVERY = "equip_gear_delivery";

	public const string EQUIP_ORB_GENERATION = "equip_orb_generation";

	public const string EQUIP_ORB_EQUIP = "equip_orb_equip";

	public const string EQUIP_ORB_DELIVERY = "equip_orb_delivery";

	public const string EQUIP_SOUL_DELIVERY = "equip_soul_delivery";

	public const string EQUIP_ORB_STRENGTH = "equip_orb_strength";

	/// <summary>
	/// Three equip_ box keys, for gear, soul and orb, come first. Then equip_monster_dictionary and
	/// three equip_deck_ keys: member_change, copy and paste.
	/// </summary>
	public const string EQUIP_GEAR_BOX = "equip_gear_box";

	public const string EQUIP_SOUL_BOX = "equip_soul_box";

	public const string EQUIP_ORB_BOX = "equip_orb_box";

	public const string EQUIP_MONSTER_DICTIONARY = "equip_monster_dictionary";

	public const string EQUIP_DECK_MEMBER_CHANGE = "equip_deck_member_change";

	public const string EQUIP_DECK_COPY = "equip_deck_copy";

	public const string EQUIP_DECK_PASTE = "equip_deck_paste";

	/// <summary>
	/// equip_top comes first, then the select and show keys. equip_gear_strengh_select,
	/// equip_show_strength and equip_gear_strengs each use their own form of the word in name and
	/// value. A caller should use the constant rather than retype the word.
	/// </summary>
	public const string EQUIP_TOP = "equip_top";

	public const string EQUIP_DECK_SELECT = "equip_deck_select";

	public const string EQUIP_GEAR_SELECT = "equip_gear_select";

	public const string EQUIP_GEAR_STRENGH_SELECT = "equip_gear_strengh_select";

	public const string EQUIP_SHOW_STRENGTH = "equip_show_strength";

	/// <summary>
	/// equip_material_select_title here and equip_material_select further down are separate
	/// strings, though the first begins with the second.
	/// </summary>
	public const string EQUIP_MATERIAL_SELECT_TITLE = "equip_material_select_title";

	public const string EQUIP_GEAR_AROUSAL_SELECT = "equip_gear_arousal_select";

	public const string EQUIP_SHOW_AROUSAL = "equip_show_arousal";

	public const string EQUIP_GEAR_EVOLUTION_SELECT = "equip_gear_evolution_select";

	public const string EQUIP_SHOW_EVOLUTION = "equip_show_evolution";

	public const string EQUIP_SHOW_GENERATION = "equip_show_generation";

	public const string EQUIP_ORB_EDIT = "equip_orb_edit";

	public const string EQUIP_ORB_SELECT = "equip_orb_select";

	public const string EQUIP_CELL_GEAR = "equip_cell_gear";

	public const string EQUIP_CELL_ORB = "equip_cell_orb";

	/// <summary>
	/// equip_str_equip_gear_select, equip_orb_str_select, equip_show_orb_str and equip_orb_str_menu
	/// use str as written. equip_orb_strength above is a separate key.
	/// </summary>
	public const string EQUIP_STR_EQUIP_GEAR_SELECT = "equip_str_equip_gear_select";

	public const string EQUIP_ORB_STR_SELECT = "equip_orb_str_select";

	public const string EQUIP_SHOW_ORB_STR = "equip_show_orb_str";

	public const string EQUIP_ORB_STR_MENU = "equip_orb_str_menu";

	/// <summary>
	/// equip_delivery, equip_individual and equip_all. equip_delivery is also the start of the six
	/// numbered equip_delivery_text keys and of equip_delivery_warning_text01.
	/// </summary>
	public const string EQUIP_DELIVERY = "equip_delivery";

	public const string EQUIP_INDIVIDUAL = "equip_individual";

	public const string EQUIP_ALL = "equip_all";

	/// <summary>
	/// Three equip_ result keys, for strengs, arousal and evolution. The equip_button_ keys in a
	/// later equip_ run use the same three words.
	/// </summary>
	public const string EQUIP_STRENGS_RESULT = "equip_strengs_result";

	public const string EQUIP_AROUSAL_RESULT = "equip_arousal_result";

	public const string EQUIP_EVOLUTION_RESULT = "equip_evolution_result";

	/// <summary>
	/// equip_deck_select_you, _sub1 and _sub2 extend equip_deck_select. sub1 and sub2 have no
	/// padding, while the equip_change_text01 and 02 keys that follow use two digits.
	/// </summary>
	public const string EQUIP_DECK_SELECT_YOU = "equip_deck_select_you";

	public const string EQUIP_DECK_SELECT_SUB1 = "equip_deck_select_sub1";

	public const string EQUIP_DECK_SELECT_SUB2 = "equip_deck_select_sub2";

	public const string EQUIP_CHANGE_TEXT01 = "equip_change_text01";

	public const string EQUIP_CHANGE_TEXT02 = "equip_change_text02";

	public const string EQUIP_PASTE_DIALOG = "equip_paste_dialog";

	/// <summary>
	/// equip_need_gold, equip_max_level, equip_gained_exp and equip_rest_level_up.
	/// equip_not_level_max, later on, puts level before max, the reverse of equip_max_level.
	/// </summary>
	public const string EQUIP_NEED_GOLD = "equip_need_gold";

	public const string EQUIP_MAX_LEVEL = "equip_max_level";

	public const string EQUIP_GAINED_EXP = "equip_gained_exp";

	/// <summary>
	/// equip_streng_start and equip_streng_change begin a start/change pattern. The arousal keys
	/// follow it too. The evolution keys further down are listed change first.
	/// </summary>
	public const string EQUIP_STRENG_START = "equip_streng_start";

	public const string EQUIP_STRENG_CHANGE = "equip_streng_change";

	public const string EQUIP_SET_RANDOM = "equip_set_random";

	public const string EQUIP_MATERIAL_GEAR = "equip_material_gear";

	public const string EQUIP_MATERIAL_SELECT = "equip_material_select";

	public const string EQUIP_MATERIAL_NONE = "equip_material_none";

	public const string EQUIP_REST_LEVEL_UP = "equip_rest_level_up";

	public const string EQUIP_LIMIT_NUM = "equip_limit_num";

	/// <summary>
	/// equip_mage_error_text01 and two equip_orb_error_text keys, 01 and 02, all zero-padded.
	/// </summary>
	public const string EQUIP_MAGE_ERROR_TEXT01 = "equip_mage_error_text01";

	public const string EQUIP_ORB_ERROR_TEXT01 = "equip_orb_error_text01";

	public const string EQUIP_ORB_ERROR_TEXT02 = "equip_orb_error_text02";

	public const string EQUIP_AROUSAL_START = "equip_arousal_start";

	public const string EQUIP_AROUSAL_CHANGE = "equip_arousal_change";

	public const string EQUIP_AROUSAL_QUEST = "equip_arousal_quest";

	public const string EQUIP_NEED_MATERIAL = "equip_need_material";

	/// <summary>
	/// equip_num_possession_X keeps the upper-case X in the value, as does equip_possession_X
	/// later. With ordinal comparison, equip_num_possession_x would not match.
	/// </summary>
	public const string EQUIP_NUM_POSSESSION_X = "equip_num_possession_X";

	/// <summary>
	/// equip_fraction and equip_text_fraction differ by the text_ segment before fraction.
	/// </summary>
	public const string EQUIP_FRACTION = "equip_fraction";

	public const string EQUIP_TEXT_FRACTION = "equip_text_fraction";

	public const string EQUIP_AROUSAL_COUNT = "equip_arousal_count";

	/// <summary>
	/// equip_gain_gold and equip_gain_medal come first. equip_gain_gold_all and equip_gain_gear
	/// come later, so equip_gain_gold is a prefix of equip_gain_gold_all.
	/// </summary>
	public const string EQUIP_GAIN_GOLD = "equip_gain_gold";

	public const string EQUIP_GAIN_MEDAL = "equip_gain_medal";

	public const string EQUIP_SELECT_NUMBER = "equip_select_number";

	/// <summary>
	/// Six equip_delivery_text keys, numbered 01 to 06 with two digits, and one
	/// equip_delivery_warning_text01. Appending the single digit 3 to equip_delivery_text gives
	/// equip_delivery_text3, which has no constant here.
	/// </summary>
	public const string EQUIP_DELIVERY_TEXT01 = "equip_delivery_text01";

	public const string EQUIP_DELIVERY_TEXT02 = "equip_delivery_text02";

	public const string EQUIP_DELIVERY_TEXT03 = "equip_delivery_text03";

	public const string EQUIP_DELIVERY_TEXT04 = "equip_delivery_text04";

	public const string EQUIP_DELIVERY_TEXT05 = "equip_delivery_text05";

	public const string EQUIP_DELIVERY_TEXT06 = "equip_delivery_text06";

	public const string EQUIP_DELIVERY_WARNING_TEXT01 = "equip_delivery_warning_text01";

	public const string EQUIP_GET_HUNTER_MEDAL = "equip_get_hunter_medal";

	public const string EQUIP_GOTO_EXCHANGE = "equip_goto_exchange";

	public const string EQUIP_GAIN_GOLD_ALL = "equip_gain_gold_all";

	public const string EQUIP_SOUL_NUM = "equip_soul_num";

	public const string EQUIP_GET_ITEM = "equip_get_item";

	/// <summary>
	/// equip_orb_change_text here, and equip_orb_change_text02 further down. There is no
	/// equip_orb_change_text01, so the unnumbered key and the 02 key are the only two forms.
	/// </summary>
	public const string EQUIP_ORB_CHANGE_TEXT = "equip_orb_change_text";

	public const string EQUIP_RANDOM_NONE_TEXT = "equip_random_none_text";

	/// <summary>
	/// equip_monster_ keys for attribute, land_or_air, land and air come first. Then seven element
	/// keys: fire, water, wood, light, dark, none and unknown. The first five match, in order, the
	/// element words of the battle hunter keys.
	/// </summary>
	public const string EQUIP_MONSTER_ATTRIBUTE = "equip_monster_attribute";

	public const string EQUIP_MONSTER_LAND_OR_AIR = "equip_monster_land_or_air";

	public const string EQUIP_MONSTER_LAND = "equip_monster_land";

	public const string EQUIP_MONSTER_AIR = "equip_monster_air";

	public const string EQUIP_FIRE = "equip_fire";

	public const string EQUIP_WATER = "equip_water";

	public const string EQUIP_WOOD = "equip_wood";

	public const string EQUIP_LIGHT = "equip_light";

	public const string EQUIP_DARK = "equip_dark";

	public const string EQUIP_NONE = "equip_none";

	public const string EQUIP_UNKNOWN = "equip_unknown";

	/// <summary>
	/// Five more equip_monster_ keys: kill_number, length, weight, already_get and not_get_yet.
	/// </summary>
	public const string EQUIP_MONSTER_KILL_NUMBER = "equip_monster_kill_number";

	public const string EQUIP_MONSTER_LENGTH = "equip_monster_length";

	public const string EQUIP_MONSTER_WEIGHT = "equip_monster_weight";

	public const string EQUIP_MONSTER_ALREADY_GET = "equip_monster_already_get";

	public const string EQUIP_MONSTER_NOT_GET_YET = "equip_monster_not_get_yet";

	/// <summary>
	/// equip_sign_up and equip_cancell, whose value keeps the double l. common_cancel is a separate
	/// key with one l.
	/// </summary>
	public const string EQUIP_SIGN_UP = "equip_sign_up";

	public const string EQUIP_CANCELL = "equip_cancell";

	/// <summary>
	/// Two pairs each set a base form beside a single form: equip_strong_edit_dialog with
	/// equip_strong_edit_single_dialog, and equip_release_dialog with equip_release_single_dialog.
	/// </summary>
	public const string EQUIP_STRONG_EDIT_DIALOG = "equip_strong_edit_dialog";

	public const string EQUIP_STRONG_EDIT_SINGLE_DIALOG = "equip_strong_edit_single_dialog";

	public const string EQUIP_RELEASE_DIALOG = "equip_release_dialog";

	public const string EQUIP_RELEASE_SINGLE_DIALOG = "equip_release_single_dialog";

	/// <summary>
	/// equip_recommend_btn is also a prefix of equip_recommend_btn_cancel, _remove and _ok, which
	/// sit in the eighteen equip_recommend_ keys further down.
	/// </summary>
	public const string EQUIP_RECOMMEND_BTN = "equip_recommend_btn";

	/// <summary>
	/// equip_comp_name, equip_comp_bonus and equip_not_comp_bonus. not_ comes before comp here, as
	/// it does in equip_not_fit_weapon.
	/// </summary>
	public const string EQUIP_COMP_NAME = "equip_comp_name";

	public const string EQUIP_COMP_BONUS = "equip_comp_bonus";

	public const string EQUIP_NOT_COMP_BONUS = "equip_not_comp_bonus";

	/// <summary>
	/// The fit, height, mismatch and match keys follow. equip_match_family is here, and
	/// equip_match_weapon is in a later equip_ run. Both runs need to be checked when all
	/// weapon/family keys are wanted.
	/// </summary>
	public const string EQUIP_FIT_WEAPON = "equip_fit_weapon";

	public const string EQUIP_FIT_CLASS = "equip_fit_class";

	public const string EQUIP_FIT_CLASS_FAMILY = "equip_fit_class_family";

	public const string EQUIP_NOT_FIT_WEAPON = "equip_not_fit_weapon";

	public const string EQUIP_HEIGHT_ARM = "equip_height_arm";

	public const string EQUIP_HEIGHT_WEAPON = "equip_height_weapon";

	public const string EQUIP_MISMATCH_WEAPON = "equip_mismatch_weapon";

	public const string EQUIP_MISMATCH_FAMILY = "equip_mismatch_family";

	public const string EQUIP_MATCH_FAMILY = "equip_match_family";

	/// <summary>
	/// equip_streng_text01 comes first, then the evolution keys: change, start,
	/// equip_not_level_max, four dialog texts numbered 01 to 04, and equip_evolution_material_text.
	/// </summary>
	public const string EQUIP_STRENG_TEXT01 = "equip_streng_text01";

	public const string EQUIP_EVOLUTION_CHANGE = "equip_evolution_change";

	public const string EQUIP_EVOLUTION_START = "equip_evolution_start";

	public const string EQUIP_NOT_LEVEL_MAX = "equip_not_level_max";

	public const string EQUIP_EVOLUTION_DIALOG_TEXT01 = "equip_evolution_dialog_text01";

	public const string EQUIP_EVOLUTION_DIALOG_TEXT02 = "equip_evolution_dialog_text02";

	public const string EQUIP_EVOLUTION_DIALOG_TEXT03 = "equip_evolution_dialog_text03";

	public const string EQUIP_EVOLUTION_DIALOG_TEXT04 = "equip_evolution_dialog_text04";

	public const string EQUIP_EVOLUTION_MATERIAL_TEXT = "equip_evolution_material_text";

	/// <summary>
	/// equip_orb_menu, equip_soul_menu, equip_orb_recipe, equip_orb_equip_star_rarity, two orb
	/// remove dialog texts, equip_evolution_none_awake, equip_orb_change_text02 and
	/// equip_orb_push_decide close this equip_ run.
	/// </summary>
	public const string EQUIP_ORB_MENU = "equip_orb_menu";

	public const string EQUIP_SOUL_MENU = "equip_soul_menu";

	public const string EQUIP_ORB_RECIPE = "equip_orb_recipe";

	public const string EQUIP_ORB_EQUIP_STAR_RARITY = "equip_orb_equip_star_rarity";

	public const string EQUIP_ORB_REMOVE_DIALOG_TEXT01 = "equip_orb_remove_dialog_text01";

	public const string EQUIP_ORB_REMOVE_DIALOG_TEXT02 = "equip_orb_remove_dialog_text02";

	public const string EQUIP_EVOLUTION_NONE_AWAKE = "equip_evolution_none_awake";

	public const string EQUIP_ORB_CHANGE_TEXT02 = "equip_orb_change_text02";

	public const string EQUIP_ORB_PUSH_DECIDE = "equip_orb_push_decide";

	/// <summary>
	/// Four icon_ keys: lack_sacrifice, lack_level, lack_awake and none_recipe. Four more icon_
	/// keys come later.
	/// </summary>
	public const string ICON_LACK_SACRIFICE = "icon_lack_sacrifice";

	public const string ICON_LACK_LEVEL = "icon_lack_level";

	public const string ICON_LACK_AWAKE = "icon_lack_awake";

	public const string ICON_NONE_RECIPE = "icon_none_recipe";

	/// <summary>
	/// Twenty-five compe_ keys. compe_ko_s and compe_title_ko_s keep ko_s as written.
	/// compe_all_rqanking is the value exactly as it stands and sits just after
	/// compe_friend_ranking.
	/// </summary>
	public const string COMPE_KO_S = "compe_ko_s";

	public const string COMPE_RANKING = "compe_ranking";

	public const string COMPE_EVENT = "compe_event";

	public const string COMPE_RULE = "compe_rule";

	public const string COMPE_TITLE_KO_S = "compe_title_ko_s";

	public const string COMPE_POINT = "compe_point";

	public const string COMPE_RANK = "compe_rank";

	public const string COMPE_EXP = "compe_exp";

	public const string COMPE_TOURNAMENT_DETAIL = "compe_tournament_detail";

	public const string COMPE_POINT_DETAIL = "compe_point_detail";

	public const string COMPE_DAILY_RANK = "compe_daily_rank";

	public const string COMPE_TOTAL_RANK = "compe_total_rank";

	public const string COMPE_TOTAL_POINT = "compe_total_point";

	public const string COMPE_NEXT_HUNTER_RANK = "compe_next_hunter_rank";

	public const string COMPE_AFTER = "compe_after";

	public const string COMPE_HUNTER_RANK = "compe_hunter_rank";

	public const string COMPE_TOTAL_HUNTER_EXP = "compe_total_hunter_exp";

	public const string COMPE_RANK_UP_TEXT = "compe_rank_up_text";

	public const string COMPE_RULE_TITLE = "compe_rule_title";

	public const string COMPE_PERMIT = "compe_permit";

	public const string COMPE_FRIEND_RANKING = "compe_friend_ranking";

	public const string COMPE_ALL_RQANKING = "compe_all_rqanking";

	public const string COMPE_COMPE_RESULTS = "compe_compe_results";

	public const string COMPE_TOURNAMENT_RESULTS = "compe_tournament_results";

	public const string COMPE_NONE_PARTICIPATION = "compe_none_participation";

	/// <summary>
	/// Eleven tutorial_ keys in this run, from tutorial_hunter_name_input to
	/// tutorial_skip_equip_message. Later runs add face and gender keys, tutorial_hunter_name and
	/// the gear select keys. tutorial_hunter_name is a prefix of tutorial_hunter_name_input.
	/// </summary>
	public const string TUTORIAL_HUNTER_NAME_INPUT = "tutorial_hunter_name_input";

	public const string TUTORIAL_NAME_DIALOG = "tutorial_name_dialog";

	public const string TUTORIAL_DECKSET_DIALOG = "tutorial_deckset_dialog";

	public const string TUTORIAL_OPTION = "tutorial_option";

	public const string TUTORIAL_FACE_TYPE = "tutorial_face_type";

	public const string TUTORIAL_FACE_DIALOG = "tutorial_face_dialog";

	/// <summary>
	/// Five tutorial_skip_ keys. tutorial_skip_first_battle_message and its 2 form differ only by
	/// that digit. tutorial_skip_first_equip_message differs from tutorial_skip_equip_message only
	/// by first_.
	/// </summary>
	public const string TUTORIAL_SKIP_FIRST_BATTLE_MESSAGE = "tutorial_skip_first_battle_message";

	public const string TUTORIAL_SKIP_FIRST_BATTLE_MESSAGE2 = "tutorial_skip_first_battle_message2";

	public const string TUTORIAL_SKIP_FIRST_WEAPON_MISSION_MESSAGE = "tutorial_skip_first_weapon_mission_message";

	public const string TUTORIAL_SKIP_FIRST_EQUIP_MESSAGE = "tutorial_skip_first_equip_message";

	public const string TUTORIAL_SKIP_EQUIP_MESSAGE = "tutorial_skip_equip_message";

	/// <summary>
	/// shop_ keys start here. Four values use shop_sutamina_, while shop_buy_stamina and
	/// item_stamina use stamina. The two forms are different strings.
	/// </summary>
	public const string SHOP_LAW = "shop_law";

	public const string SHOP_FREE_GET = "shop_free_get";

	public const string SHOP_SUTAMINA_TEXT = "shop_sutamina_text";

	public const string SHOP_SUTAMINA_TEXT01 = "shop_sutamina_text01";

	public const string SHOP_SUTAMINA_TEXT02 = "shop_sutamina_text02";

	public const string SHOP_RAINBOW_NONE = "shop_rainbow_none";

	public const string SHOP_SUTAMINA_ANSWER = "shop_sutamina_answer";

	/// <summary>
	/// shop_license_text00 to text02 and shop_box_text00 to text01 start at 00, unlike the
	/// equip_delivery_text keys that start at 01. Each set ends in an _answer key.
	/// </summary>
	public const string SHOP_LICENSE_TEXT00 = "shop_license_text00";

	public const string SHOP_LICENSE_TEXT01 = "shop_license_text01";

	public const string SHOP_LICENSE_TEXT02 = "shop_license_text02";

	public const string SHOP_LICENSE_ANSWER = "shop_license_answer";

	public const string SHOP_BOX_TEXT00 = "shop_box_text00";

	public const string SHOP_BOX_TEXT01 = "shop_box_text01";

	public const string SHOP_BOX_ANSWER = "shop_box_answer";

	public const string SHOP_ADD_ITEM = "shop_add_item";

	public const string SHOP_ORB_REMOVE_TEXT = "shop_orb_remove_text";

	public const string SHOP_EN = "shop_en";

	/// <summary>
	/// shop_rainbow_success_title, success, failure and deferred. shop_rainbow_none above is the
	/// fifth shop_rainbow_ key.
	/// </summary>
	public const string SHOP_RAINBOW_SUCCESS_TITLE = "shop_rainbow_success_title";

	public const string SHOP_RAINBOW_SUCCESS = "shop_rainbow_success";

	public const string SHOP_RAINBOW_FAILURE = "shop_rainbow_failure";

	public const string SHOP_RAINBOW_DEFERRED = "shop_rainbow_deferred";

	public const string SHOP_NONE_LIST_TEXT = "shop_none_list_text";

	public const string SHOP_EVENT_TEX = "shop_event_tex";

	/// <summary>
	/// shop_limit_day, shop_limit_hour, shop_limit_minutes and shop_limit_end. minutes is plural
	/// where day and hour are not. shop_limit_end_text below extends shop_limit_end.
	/// </summary>
	public const string SHOP_LIMIT_DAY = "shop_limit_day";

	public const string SHOP_LIMIT_HOUR = "shop_limit_hour";

	public const string SHOP_LIMIT_MINUTES = "shop_limit_minutes";

	public const string SHOP_LIMIT_END = "shop_limit_end";

	public const string SHOP_OMAKE_COUNT = "shop_omake_count";

	public const string SHOP_W_BONUS = "shop_w_bonus";

	/// <summary>
	/// Four shop_age_ keys: success, error, end and miss. Then shop_limit_end_text and
	/// shop_birth_dialog_title; more shop_birth_ keys come in a later shop_ run.
	/// </summary>
	public const string SHOP_AGE_SUCCESS = "shop_age_success";

	public const string SHOP_AGE_ERROR = "shop_age_error";

	public const string SHOP_AGE_END = "shop_age_end";

	public const string SHOP_AGE_MISS = "shop_age_miss";

	public const string SHOP_LIMIT_END_TEXT = "shop_limit_end_text";

	public const string SHOP_BIRTH_DIALOG_TITLE = "shop_birth_dialog_title";

	/// <summary>
	/// First run of common_ keys, thirty of them from common_ok to common_tutorial. A second run
	/// from common_gearburst to common_early_limit, and a few lone common_ keys, follow later.
	/// </summary>
	public const string COMMON_OK = "common_ok";

	public const string COMMON_RESET = "common_reset";

	public const string COMMON_LIMIT_OVER = "common_limit_over";

	public const string COMMON_ABILITY = "common_ability";

	public const string COMMON_HEAD_ABILITY = "common_head_ability";

	public const string COMMON_YES = "common_yes";

	public const string COMMON_NO = "common_no";

	public const string COMMON_CONFIRM = "common_confirm";

	public const string COMMON_ERROR = "common_error";

	public const string COMMON_INFORMATION = "common_information";

	public const string COMMON_HP = "common_hp";

	public const string COMMON_CANCEL = "common_cancel";

	public const string COMMON_CLOSE = "common_close";

	/// <summary>
	/// Three common_friend_ keys: break, favorite and favorite_break. friend_break_favorite puts
	/// break first and is a different string.
	/// </summary>
	public const string COMMON_FRIEND_BREAK = "common_friend_break";

	public const string COMMON_FRIEND_FAVORITE = "common_friend_favorite";

	public const string COMMON_FRIEND_FAVORITE_BREAK = "common_friend_favorite_break";

	public const string COMMON_LATER = "common_later";

	public const string COMMON_DENY = "common_deny";

	public const string COMMON_ACCEPT = "common_accept";

	public const string COMMON_GEAR_STRENGS = "common_gear_strengs";

	public const string COMMON_GEAR_DELIVERY = "common_gear_delivery";

	public const string COMMON_SHOP = "common_shop";

	public const string COMMON_POSSESSION = "common_possession";

	public const string COMMON_END = "common_end";

	public const string COMMON_USE = "common_use";

	public const string COMMON_DIFFICULTY = "common_difficulty";

	public const string COMMON_CAUTION = "common_caution";

	public const string COMMON_MEDAL_EXCHANGE = "common_medal_exchange";

	public const string COMMON_START = "common_start";

	public const string COMMON_TUTORIAL = "common_tutorial";

	/// <summary>
	/// Five weapon_ keys, in the order sword, lance, hammer, dagger, bow. The option_ weapon
	/// tutorial keys list the weapons in the same order.
	/// </summary>
	public const string WEAPON_SWORD = "weapon_sword";

	public const string WEAPON_LANCE = "weapon_lance";

	public const string WEAPON_HAMMER = "weapon_hammer";

	public const string WEAPON_DAGGER = "weapon_dagger";

	public const string WEAPON_BOW = "weapon_bow";

	/// <summary>
	/// Five gear_ keys: all, head, body, arm and weapon. gear_arm_2 comes later and is a separate
	/// string. gear_weapon differs from the weapon_ keys by its prefix.
	/// </summary>
	public const string GEAR_ALL = "gear_all";

	public const string GEAR_HEAD = "gear_head";

	public const string GEAR_BODY = "gear_body";

	public const string GEAR_ARM = "gear_arm";

	public const string GEAR_WEAPON = "gear_weapon";

	public const string AFFECT_POISON = "affect_poison";

	public const string AFFECT_WEAK = "affect_weak";

	public const string AFFECT_DARKNESS = "affect_darkness";

	/// <summary>
	/// Seven location_error_ keys, then location_confirm; location_searching appears much later.
	/// retry, cancel and help sit among the error keys under the same location_error_ stem.
	/// </summary>
	public const string LOCATION_ERROR_TIMEOUT = "location_error_timeout";

	public const string LOCATION_ERROR_RETRY = "location_error_retry";

	public const string LOCATION_ERROR_CANCEL = "location_error_cancel";

	public const string LOCATION_ERROR_HELP = "location_error_help";

	public const string LOCATION_ERROR_UNKNOWN = "location_error_unknown";

	public const string LOCATION_ERROR_USER_DENY = "location_error_user_deny";

	public const string LOCATION_ERROR_FAIL = "location_error_fail";

	public const string LOCATION_CONFIRM = "location_confirm";

	/// <summary>
	/// Thirty keys share the prefix used from here to the record buttons. They cover errors,
	/// attention and policy texts, posting and upload, lose dialogs, seven tag keys, record on/off
	/// buttons and a dialog set. The error keys keep their words as written, such as drying_storage
	/// and unsupport.
	/// </summary>
	public const string LOBI_ERROR_MIC_ENABLE = "lobi_error_mic_enable";

	public const string LOBI_ERROR_DRYING_STORAGE = "lobi_error_drying_storage";

	public const string LOBI_ERROR_CREATE = "lobi_error_create";

	public const string LOBI_ERROR_UPLOAD = "lobi_error_upload";

	public const string LOBI_ERROR_UNSUPPORT_TITLE = "lobi_error_unsupport_title";

	public const string LOBI_ERROR_UNSUPPORT = "lobi_error_unsupport";

	public const string LOBI_ATTENTION_TITLE = "lobi_attention_title";

	public const string LOBI_ATTENTION = "lobi_attention";

	public const string LOBI_POLICY = "lobi_policy";

	public const string LOBI_POST_CONFIRM = "lobi_post_confirm";

	public const string LOBI_UPLOADING = "lobi_uploading";

	public const string LOBI_UPLOAD_FINISH = "lobi_upload_finish";

	public const string LOBI_SUSPEND_MESSAGE = "lobi_suspend_message";

	public const string LOBI_LOSE_TITLE = "lobi_lose_title";

	public const string LOBI_LOSE_TEXT = "lobi_lose_text";

	public const string LOBI_LOSE_BUTTON = "lobi_lose_button";

	public const string LOBI_LOSE_BUTTON_CANCEL = "lobi_lose_button_cancel";

	/// <summary>
	/// Seven tag keys: quest, gacha, mongear, clear, no_continue, multi and solo. multi and solo
	/// also end quest_limit_multi and quest_limit_solo, which are different strings.
	/// </summary>
	public const string LOBI_TAG_QUEST = "lobi_tag_quest";

	public const string LOBI_TAG_GACHA = "lobi_tag_gacha";

	public const string LOBI_TAG_MONGEAR = "lobi_tag_mongear";

	public const string LOBI_TAG_CLEAR = "lobi_tag_clear";

	public const string LOBI_TAG_NO_CONTINUE = "lobi_tag_no_continue";

	public const string LOBI_TAG_MULTI = "lobi_tag_multi";

	public const string LOBI_TAG_SOLO = "lobi_tag_solo";

	public const string LOBI_RECORD_BUTTON_ON = "lobi_record_button_on";

	public const string LOBI_RECORD_BUTTON_OFF = "lobi_record_button_off";

	public const string LOBI_DIALOG_TITLE = "lobi_dialog_title";

	public const string LOBI_DIALOG_DETAIL = "lobi_dialog_detail";

	public const string LOBI_DIALOG_TEXT = "lobi_dialog_text";

	public const string LOBI_DIALOG_BUTTON = "lobi_dialog_button";

	/// <summary>
	/// Nine result_ keys. result_clear_time splits clear and time, while common_cleartime writes
	/// them as one word.
	/// </summary>
	public const string RESULT_STAMINA_UP = "result_stamina_up";

	public const string RESULT_FRIEND_UP = "result_friend_up";

	public const string RESULT_COST_UP = "result_cost_up";

	public const string RESULT_STAMINA_CURE = "result_stamina_cure";

	public const string RESULT_BOSS_CLEAR = "result_boss_clear";

	public const string RESULT_CONTINUE = "result_continue";

	public const string RESULT_NOTHING = "result_nothing";

	public const string RESULT_TIMEOVER = "result_timeover";

	public const string RESULT_CLEAR_TIME = "result_clear_time";

	/// <summary>
	/// Twelve login_ keys. login_date and the four login_date_ keys (first, second, third, other)
	/// share a stem, so login_date is a prefix of all four.
	/// </summary>
	public const string LOGIN_TITLE = "login_title";

	public const string LOGIN_TOTAL = "login_total";

	public const string LOGIN_DATE = "login_date";

	public const string LOGIN_DATE_FIRST = "login_date_first";

	public const string LOGIN_DATE_SECOND = "login_date_second";

	public const string LOGIN_DATE_THIRD = "login_date_third";

	public const string LOGIN_DATE_OTHER = "login_date_other";

	public const string LOGIN_SECRET = "login_secret";

	public const string LOGIN_BONUS_MESSAGE = "login_bonus_message";

	public const string LOGIN_HUNTER_RENTAL = "login_hunter_rental";

	public const string LOGIN_ITEM_NUM = "login_item_num";

	public const string LOGIN_REMAIN = "login_remain";

	/// <summary>
	/// Twenty-two mission_ keys in this run. mission_type_ and the _time_over keys each cover
	/// normal, daily, event and weekly in that order, while mission_normal, mission_daily and
	/// mission_event have no weekly form.
	/// </summary>
	public const string MISSION_TIME_LIMIT = "mission_time_limit";

	public const string MISSION_PROGRESS = "mission_progress";

	public const string MISSION_TYPE_NORMAL = "mission_type_normal";

	public const string MISSION_TYPE_DAILY = "mission_type_daily";

	public const string MISSION_TYPE_EVENT = "mission_type_event";

	public const string MISSION_TYPE_WEEKLY = "mission_type_weekly";

	public const string MISSION_NORMAL_TIME_OVER = "mission_normal_time_over";

	public const string MISSION_DAILY_TIME_OVER = "mission_daily_time_over";

	public const string MISSION_EVENT_TIME_OVER = "mission_event_time_over";

	public const string MISSION_WEEKLY_TIME_OVER = "mission_weekly_time_over";

	public const string MISSION_RECEIVE = "mission_receive";

	public const string MISSION_REST = "mission_rest";

	public const string MISSION_COMPLETE = "mission_complete";

	public const string MISSION_BATTLE_TUTORIAL = "mission_battle_tutorial";

	/// <summary>
	/// mission_clear_open, mission_clear_open2 and mission_clear_open3. The first has no 1 ending,
	/// so the numbered forms start at 2.
	/// </summary>
	public const string MISSION_CLEAR_OPEN = "mission_clear_open";

	public const string MISSION_CLEAR_OPEN2 = "mission_clear_open2";

	public const string MISSION_CLEAR_OPEN3 = "mission_clear_open3";

	public const string MISSION_EVENT_CLEAR = "mission_event_clear";

	public const string MISSION_NORMAL = "mission_normal";

	public const string MISSION_DAILY = "mission_daily";

	public const string MISSION_EVENT = "mission_event";

	public const string MISSION_LIMIT = "mission_limit";

	/// <summary>
	/// reward_get_dialog, reward_newface_dialog and reward_newface_title come first. Then three
	/// reference_switch_ keys for gear, monster and evolution, and the lone quest_get_dialog.
	/// </summary>
	public const string REWARD_GET_DIALOG = "reward_get_dialog";

	public const string REWARD_NEWFACE_DIALOG = "reward_newface_dialog";

	public const string REWARD_NEWFACE_TITLE = "reward_newface_title";

	public const string REFERENCE_SWITCH_GEAR = "reference_switch_gear";

	public const string REFERENCE_SWITCH_MONSTER = "reference_switch_monster";

	public const string REFERENCE_SWITCH_EVOLUTION = "reference_switch_evolution";

	public const string QUEST_GET_DIALOG = "quest_get_dialog";

	/// <summary>
	/// Fourteen webview_ keys. webview_policy is also the start of webview_policy_accept, _deny and
	/// _confirm. webview_maintenance is the start of _title and _info. title_maintenance_title near
	/// the top is a separate key.
	/// </summary>
	public const string WEBVIEW_INFO = "webview_info";

	public const string WEBVIEW_HELP = "webview_help";

	public const string WEBVIEW_INVITE = "webview_invite";

	public const string WEBVIEW_POLICY = "webview_policy";

	public const string WEBVIEW_SUPPORT = "webview_support";

	public const string WEBVIEW_LAW = "webview_law";

	public const string WEBVIEW_TIMEOUT = "webview_timeout";

	public const string WEBVIEW_ERROR = "webview_error";

	public const string WEBVIEW_POLICY_ACCEPT = "webview_policy_accept";

	public const string WEBVIEW_POLICY_DENY = "webview_policy_deny";

	public const string WEBVIEW_POLICY_CONFIRM = "webview_policy_confirm";

	public const string WEBVIEW_MAINTENANCE = "webview_maintenance";

	public const string WEBVIEW_MAINTENANCE_TITLE = "webview_maintenance_title";

	public const string WEBVIEW_MAINTENANCE_INFO = "webview_maintenance_info";

	/// <summary>
	/// Fifteen room_type_ keys. Some pair a plain and a super_ form: limited with super_limited,
	/// and invasion with super_invasion.
	/// </summary>
	public const string ROOM_TYPE_NORMAL = "room_type_normal";

	public const string ROOM_TYPE_GACHA = "room_type_gacha";

	public const string ROOM_TYPE_WEEK = "room_type_week";

	public const string ROOM_TYPE_LIMITED = "room_type_limited";

	public const string ROOM_TYPE_GOLD = "room_type_gold";

	public const string ROOM_TYPE_EXP = "room_type_exp";

	public const string ROOM_TYPE_INVASION = "room_type_invasion";

	public const string ROOM_TYPE_TUTORIAL = "room_type_tutorial";

	public const string ROOM_TYPE_COMPE = "room_type_compe";

	public const string ROOM_TYPE_AREA = "room_type_area";

	public const string ROOM_TYPE_SUPER_LIMITED = "room_type_super_limited";

	public const string ROOM_TYPE_SUPER_INVASION = "room_type_super_invasion";

	public const string ROOM_TYPE_ADVENT = "room_type_advent";

	public const string ROOM_TYPE_RANKING = "room_type_ranking";

	public const string ROOM_TYPE_SPECIAL = "room_type_special";

	/// <summary>
	/// Eleven url_multi_ keys: a button, a dialog title, three message keys, two open keys, room
	/// expired and empty, tutorial not cleared and change other window. title_url_multi_invite
	/// carries the same stem after title_.
	/// </summary>
	public const string URL_MULTI_BUTTON_INVITE = "url_multi_button_invite";

	public const string URL_MULTI_DIALOG_TITLE = "url_multi_dialog_title";

	public const string URL_MULTI_MESSAGE_TITLE = "url_multi_message_title";

	public const string URL_MULTI_MESSAGE_COPY = "url_multi_message_copy";

	public const string URL_MULTI_MESSAGE_COPIED = "url_multi_message_copied";

	public const string URL_MULTI_LINE_OPEN_MESSAGE = "url_multi_line_open_message";

	public const string URL_MULTI_LINE_OPEN = "url_multi_line_open";

	public const string URL_MULTI_ROOM_EXPIRED = "url_multi_room_expired";

	public const string URL_MULTI_ROOM_EMPTY = "url_multi_room_empty";

	public const string URL_MULTI_TUTORIAL_NOT_CLEARED = "url_multi_tutorial_not_cleared";

	public const string URL_MULTI_CHANGE_OTHER_WINDOW = "url_multi_change_other_window";

	/// <summary>
	/// Second shop_ run: shop_item_title, shop_buy_stamina and shop_buy_gearbox. gearbox is one
	/// word here, unlike equip_gear_box.
	/// </summary>
	public const string SHOP_ITEM_TITLE = "shop_item_title";

	public const string SHOP_BUY_STAMINA = "shop_buy_stamina";

	public const string SHOP_BUY_GEARBOX = "shop_buy_gearbox";

	/// <summary>
	/// Second gacha_ run. gacha_button_probability pairs with gacha_button_normal from the first
	/// run. Three gacha_prce_ keys follow, kept as written.
	/// </summary>
	public const string GACHA_BUTTON_PROBABILITY = "gacha_button_probability";

	public const string GACHA_PRCE_SINGLE = "gacha_prce_single";

	public const string GACHA_PRCE_SINGLE_COUNT = "gacha_prce_single_count";

	public const string GACHA_PRCE_MULTI_COUNT = "gacha_prce_multi_count";

	/// <summary>
	/// gacha_normal_title_1 to _3, gacha_normal_possess and gacha_normal_potato_message extend
	/// gacha_normal_ beyond gacha_normal_text from the first run. gacha_normal_next_text comes
	/// after the rarity keys.
	/// </summary>
	public const string GACHA_NORMAL_TITLE_1 = "gacha_normal_title_1";

	public const string GACHA_NORMAL_TITLE_2 = "gacha_normal_title_2";

	public const string GACHA_NORMAL_TITLE_3 = "gacha_normal_title_3";

	public const string GACHA_NORMAL_POSSESS = "gacha_normal_possess";

	public const string GACHA_NORMAL_POTATO_MESSAGE = "gacha_normal_potato_message";

	/// <summary>
	/// gacha_rarity_5, _4 and _3 are listed from high to low and stop at 3. Appending 1 or 2 to
	/// gacha_rarity_ gives no constant here. gacha_rarity is the bare key, and common_rarity is a
	/// separate one.
	/// </summary>
	public const string GACHA_RARITY_5 = "gacha_rarity_5";

	public const string GACHA_RARITY_4 = "gacha_rarity_4";

	public const string GACHA_RARITY_3 = "gacha_rarity_3";

	public const string GACHA_PROBABILITY_TITLE = "gacha_probability_title";

	public const string GACHA_RARITY = "gacha_rarity";

	public const string GACHA_NORMAL_NEXT_TEXT = "gacha_normal_next_text";

	/// <summary>
	/// Four medal_banner_ keys (text, item, button_active, button_lock), then three medal_tab_ keys
	/// (gear, sozai, others).
	/// </summary>
	public const string MEDAL_BANNER_TEXT = "medal_banner_text";

	public const string MEDAL_BANNER_ITEM = "medal_banner_item";

	public const string MEDAL_BANNER_BUTTON_ACTIVE = "medal_banner_button_active";

	public const string MEDAL_BANNER_BUTTON_LOCK = "medal_banner_button_lock";

	public const string MEDAL_TAB_GEAR = "medal_tab_gear";

	public const string MEDAL_TAB_SOZAI = "medal_tab_sozai";

	public const string MEDAL_TAB_OTHERS = "medal_tab_others";

	/// <summary>
	/// Four lock_ keys: open_qualify, open_mission, open_clear and coming_soon.
	/// </summary>
	public const string LOCK_OPEN_QUALIFY = "lock_open_qualify";

	public const string LOCK_OPEN_MISSION = "lock_open_mission";

	public const string LOCK_OPEN_CLEAR = "lock_open_clear";

	public const string LOCK_COMING_SOON = "lock_coming_soon";

	/// <summary>
	/// login_next_total_title and two login_next_total_day_ keys, numbered 1 and 2 without padding.
	/// </summary>
	public const string LOGIN_NEXT_TOTAL_TITLE = "login_next_total_title";

	public const string LOGIN_NEXT_TOTAL_DAY_1 = "login_next_total_day_1";

	public const string LOGIN_NEXT_TOTAL_DAY_2 = "login_next_total_day_2";

	/// <summary>
	/// Seven shop_ keys for birth year and month: shop_birth_title, shop_birth_year,
	/// shop_birth_month, shop_year, shop_month and the two _default keys. shop_birth_title and
	/// shop_birth_dialog_title from the first shop_ run are different strings.
	/// </summary>
	public const string SHOP_BIRTH_TITLE = "shop_birth_title";

	public const string SHOP_BIRTH_YEAR = "shop_birth_year";

	public const string SHOP_BIRTH_MONTH = "shop_birth_month";

	public const string SHOP_YEAR = "shop_year";

	public const string SHOP_MONTH = "shop_month";

	public const string SHOP_YEAR_DEFAULT = "shop_year_default";

	public const string SHOP_MONTH_DEFAULT = "shop_month_default";

	/// <summary>
	/// Second common_ run, seventeen keys from common_gearburst to common_early_limit.
	/// common_gearburst is a prefix of common_gearburst_ability. common_offer is a prefix of
	/// common_offer_deny and common_offer_now.
	/// </summary>
	public const string COMMON_GEARBURST = "common_gearburst";

	public const string COMMON_GEARCOMP_EFFECT = "common_gearcomp_effect";

	public const string COMMON_GEARBURST_ABILITY = "common_gearburst_ability";

	public const string COMMON_SKIP = "common_skip";

	public const string COMMON_CLEARTIME = "common_cleartime";

	public const string COMMON_DECIDE = "common_decide";

	public const string COMMON_OFFER = "common_offer";

	public const string COMMON_OFFER_DENY = "common_offer_deny";

	public const string COMMON_OFFER_NOW = "common_offer_now";

	public const string COMMON_REFUSE_ALL = "common_refuse_all";

	public const string COMMON_SETTING = "common_setting";

	public const string COMMON_ON = "common_on";

	public const string COMMON_OFF = "common_off";

	public const string COMMON_CHANGE = "common_change";

	public const string COMMON_SLASH = "common_slash";

	public const string COMMON_NEW = "common_new";

	public const string COMMON_EARLY_LIMIT = "common_early_limit";

	/// <summary>
	/// Third gacha_ run: four gacha_lineup_ keys, gacha_lineup_title, gacha_exchange_set and
	/// gacha_next_scene. gacha_exchange_set and gacha_set from the first run differ by exchange_.
	/// </summary>
	public const string GACHA_LINEUP_TOTAL_POWER_MAX = "gacha_lineup_total_power_max";

	public const string GACHA_LINEUP_POWER = "gacha_lineup_power";

	public const string GACHA_LINEUP_HP = "gacha_lineup_hp";

	public const string GACHA_LINEUP_TOTAL_POWER = "gacha_lineup_total_power";

	public const string GACHA_LINEUP_TITLE = "gacha_lineup_title";

	public const string GACHA_EXCHANGE_SET = "gacha_exchange_set";

	public const string GACHA_NEXT_SCENE = "gacha_next_scene";

	/// <summary>
	/// profile_change_good and profile_head_ability_effect. common_head_ability from the first
	/// common_ run shares head_ability but has no effect ending.
	/// </summary>
	public const string PROFILE_CHANGE_GOOD = "profile_change_good";

	public const string PROFILE_HEAD_ABILITY_EFFECT = "profile_head_ability_effect";

	/// <summary>
	/// gear_arm_2 sits apart from the gear_ run above and differs from gear_arm only by the _2
	/// ending.
	/// </summary>
	public const string GEAR_ARM_2 = "gear_arm_2";

	/// <summary>
	/// Second equip_ run. equip_match_weapon joins equip_match_family, equip_mismatch_weapon and
	/// equip_mismatch_family from the first run. Four equip_button_ keys follow, for strengs,
	/// arousal, evolution and orb_decide.
	/// </summary>
	public const string EQUIP_MATCH_WEAPON = "equip_match_weapon";

	public const string EQUIP_BUTTON_STRENGS = "equip_button_strengs";

	public const string EQUIP_BUTTON_AROUSAL = "equip_button_arousal";

	public const string EQUIP_BUTTON_EVOLUTION = "equip_button_evolution";

	public const string EQUIP_BUTTON_ORB_DECIDE = "equip_button_orb_decide";

	/// <summary>
	/// equip_exp and equip_exp_gain_bonus. equip_gained_exp in the first equip_ run uses gained and
	/// puts exp last.
	/// </summary>
	public const string EQUIP_EXP = "equip_exp";

	public const string EQUIP_EXP_GAIN_BONUS = "equip_exp_gain_bonus";

	/// <summary>
	/// equip_orb_remove and item_orb_remove share orb_remove under different prefixes.
	/// shop_orb_remove_text is a third form.
	/// </summary>
	public const string EQUIP_ORB_REMOVE = "equip_orb_remove";

	/// <summary>
	/// Four icon_ keys: possess, favorite, diable_create and diable_set, with diable kept as
	/// written in both. common_possession and gacha_medal_possess use other forms of possess.
	/// </summary>
	public const string ICON_POSSESS = "icon_possess";

	public const string ICON_FAVORITE = "icon_favorite";

	public const string ICON_DIABLE_CREATE = "icon_diable_create";

	public const string ICON_DIABLE_SET = "icon_diable_set";

	/// <summary>
	/// equip_possession_X keeps the upper-case X like equip_num_possession_X. equip_gain_gear
	/// follows.
	/// </summary>
	public const string EQUIP_POSSESSION_X = "equip_possession_X";

	public const string EQUIP_GAIN_GEAR = "equip_gain_gear";

	/// <summary>
	/// title_soul_detail and title_orb_detail form a third title_ run. equip_soul_box and
	/// equip_orb_box use the same soul/orb pair.
	/// </summary>
	public const string TITLE_SOUL_DETAIL = "title_soul_detail";

	public const string TITLE_ORB_DETAIL = "title_orb_detail";

	/// <summary>
	/// quest_self_time and quest_friend_time. battle_result_friend_besttime, in the later battle_
	/// run, writes besttime as one word.
	/// </summary>
	public const string QUEST_SELF_TIME = "quest_self_time";

	public const string QUEST_FRIEND_TIME = "quest_friend_time";

	/// <summary>
	/// Four orb_ keys here, and orb_change_detail later. orb_create_detail and orb_change_detail
	/// differ in the middle word. orb_recipe differs from equip_orb_recipe and sort_OrbRecipe by
	/// prefix and case.
	/// </summary>
	public const string ORB_CREATE_DETAIL = "orb_create_detail";

	public const string ORB_RECIPE = "orb_recipe";

	public const string ORB_CREATE_CHANGE = "orb_create_change";

	public const string ORB_CREATE_BUTTON = "orb_create_button";

	/// <summary>
	/// quest_room_detail and quest_empty_room. quest_empty_room and empty_room_select both hold
	/// empty and room, in a different order.
	/// </summary>
	public const string QUEST_ROOM_DETAIL = "quest_room_detail";

	public const string QUEST_EMPTY_ROOM = "quest_empty_room";

	public const string LOCATION_SEARCHING = "location_searching";

	public const string BUTTON_ACHIEVEMENT = "button_achievement";

	public const string BUTTON_GOOGLEPLAY = "button_googleplay";

	/// <summary>
	/// Three mission_ state keys, chalenging, achieveing and achieved, each kept as written in the
	/// value.
	/// </summary>
	public const string MISSION_CHALENGING = "mission_chalenging";

	public const string MISSION_ACHIEVEING = "mission_achieveing";

	public const string MISSION_ACHIEVED = "mission_achieved";

	/// <summary>
	/// sort_selection_detail is lower case, like sort_title_selection and sort_button_selection.
	/// </summary>
	public const string SORT_SELECTION_DETAIL = "sort_selection_detail";

	/// <summary>
	/// Three present_ keys: num_display, detail and item_name. title_present_box and
	/// empty_present_box carry present under other prefixes.
	/// </summary>
	public const string PRESENT_NUM_DISPLAY = "present_num_display";

	public const string PRESENT_DETAIL = "present_detail";

	public const string PRESENT_ITEM_NAME = "present_item_name";

	/// <summary>
	/// Eight profile_ keys in a later run. profile_comment and profile_battle_comment each have a
	/// _default form. profile_change is the bare key, and profile_change_face, profile_change_equip
	/// and profile_change_good extend it.
	/// </summary>
	public const string PROFILE_HUNTER_NAME = "profile_hunter_name";

	public const string PROFILE_COMMENT = "profile_comment";

	public const string PROFILE_BATTLE_COMMENT = "profile_battle_comment";

	public const string PROFILE_COMMENT_DEFAULT = "profile_comment_default";

	public const string PROFILE_BATTLE_COMMENT_DEFAULT = "profile_battle_comment_default";

	public const string PROFILE_CHANGE_FACE = "profile_change_face";

	public const string PROFILE_NEXT_LEVEL = "profile_next_level";

	public const string PROFILE_CHANGE = "profile_change";

	/// <summary>
	/// Six tutorial_ face and gender keys: face_title, gender_title, gender_man, gender_woman,
	/// face_decide and face_detail. tutorial_face_type and tutorial_face_dialog are in the first
	/// tutorial_ run.
	/// </summary>
	public const string TUTORIAL_FACE_TITLE = "tutorial_face_title";

	public const string TUTORIAL_GENDER_TITLE = "tutorial_gender_title";

	public const string TUTORIAL_GENDER_MAN = "tutorial_gender_man";

	public const string TUTORIAL_GENDER_WOMAN = "tutorial_gender_woman";

	public const string TUTORIAL_FACE_DECIDE = "tutorial_face_decide";

	public const string TUTORIAL_FACE_DETAIL = "tutorial_face_detail";

	/// <summary>
	/// friend_num_friend comes first, then two friend_tab_ keys (01 and 02), two
	/// friend_sugu_dialog_ keys (01 and 02) and friend_sugu_wait. All these numbers have two
	/// digits.
	/// </summary>
	public const string FRIEND_NUM_FRIEND = "friend_num_friend";

	public const string FRIEND_TAB_01 = "friend_tab_01";

	public const string FRIEND_TAB_02 = "friend_tab_02";

	public const string FRIEND_SUGU_DIALOG_01 = "friend_sugu_dialog_01";

	public const string FRIEND_SUGU_DIALOG_02 = "friend_sugu_dialog_02";

	public const string FRIEND_SUGU_WAIT = "friend_sugu_wait";

	/// <summary>
	/// Six option_kisyuhen_ keys with a y: title, account and four detail keys, 01 to 04. The
	/// earlier option_kishuhen_title and option_kishuhen_text are different strings.
	/// </summary>
	public const string OPTION_KISYUHEN_TITLE = "option_kisyuhen_title";

	public const string OPTION_KISYUHEN_ACCOUNT = "option_kisyuhen_account";

	public const string OPTION_KISYUHEN_DETAIL_01 = "option_kisyuhen_detail_01";

	public const string OPTION_KISYUHEN_DETAIL_02 = "option_kisyuhen_detail_02";

	public const string OPTION_KISYUHEN_DETAIL_03 = "option_kisyuhen_detail_03";

	public const string OPTION_KISYUHEN_DETAIL_04 = "option_kisyuhen_detail_04";

	/// <summary>
	/// Six option_ keys on a shared second segment: record, record_position, talk, wipe, prev and
	/// recording. record is a prefix of record_position and of recording.
	/// </summary>
	public const string OPTION_LOBI_RECORD = "option_lobi_record";

	public const string OPTION_LOBI_RECORD_POSITION = "option_lobi_record_position";

	public const string OPTION_LOBI_TALK = "option_lobi_talk";

	public const string OPTION_LOBI_WIPE = "option_lobi_wipe";

	public const string OPTION_LOBI_PREV = "option_lobi_prev";

	public const string OPTION_LOBI_RECORDING = "option_lobi_recording";

	/// <summary>
	/// Four option_notice_ keys (title, stamina, license, friend), three option_sound_ keys (title,
	/// bgm, se) and four option_performance_ keys (title, normal, high, detail). Each group opens
	/// with its _title key.
	/// </summary>
	public const string OPTION_NOTICE_TITLE = "option_notice_title";

	public const string OPTION_NOTICE_STAMINA = "option_notice_stamina";

	public const string OPTION_NOTICE_LICENSE = "option_notice_license";

	public const string OPTION_NOTICE_FRIEND = "option_notice_friend";

	public const string OPTION_SOUND_TITLE = "option_sound_title";

	public const string OPTION_SOUND_BGM = "option_sound_bgm";

	public const string OPTION_SOUND_SE = "option_sound_se";

	public const string OPTION_PERFORMANCE_TITLE = "option_performance_title";

	public const string OPTION_PERFORMANCE_NORMAL = "option_performance_normal";

	public const string OPTION_PERFORMANCE_HIGH = "option_performance_high";

	public const string OPTION_PERFORMANCE_DETAIL = "option_performance_detail";

	/// <summary>
	/// Five option_purchase_ keys: title, detail_01, charge, free and detail_02. The two detail
	/// keys sit on either side of charge and free.
	/// </summary>
	public const string OPTION_PURCHASE_TITLE = "option_purchase_title";

	public const string OPTION_PURCHASE_DETAIL_01 = "option_purchase_detail_01";

	public const string OPTION_PURCHASE_CHARGE = "option_purchase_charge";

	public const string OPTION_PURCHASE_FREE = "option_purchase_free";

	public const string OPTION_PURCHASE_DETAIL_02 = "option_purchase_detail_02";

	/// <summary>
	/// Second battle_ run. battle_resource and three battle_menu_ keys come first, then the
	/// battle_result_ keys, none of which has msg_.
	/// </summary>
	public const string BATTLE_RESOURCE = "battle_resource";

	public const string BATTLE_MENU_TITLE = "battle_menu_title";

	public const string BATTLE_MENU_CHART = "battle_menu_chart";

	public const string BATTLE_MENU_PROFITABLE = "battle_menu_profitable";

	/// <summary>
	/// Seventeen battle_result_ keys. The _bonus keys are multi, no_continue, time and
	/// fail_no_continue. battle_result_drop and battle_result_no_drop differ only by no_.
	/// </summary>
	public const string BATTLE_RESULT_DETAIL_TITLE = "battle_result_detail_title";

	public const string BATTLE_RESULT_DAMAGE = "battle_result_damage";

	public const string BATTLE_RESULT_HEAL = "battle_result_heal";

	public const string BATTLE_RESULT_ATTACK = "battle_result_attack";

	public const string BATTLE_RESULT_STUN = "battle_result_stun";

	public const string BATTLE_RESULT_GUARD = "battle_result_guard";

	public const string BATTLE_RESULT_FRIEND_BESTTIME = "battle_result_friend_besttime";

	public const string BATTLE_RESULT_GAIN_GOLD = "battle_result_gain_gold";

	public const string BATTLE_RESULT_GAIN_EXP = "battle_result_gain_exp";

	public const string BATTLE_RESULT_NEXT_LEVEL = "battle_result_next_level";

	public const string BATTLE_RESULT_MULTI_BONUS = "battle_result_multi_bonus";

	public const string BATTLE_RESULT_NO_CONTINUE_BONUS = "battle_result_no_continue_bonus";

	public const string BATTLE_RESULT_TIME_BONUS = "battle_result_time_bonus";

	public const string BATTLE_RESULT_FAIL_NO_CONTINUE_BONUS = "battle_result_fail_no_continue_bonus";

	public const string BATTLE_RESULT_DROP = "battle_result_drop";

	public const string BATTLE_RESULT_NO_DROP = "battle_result_no_drop";

	public const string BATTLE_RESULT_LEVEL_UP = "battle_result_level_up";

	/// <summary>
	/// Second loading_ run: tips_title, download_title, download_title_02, loading and license.
	/// loading_download_title_02 has no _01 partner; loading_download_title is the unnumbered
	/// first.
	/// </summary>
	public const string LOADING_TIPS_TITLE = "loading_tips_title";

	public const string LOADING_DOWNLOAD_TITLE = "loading_download_title";

	public const string LOADING_DOWNLOAD_TITLE_02 = "loading_download_title_02";

	public const string LOADING_LOADING = "loading_loading";

	public const string LOADING_LICENSE = "loading_license";

	/// <summary>
	/// title_dorbetor_logo is the only title_ key at this point and is kept as written.
	/// </summary>
	public const string TITLE_DORBETOR_LOGO = "title_dorbetor_logo";

	/// <summary>
	/// Six tutorial_ keys in a third run: hunter_name, hunter_detail, hunter_detail_02,
	/// gear_select, gear_select_caption and gear_select_caption_02. Each numbered key has an
	/// unnumbered partner and no _01.
	/// </summary>
	public const string TUTORIAL_HUNTER_NAME = "tutorial_hunter_name";

	public const string TUTORIAL_HUNTER_DETAIL = "tutorial_hunter_detail";

	public const string TUTORIAL_HUNTER_DETAIL_02 = "tutorial_hunter_detail_02";

	public const string TUTORIAL_GEAR_SELECT = "tutorial_gear_select";

	public const string TUTORIAL_GEAR_SELECT_CAPTION = "tutorial_gear_select_caption";

	public const string TUTORIAL_GEAR_SELECT_CAPTION_02 = "tutorial_gear_select_caption_02";

	/// <summary>
	/// Eight degree_ keys: four tabs by word (all, battle, hunting, others), then change, get,
	/// goto_change and get_reward. degree_get is a prefix of degree_get_reward.
	/// </summary>
	public const string DEGREE_TAB_ALL = "degree_tab_all";

	public const string DEGREE_TAB_BATTLE = "degree_tab_battle";

	public const string DEGREE_TAB_HUNTING = "degree_tab_hunting";

	public const string DEGREE_TAB_OTHERS = "degree_tab_others";

	public const string DEGREE_CHANGE = "degree_change";

	public const string DEGREE_GET = "degree_get";

	public const string DEGREE_GOTO_CHANGE = "degree_goto_change";

	public const string DEGREE_GET_REWARD = "degree_get_reward";

	/// <summary>
	/// orb_change_detail is the fifth orb_ key, placed apart from the other four.
	/// </summary>
	public const string ORB_CHANGE_DETAIL = "orb_change_detail";

	/// <summary>
	/// Twenty-two keys share the prefix used from here to the invite result keys. They cover login
	/// choices, an error, same-data and new-data login, three numbered dialog titles, three
	/// numbered messages, a button, old and now data, option title and message, a restart message
	/// and invite keys. invite_result and invite_result_zero differ only by _zero.
	/// </summary>
	public const string FACEBOOK_LOGIN = "facebook_login";

	public const string FACEBOOK_LOGIN_GUEST = "facebook_login_guest";

	public const string FACEBOOK_LOGIN_FACEBOOK = "facebook_login_facebook";

	public const string FACEBOOK_ERROR_LOGIN = "facebook_error_login";

	public const string FACEBOOK_SAME_DATA_LOGIN = "facebook_same_data_login";

	public const string FACEBOOK_NEW_DATA_LOGIN = "facebook_new_data_login";

	public const string FACEBOOK_DIALOG_TITLE_01 = "facebook_dialog_title_01";

	public const string FACEBOOK_DIALOG_TITLE_02 = "facebook_dialog_title_02";

	public const string FACEBOOK_DIALOG_TITLE_03 = "facebook_dialog_title_03";

	public const string FACEBOOK_DIALOG_MESSAGE_01 = "facebook_dialog_message_01";

	public const string FACEBOOK_DIALOG_MESSAGE_02 = "facebook_dialog_message_02";

	public const string FACEBOOK_DIALOG_MESSAGE_03 = "facebook_dialog_message_03";

	public const string FACEBOOK_DIALOG_BUTTON = "facebook_dialog_button";

	public const string FACEBOOK_DIALOG_OLD_DATA = "facebook_dialog_old_data";

	public const string FACEBOOK_DIALOG_NOW_DATA = "facebook_dialog_now_data";

	public const string FACEBOOK_OPTION_TITLE = "facebook_option_title";

	public const string FACEBOOK_OPTION_MESSAGE = "facebook_option_message";

	public const string FACEBOOK_RESTART_MESSAGE = "facebook_restart_message";

	public const string FACEBOOK_INVITE_LOGIN_CONFIRM_MESSAGE = "facebook_invite_login_confirm_message";

	public const string FACEBOOK_INVITE_DIALOG_TITLE = "facebook_invite_dialog_title";

	public const string FACEBOOK_INVITE_RESULT = "facebook_invite_result";

	public const string FACEBOOK_INVITE_RESULT_ZERO = "facebook_invite_result_zero";

	/// <summary>
	/// degree_tab_1 to degree_tab_4 number the tabs from 1 without padding. The earlier
	/// degree_tab_all, _battle, _hunting and _others are four different strings, so the numbered
	/// and word forms are not aliases.
	/// </summary>
	public const string DEGREE_TAB_1 = "degree_tab_1";

	public const string DEGREE_TAB_2 = "degree_tab_2";

	public const string DEGREE_TAB_3 = "degree_tab_3";

	public const string DEGREE_TAB_4 = "degree_tab_4";

	/// <summary>
	/// battle_buy_rainbow_cogs stands alone in the battle_ keys, and common_rarity follows it.
	/// gacha_rarity is the other rarity key with no number.
	/// </summary>
	public const string BATTLE_BUY_RAINBOW_COGS = "battle_buy_rainbow_cogs";

	public const string COMMON_RARITY = "common_rarity";

	/// <summary>
	/// Eighteen equip_recommend_ keys: a window title and two group titles, then seven attribute
	/// keys (fire, warter, wood, dark, light, all, none), four stat keys, total and three button
	/// keys. dark comes before light here, while the earlier equip_ element keys list light first.
	/// </summary>
	public const string EQUIP_RECOMMEND_WND_TITLE = "equip_recommend_wnd_title";

	public const string EQUIP_RECOMMEND_GRP1_TITLE = "equip_recommend_grp1_title";

	public const string EQUIP_RECOMMEND_GRP2_TITLE = "equip_recommend_grp2_title";

	public const string EQUIP_RECOMMEND_FIRE = "equip_recommend_fire";

	public const string EQUIP_RECOMMEND_WARTER = "equip_recommend_warter";

	public const string EQUIP_RECOMMEND_WOOD = "equip_recommend_wood";

	public const string EQUIP_RECOMMEND_DARK = "equip_recommend_dark";

	public const string EQUIP_RECOMMEND_LIGHT = "equip_recommend_light";

	public const string EQUIP_RECOMMEND_ALL = "equip_recommend_all";

	public const string EQUIP_RECOMMEND_NONE = "equip_recommend_none";

	public const string EQUIP_RECOMMEND_ATK = "equip_recommend_atk";

	public const string EQUIP_RECOMMEND_HP = "equip_recommend_hp";

	public const string EQUIP_RECOMMEND_ATK_HP = "equip_recommend_atk_hp";

	public const string EQUIP_RECOMMEND_CRITICAL = "equip_recommend_critical";

	public const string EQUIP_RECOMMEND_TOTAL = "equip_recommend_total";

	public const string EQUIP_RECOMMEND_BTN_CANCEL = "equip_recommend_btn_cancel";

	public const string EQUIP_RECOMMEND_BTN_REMOVE = "equip_recommend_btn_remove";

	public const string EQUIP_RECOMMEND_BTN_OK = "equip_recommend_btn_ok";

	/// <summary>
	/// common_ranking and two common_time_format_ keys, date and hours.
	/// </summary>
	public const string COMMON_RANKING = "common_ranking";

	public const string COMMON_TIME_FORMAT_DATE = "common_time_format_date";

	public const string COMMON_TIME_FORMAT_HOURS = "common_time_format_hours";

	/// <summary>
	/// Forty-three ranking_ keys start here, down to ranking_home_rank. Four ranking_window_title_
	/// keys (main, rule, ranking, reward) line up with the three ranking_main_button_ keys rule,
	/// ranking and reward.
	/// </summary>
	public const string RANKING_WINDOW_TITLE_MAIN = "ranking_window_title_main";

	public const string RANKING_WINDOW_TITLE_RULE = "ranking_window_title_rule";

	public const string RANKING_WINDOW_TITLE_RANKING = "ranking_window_title_ranking";

	public const string RANKING_WINDOW_TITLE_REWARD = "ranking_window_title_reward";

	public const string RANKING_CLASS_LV = "ranking_class_lv";

	/// <summary>
	/// ranking_list_switch_top and _around come first, then ranking_reward_switch_rank and _point;
	/// each pair shares its stem.
	/// </summary>
	public const string RANKING_LIST_SWITCH_TOP = "ranking_list_switch_top";

	public const string RANKING_LIST_SWITCH_AROUND = "ranking_list_switch_around";

	public const string RANKING_REWARD_SWITCH_RANK = "ranking_reward_switch_rank";

	public const string RANKING_REWARD_SWITCH_POINT = "ranking_reward_switch_point";

	public const string RANKING_MAIN_TITLE = "ranking_main_title";

	public const string RANKING_MAIN_PERIOD_LABEL = "ranking_main_period_label";

	public const string RANKING_MAIN_PERIOD = "ranking_main_period";

	public const string RANKING_MAIN_RANK = "ranking_main_rank";

	/// <summary>
	/// ranking_main_state_initializing and ranking_main_state_totalizing are the only
	/// ranking_main_state_ keys.
	/// </summary>
	public const string RANKING_MAIN_STATE_INITIALIZING = "ranking_main_state_initializing";

	public const string RANKING_MAIN_STATE_TOTALIZING = "ranking_main_state_totalizing";

	public const string RANKING_MAIN_POINT = "ranking_main_point";

	public const string RANKING_MAIN_BUTTON_RULE = "ranking_main_button_rule";

	public const string RANKING_MAIN_BUTTON_RANKING = "ranking_main_button_ranking";

	public const string RANKING_MAIN_BUTTON_REWARD = "ranking_main_button_reward";

	/// <summary>
	/// Three ranking_ranking_listitem_ keys, then a ranking_reward_listitem_ set and a
	/// ranking_reward_listitem2_ set of three each. listitem2 has rank where listitem has point,
	/// and lists rank, name, count.
	/// </summary>
	public const string RANKING_RANKING_LISTITEM_RANK = "ranking_ranking_listitem_rank";

	public const string RANKING_RANKING_LISTITEM_LV = "ranking_ranking_listitem_lv";

	public const string RANKING_RANKING_LISTITEM_TOTAL = "ranking_ranking_listitem_total";

	public const string RANKING_REWARD_LISTITEM_NAME = "ranking_reward_listitem_name";

	public const string RANKING_REWARD_LISTITEM_COUNT = "ranking_reward_listitem_count";

	public const string RANKING_REWARD_LISTITEM_POINT = "ranking_reward_listitem_point";

	public const string RANKING_REWARD_LISTITEM2_RANK = "ranking_reward_listitem2_rank";

	public const string RANKING_REWARD_LISTITEM2_NAME = "ranking_reward_listitem2_name";

	public const string RANKING_REWARD_LISTITEM2_COUNT = "ranking_reward_listitem2_count";

	/// <summary>
	/// The ranking_result_label_ keys cover hunt, time, guard, get_point, total_point, next_reward
	/// and next_point; other ranking_result_ keys hold point, reward and info. ranking_result_info
	/// and ranking_info_result reverse the words and are different strings.
	/// </summary>
	public const string RANKING_RESULT_TITLE_GET_POINT = "ranking_result_title_get_point";

	public const string RANKING_RESULT_POINT = "ranking_result_point";

	public const string RANKING_RESULT_LABEL_HUNT = "ranking_result_label_hunt";

	public const string RANKING_RESULT_LABEL_TIME = "ranking_result_label_time";

	public const string RANKING_RESULT_LABEL_GUARD = "ranking_result_label_guard";

	public const string RANKING_RESULT_LABEL_GET_POINT = "ranking_result_label_get_point";

	public const string RANKING_RESULT_LABEL_TOTAL_POINT = "ranking_result_label_total_point";

	public const string RANKING_RESULT_TITLE_POINT_REWARD = "ranking_result_title_point_reward";

	public const string RANKING_RESULT_GET_REWARD = "ranking_result_get_reward";

	public const string RANKING_RESULT_LABEL_NEXT_REWARD = "ranking_result_label_next_reward";

	public const string RANKING_RESULT_NEXT_REWARD = "ranking_result_next_reward";

	public const string RANKING_RESULT_LABEL_NEXT_POINT = "ranking_result_label_next_point";

	public const string RANKING_RESULT_INFO = "ranking_result_info";

	public const string RANKING_INFO_RESULT = "ranking_info_result";

	public const string RANKING_HOME_RANK = "ranking_home_rank";

	/// <summary>
	/// guild_ keys start here and run to the end of the class. guild_information_office_title is
	/// the only guild_information_ key; the rest of this run uses guild_office_.
	/// </summary>
	public const string GUILD_INFORMATION_OFFICE_TITLE = "guild_information_office_title";

	/// <summary>
	/// Four guild_office_tab_ keys: create_guild, search_guild, search_friend and my_guild.
	/// </summary>
	public const string GUILD_OFFICE_TAB_CREATE_GUILD = "guild_office_tab_create_guild";

	public const string GUILD_OFFICE_TAB_SEARCH_GUILD = "guild_office_tab_search_guild";

	public const string GUILD_OFFICE_TAB_SEARCH_FRIEND = "guild_office_tab_search_friend";

	public const string GUILD_OFFICE_TAB_MY_GUILD = "guild_office_tab_my_guild";

	/// <summary>
	/// guild_office_create_guild_ keys cover title, name, policy, comment and join_system. Then
	/// three policy_type_ keys and two join_system_type_ keys numbered from 1, then notice and
	/// button.
	/// </summary>
	public const string GUILD_OFFICE_CREATE_GUILD_TITLE = "guild_office_create_guild_title";

	public const string GUILD_OFFICE_CREATE_GUILD_NAME = "guild_office_create_guild_name";

	public const string GUILD_OFFICE_CREATE_GUILD_POLICY = "guild_office_create_guild_policy";

	public const string GUILD_OFFICE_CREATE_GUILD_COMMENT = "guild_office_create_guild_comment";

	public const string GUILD_OFFICE_CREATE_GUILD_JOIN_SYSTEM = "guild_office_create_guild_join_system";

	public const string GUILD_OFFICE_CREATE_GUILD_POLICY_TYPE_1 = "guild_office_create_guild_policy_type_1";

	public const string GUILD_OFFICE_CREATE_GUILD_POLICY_TYPE_2 = "guild_office_create_guild_policy_type_2";

	public const string GUILD_OFFICE_CREATE_GUILD_POLICY_TYPE_3 = "guild_office_create_guild_policy_type_3";

	public const string GUILD_OFFICE_CREATE_GUILD_JOIN_SYSTEM_TYPE_1 = "guild_office_create_guild_join_system_type_1";

	public const string GUILD_OFFICE_CREATE_GUILD_JOIN_SYSTEM_TYPE_2 = "guild_office_create_guild_join_system_type_2";

	public const string GUILD_OFFICE_CREATE_GUILD_NOTICE = "guild_office_create_guild_notice";

	public const string GUILD_OFFICE_CREATE_GUILD_BUTTON = "guild_office_create_guild_button";

	/// <summary>
	/// guild_office_search_ keys: guild name, filter title, guild_scale with six types and
	/// guild_hole_level with one type, then the button. The search types join the number with no
	/// underscore (type1), whereas the create types use type_1.
	/// </summary>
	public const string GUILD_OFFICE_SEARCH_GUILD_NAME = "guild_office_search_guild_name";

	public const string GUILD_OFFICE_SEARCH_FILTER_TITLE = "guild_office_search_filter_title";

	public const string GUILD_OFFICE_SEARCH_GUILD_SCALE = "guild_office_search_guild_scale";

	public const string GUILD_OFFICE_SEARCH_GUILD_HOLE_LEVEL = "guild_office_search_guild_hole_level";

	public const string GUILD_OFFICE_SEARCH_BUTTON = "guild_office_search_button";

	public const string GUILD_OFFICE_SEARCH_GUILD_SCALE_TYPE1 = "guild_office_search_guild_scale_type1";

	public const string GUILD_OFFICE_SEARCH_GUILD_SCALE_TYPE2 = "guild_office_search_guild_scale_type2";

	public const string GUILD_OFFICE_SEARCH_GUILD_SCALE_TYPE3 = "guild_office_search_guild_scale_type3";

	public const string GUILD_OFFICE_SEARCH_GUILD_SCALE_TYPE4 = "guild_office_search_guild_scale_type4";

	public const string GUILD_OFFICE_SEARCH_GUILD_SCALE_TYPE5 = "guild_office_search_guild_scale_type5";

	public const string GUILD_OFFICE_SEARCH_GUILD_SCALE_TYPE6 = "guild_office_search_guild_scale_type6";

	public const string GUILD_OFFICE_SEARCH_GUILD_HOLE_LEVEL_TYPE1 = "guild_office_search_guild_hole_level_type1";

	/// <summary>
	/// Three guild_office_search_result_ keys, then three guild_office_friend_search_ keys. The
	/// helper button key keeps helpter as written.
	/// </summary>
	public const string GUILD_OFFICE_SEARCH_RESULT_JOIN_BUTTON = "guild_office_search_result_join_button";

	public const string GUILD_OFFICE_SEARCH_RESULT_MASTER_NAME = "guild_office_search_result_master_name";

	public const string GUILD_OFFICE_SEARCH_RESULT_MEMBER_NUM = "guild_office_search_result_member_num";

	public const string GUILD_OFFICE_FRIEND_SEARCH_ID = "guild_office_friend_search_id";

	public const string GUILD_OFFICE_FRIEND_SEARCH_HELPTER_BUTTON = "guild_office_friend_search_helpter_button";

	public const string GUILD_OFFICE_FRIEND_SEARCH_INVITATION_BUTTON = "guild_office_friend_search_invitation_button";

	/// <summary>
	/// Eleven guild_office_guild_detail_ keys. Four of them are member_ keys: level,
	/// donation_point, event_point and position.
	/// </summary>
	public const string GUILD_OFFICE_GUILD_DETAIL_GUILD_HOLE_LEVEL = "guild_office_guild_detail_guild_hole_level";

	public const string GUILD_OFFICE_GUILD_DETAIL_GOLD = "guild_office_guild_detail_gold";

	public const string GUILD_OFFICE_GUILD_DETAIL_MEDAL = "guild_office_guild_detail_medal";

	public const string GUILD_OFFICE_GUILD_DETAIL_GUILD_POLICY = "guild_office_guild_detail_guild_policy";

	public const string GUILD_OFFICE_GUILD_DETAIL_JOIN_SYSTEM = "guild_office_guild_detail_join_system";

	public const string GUILD_OFFICE_GUILD_DETAIL_RECENT_RANKING = "guild_office_guild_detail_recent_ranking";

	public const string GUILD_OFFICE_GUILD_DETAIL_HIGHEST_RANKING = "guild_office_guild_detail_highest_ranking";

	public const string GUILD_OFFICE_GUILD_DETAIL_MEMBER_LEVEL = "guild_office_guild_detail_member_level";

	public const string GUILD_OFFICE_GUILD_DETAIL_MEMBER_DONATION_POINT = "guild_office_guild_detail_member_donation_point";

	public const string GUILD_OFFICE_GUILD_DETAIL_MEMBER_EVENT_POINT = "guild_office_guild_detail_member_event_point";

	public const string GUILD_OFFICE_GUILD_DETAIL_MEMBER_POSITION = "guild_office_guild_detail_member_position";

	/// <summary>
	/// Four confirm/decide pairs, for create, join, invite and invite_cancel. Each has a _confirm
	/// key followed by a _decide key.
	/// </summary>
	public const string GUILD_OFFICE_GUILD_CREATE_CONFIRM = "guild_office_guild_create_confirm";

	public const string GUILD_OFFICE_GUILD_CREATE_DECIDE = "guild_office_guild_create_decide";

	public const string GUILD_OFFICE_GUILD_JOIN_CONFIRM = "guild_office_guild_join_confirm";

	public const string GUILD_OFFICE_GUILD_JOIN_DECIDE = "guild_office_guild_join_decide";

	public const string GUILD_OFFICE_GUILD_INVITE_CONFIRM = "guild_office_guild_invite_confirm";

	public const string GUILD_OFFICE_GUILD_INVITE_DECIDE = "guild_office_guild_invite_decide";

	public const string GUILD_OFFICE_GUILD_INVITE_CANCEL_CONFIRM = "guild_office_guild_invite_cancel_confirm";

	public const string GUILD_OFFICE_GUILD_INVITE_CANCEL_DECIDE = "guild_office_guild_invite_cancel_decide";

	/// <summary>
	/// Three guild_office_friend_search_list_ button keys: guild, invite and invite_cancel. invite
	/// is a prefix of invite_cancel.
	/// </summary>
	public const string GUILD_OFFICE_FRIEND_SEARCH_LIST_GUILD_BUTTON = "guild_office_friend_search_list_guild_button";

	public const string GUILD_OFFICE_FRIEND_SEARCH_LIST_INVITE_BUTTON = "guild_office_friend_search_list_invite_button";

	public const string GUILD_OFFICE_FRIEND_SEARCH_LIST_INVITE_CANCEL_BUTTON = "guild_office_friend_search_list_invite_cancel_button";

	/// <summary>
	/// common_done and common_confirm_dialog_title sit among the guild_ keys. common_confirm from
	/// the first common_ run is a prefix of common_confirm_dialog_title.
	/// </summary>
	public const string COMMON_DONE = "common_done";

	public const string COMMON_CONFIRM_DIALOG_TITLE = "common_confirm_dialog_title";

	/// <summary>
	/// Six guild_camp_ keys: event, quest, hall, office, shop and barracks. hall, office, shop and
	/// barracks also begin the guild_hall_, guild_office_, guild_shop_ and guild_barracks_ keys.
	/// </summary>
	public const string GUILD_CAMP_EVENT = "guild_camp_event";

	public const string GUILD_CAMP_QUEST = "guild_camp_quest";

	public const string GUILD_CAMP_HALL = "guild_camp_hall";

	public const string GUILD_CAMP_OFFICE = "guild_camp_office";

	public const string GUILD_CAMP_SHOP = "guild_camp_shop";

	public const string GUILD_CAMP_BARRACKS = "guild_camp_barracks";

	/// <summary>
	/// guild_barracks_lv and guild_barracks_sort, then six sort types numbered 1 to 6 with an
	/// underscore before the number, then four guild_role_type_ keys numbered 1 to 4.
	/// </summary>
	public const string GUILD_BARRACKS_LV = "guild_barracks_lv";

	public const string GUILD_BARRACKS_SORT = "guild_barracks_sort";

	public const string GUILD_BARRACKS_SORT_TYPE_1 = "guild_barracks_sort_type_1";

	public const string GUILD_BARRACKS_SORT_TYPE_2 = "guild_barracks_sort_type_2";

	public const string GUILD_BARRACKS_SORT_TYPE_3 = "guild_barracks_sort_type_3";

	public const string GUILD_BARRACKS_SORT_TYPE_4 = "guild_barracks_sort_type_4";

	public const string GUILD_BARRACKS_SORT_TYPE_5 = "guild_barracks_sort_type_5";

	public const string GUILD_BARRACKS_SORT_TYPE_6 = "guild_barracks_sort_type_6";

	public const string GUILD_ROLE_TYPE_1 = "guild_role_type_1";

	public const string GUILD_ROLE_TYPE_2 = "guild_role_type_2";

	public const string GUILD_ROLE_TYPE_3 = "guild_role_type_3";

	public const string GUILD_ROLE_TYPE_4 = "guild_role_type_4";

	/// <summary>
	/// Five guild_barracks_member_details_ keys. The first ends in details_details, repeating the
	/// word in both name and value.
	/// </summary>
	public const string GUILD_BARRACKS_MEMBER_DETAILS_DETAILS = "guild_barracks_member_details_details";

	public const string GUILD_BARRACKS_MEMBER_DETAILS_APPOINT_ROLE = "guild_barracks_member_details_appoint_role";

	public const string GUILD_BARRACKS_MEMBER_DETAILS_DISMISS_ROLE = "guild_barracks_member_details_dismiss_role";

	public const string GUILD_BARRACKS_MEMBER_DETAILS_PROMOTE_TO_GUILD_MASTER = "guild_barracks_member_details_promote_to_guild_master";

	public const string GUILD_BARRACKS_MEMBER_DETAILS_KICK = "guild_barracks_member_details_kick";

	public const string GUILD_BARRACKS_ROLE_SELECT = "guild_barracks_role_select";

	/// <summary>
	/// Four guild_barracks_confirm_ keys (appoint, dismiss, promote_to_guild_master, kick) and four
	/// matching _confirm_success_ keys. The success appoint key ends in appoint_, with a trailing
	/// underscore in name and value, so adding appoint to guild_barracks_confirm_success_ does not
	/// reach it; the constant must be used.
	/// </summary>
	public const string GUILD_BARRACKS_CONFIRM_APPOINT = "guild_barracks_confirm_appoint";

	public const string GUILD_BARRACKS_CONFIRM_DISMISS = "guild_barracks_confirm_dismiss";

	public const string GUILD_BARRACKS_CONFIRM_PROMOTE_TO_GUILD_MASTER = "guild_barracks_confirm_promote_to_guild_master";

	public const string GUILD_BARRACKS_CONFIRM_KICK = "guild_barracks_confirm_kick";

	public const string GUILD_BARRACKS_CONFIRM_SUCCESS_APPOINT_ = "guild_barracks_confirm_success_appoint_";

	public const string GUILD_BARRACKS_CONFIRM_SUCCESS_DISMISS = "guild_barracks_confirm_success_dismiss";

	public const string GUILD_BARRACKS_CONFIRM_SUCCESS_PROMOTE_TO_GUILD_MASTER = "guild_barracks_confirm_success_promote_to_guild_master";

	public const string GUILD_BARRACKS_CONFIRM_SUCCESS_KICK = "guild_barracks_confirm_success_kick";

	/// <summary>
	/// guild_shop_title and guild_shop_lv come first, then six guild_button_ keys: lvup, donate,
	/// buy, leave, members_list and settings.
	/// </summary>
	public const string GUILD_SHOP_TITLE = "guild_shop_title";

	public const string GUILD_SHOP_LV = "guild_shop_lv";

	public const string GUILD_BUTTON_LVUP = "guild_button_lvup";

	public const string GUILD_BUTTON_DONATE = "guild_button_donate";

	public const string GUILD_BUTTON_BUY = "guild_button_buy";

	public const string GUILD_BUTTON_LEAVE = "guild_button_leave";

	public const string GUILD_BUTTON_MEMBERS_LIST = "guild_button_members_list";

	public const string GUILD_BUTTON_SETTINGS = "guild_button_settings";

	/// <summary>
	/// guild_donate_title and guild_donate_coffers come first. Then shop and donate confirm keys,
	/// each with a _success form.
	/// </summary>
	public const string GUILD_DONATE_TITLE = "guild_donate_title";

	public const string GUILD_DONATE_COFFERS = "guild_donate_coffers";

	public const string GUILD_SHOP_CONFIRM = "guild_shop_confirm";

	public const string GUILD_SHOP_CONFIRM_SUCCESS = "guild_shop_confirm_success";

	public const string GUILD_DONATE_CONFIRM = "guild_donate_confirm";

	public const string GUILD_DONATE_CONFIRM_SUCCESS = "guild_donate_confirm_success";

	/// <summary>
	/// Three guild_hall_tab_ keys, then guild_hall_lv and guild_hall_buff. Four buff stat keys
	/// follow (atk, crt, exp, hp), each also in an _up form, then guild_hall_upgrades.
	/// </summary>
	public const string GUILD_HALL_TAB_INFO = "guild_hall_tab_info";

	public const string GUILD_HALL_TAB_COFFERS_BUFF = "guild_hall_tab_coffers_buff";

	public const string GUILD_HALL_TAB_UPGRADES = "guild_hall_tab_upgrades";

	public const string GUILD_HALL_LV = "guild_hall_lv";

	public const string GUILD_HALL_BUFF = "guild_hall_buff";

	public const string GUILD_HALL_BUFF_ATK = "guild_hall_buff_atk";

	public const string GUILD_HALL_BUFF_CRT = "guild_hall_buff_crt";

	public const string GUILD_HALL_BUFF_EXP = "guild_hall_buff_exp";

	public const string GUILD_HALL_BUFF_HP = "guild_hall_buff_hp";

	public const string GUILD_HALL_BUFF_ATK_UP = "guild_hall_buff_atk_up";

	public const string GUILD_HALL_BUFF_CRT_UP = "guild_hall_buff_crt_up";

	public const string GUILD_HALL_BUFF_EXP_UP = "guild_hall_buff_exp_up";

	public const string GUILD_HALL_BUFF_HP_UP = "guild_hall_buff_hp_up";

	public const string GUILD_HALL_UPGRADES = "guild_hall_upgrades";

	/// <summary>
	/// Three guild_hall_leave_confirm keys: plain, _success and _master. Then
	/// guild_settings_success, which comes before guild_settings_title at the end of the class.
	/// </summary>
	public const string GUILD_HALL_LEAVE_CONFIRM = "guild_hall_leave_confirm";

	public const string GUILD_HALL_LEAVE_CONFIRM_SUCCESS = "guild_hall_leave_confirm_success";

	public const string GUILD_HALL_LEAVE_CONFIRM_MASTER = "guild_hall_leave_confirm_master";

	public const string GUILD_SETTINGS_SUCCESS = "guild_settings_success";

	/// <summary>
	/// guild_hall_upgrades_buy_confirm and its _success form extend guild_hall_upgrades. Four
	/// guild_lvup_ keys follow: title, confirm, confirm_unlock and confirm_success.
	/// </summary>
	public const string GUILD_HALL_UPGRADES_BUY_CONFIRM = "guild_hall_upgrades_buy_confirm";

	public const string GUILD_HALL_UPGRADES_BUY_CONFIRM_SUCCESS = "guild_hall_upgrades_buy_confirm_success";

	public const string GUILD_LVUP_TITLE = "guild_lvup_title";

	public const string GUILD_LVUP_CONFIRM = "guild_lvup_confirm";

	public const string GUILD_LVUP_CONFIRM_UNLOCK = "guild_lvup_confirm_unlock";

	public const string GUILD_LVUP_CONFIRM_SUCCESS = "guild_lvup_confirm_success";

	/// <summary>
	/// guild_buy_error is the only guild_ key ending in error.
	/// </summary>
	public const string GUILD_BUY_ERROR = "guild_buy_error";

	/// <summary>
	/// Seven guild_log_ keys: leave, joined, kick, appointed, dismissed, pass and upgrade. The word
	/// forms vary, such as leave beside joined, and are kept as written.
	/// </summary>
	public const string GUILD_LOG_LEAVE = "guild_log_leave";

	public const string GUILD_LOG_JOINED = "guild_log_joined";

	public const string GUILD_LOG_KICK = "guild_log_kick";

	public const string GUILD_LOG_APPOINTED = "guild_log_appointed";

	public const string GUILD_LOG_DISMISSED = "guild_log_dismissed";

	public const string GUILD_LOG_PASS = "guild_log_pass";

	public const string GUILD_LOG_UPGRADE = "guild_log_upgrade";

	/// <summary>
	/// guild_settings_title is the last constant in the class. guild_settings_success sits a few
	/// keys above it, and guild_button_settings is the third settings key.
	/// </summary>
	public const string GUILD_SETTINGS_TITLE = "guild_settings_title";
}
