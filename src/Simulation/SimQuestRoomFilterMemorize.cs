/*
 * Persists the quest room filter settings in user save data. Whenever they are saved or loaded, it
 * also copies the play style, minimum level, minimum total power and keyword into
 * RequestQuestRoomListInfo.mRequestInfo. All members are static, so this state is shared: a saved
 * marker key tells whether a filter was ever stored, and a separate in-memory flag tracks whether
 * a filter is set for the session.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	// クエスト部屋のフィルタリング情報記録クラス.
	public class SimQuestRoomFilterMemorize
	{
		// ユーザデータ保存用配列用定数.
		private const string KEYWORD_KEY = "keyword";
		private const string PLAY_STYLE_KEY = "style_filter";
		private const string PLAY_STYLE_INDEX_KEY = "style_filter_index";
		private const string MIN_LEVEL_KEY = "level_filter";
		private const string MIN_TOTAL_KEY = "total_filter";
		private const string QUEST_GENRE_KEY = "genre_filter";
		private const string QUEST_KEY = "quest_filter";
		/// <summary>
		/// Stores the text "true" on Save and an empty string on Clear; IsSetFilterConfigured only
		/// checks that it is not empty.
		/// </summary>
		private const string SET_CONFIGURED_KEY = "set_configured_filter";
		
		/// <summary>
		/// Session-only flag: set by Save, cleared by Clear, and settable through
		/// TempFilterConfigured or SetTempConfigured; it is never written to save data.
		/// </summary>
		private static bool mTempFilterConfigured = false;	//! 一時的なフィルタが設定されているかどうか.
		
		/// <summary>
		/// One shared instance is refilled by every Load and returned, so all callers hold the same
		/// object.
		/// </summary>
		private static SimQuestRoomFilterInfo mFilterInfo = new SimQuestRoomFilterInfo();
		
		//! 一時的なフィルタが設定されているかどうか.
		public static bool TempFilterConfigured 
		{
			get { return mTempFilterConfigured; }
			set { mTempFilterConfigured = value; }
		}
		
		//保存するメソッド(値を指定する)
		public static void Save(
			string key, string style, int styleIndex,
			string level, string total, string genre, 
			string quest)
		{
			SysUserSaveData.SetString(KEYWORD_KEY, key);
			SysUserSaveData.SetString(PLAY_STYLE_KEY, style);
			SysUserSaveData.SetInt(PLAY_STYLE_INDEX_KEY, styleIndex);
			SysUserSaveData.SetString(MIN_LEVEL_KEY, level);
			SysUserSaveData.SetString(MIN_TOTAL_KEY, total);
			SysUserSaveData.SetString(QUEST_GENRE_KEY, genre);
			SysUserSaveData.SetString(QUEST_KEY, quest);
			SysUserSaveData.SetString(SET_CONFIGURED_KEY, "true");
			SysUserSaveData.Save();
			
			mTempFilterConfigured = true;

			// 検索時の情報更新
			int value = 0;
			RequestQuestRoomListInfo.mRequestInfo.mPlayStyle = styleIndex;
			// Level and total are stored as text. Text that does not parse as an int, such as an
			// empty string, becomes 0, while "15" becomes 15.
			RequestQuestRoomListInfo.mRequestInfo.mMinLevel = int.TryParse (level, out value) ? value : 0;
			RequestQuestRoomListInfo.mRequestInfo.mMinTotalPower = int.TryParse (total, out value) ? value : 0;
			RequestQuestRoomListInfo.mRequestInfo.mRoomPassword = key;
		}
		
		//保存するメソッド(ダイアログを指定する)
		public static void Save(SimQuestRoomFilterDialog dialog)
		{
			Save(
			     dialog.KeywordValue, dialog.PlayStyleFilterValue, dialog.PlayStyleFilterIndex,
			     dialog.MinLevelFilterValue, dialog.MinTotalFilterValue, dialog.QuestGenreFilterValue, 
			     dialog.QuestFilterValue);
		}
		
		//一時保存状況を変更する
		public static void SetTempConfigured(bool isConfigured)
		{
			mTempFilterConfigured = isConfigured;
		}

		// 読み込むメソッド.
		public static SimQuestRoomFilterInfo Load()
		{
			mFilterInfo.mKeyword = SysUserSaveData.GetString(KEYWORD_KEY);
			mFilterInfo.mPlayStyleName = SysUserSaveData.GetString(PLAY_STYLE_KEY);
			mFilterInfo.mPlayStyleIndex = SysUserSaveData.GetInt(PLAY_STYLE_INDEX_KEY);
			mFilterInfo.mMinLevel = SysUserSaveData.GetString(MIN_LEVEL_KEY);
			mFilterInfo.mMinTotal = SysUserSaveData.GetString(MIN_TOTAL_KEY);
			mFilterInfo.mQuestGenreName = SysUserSaveData.GetString(QUEST_GENRE_KEY);
			mFilterInfo.mQuestName = SysUserSaveData.GetString(QUEST_KEY);

			//RequestQuestRoomListInfo にもセットしなおす
			int value = 0;
			RequestQuestRoomListInfo.mRequestInfo.mPlayStyle = mFilterInfo.mPlayStyleIndex;
			// Loading also re-applies the request info, with the same parse-to-0 rule as Save.
			RequestQuestRoomListInfo.mRequestInfo.mMinLevel = int.TryParse (mFilterInfo.mMinLevel, out value) ? value : 0;
			RequestQuestRoomListInfo.mRequestInfo.mMinTotalPower = int.TryParse (mFilterInfo.mMinTotal, out value) ? value : 0;
			RequestQuestRoomListInfo.mRequestInfo.mRoomPassword = mFilterInfo.mKeyword;

			return mFilterInfo;
		}
		
		//記録情報を消去しデフォルトの状態に戻す
		public static void Clear()
		{
			SysUserSaveData.SetString(KEYWORD_KEY, string.Empty);
			SysUserSaveData.SetString(PLAY_STYLE_KEY, string.Empty);
			// The play style index goes back to 0, while the text values become empty.
			SysUserSaveData.SetInt(PLAY_STYLE_INDEX_KEY, 0);
			SysUserSaveData.SetString(MIN_LEVEL_KEY, string.Empty);
			SysUserSaveData.SetString(MIN_TOTAL_KEY, string.Empty);
			SysUserSaveData.SetString(QUEST_GENRE_KEY, string.Empty);
			SysUserSaveData.SetString(QUEST_KEY, string.Empty);
			SysUserSaveData.SetString(SET_CONFIGURED_KEY, string.Empty);
			SysUserSaveData.Save();
			
			mTempFilterConfigured = false;
			
			RequestQuestRoomListInfo.ClearRequestInfo();
		}
		
		//記録情報が設定されているかどうか
		public static bool IsSetFilterConfigured()
		{
			// True once Save has stored the marker, until Clear empties it.
			return (SysUserSaveData.GetString(SET_CONFIGURED_KEY).Length > 0);
		}
		
		
	}	// SimQuestRoomFilterMemorizeクラス.
	
}	// Simulation名前空間.
