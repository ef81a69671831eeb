/*
 * Builds quest display strings and filter lookups from the loaded game data. The class label comes
 * from localized text, or from a ranking-level format while a ranking quest is active. The
 * one-line and two-line titles append that label to the quest title only when it is non-empty. It
 * also resolves world names and maps genre and quest names in filter lists to their ids.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// クエスト種類
	/// </summary>
	public class SimQuestKind
	{
		/// <summary>
		/// クエスト種類
		/// </summary>
		public int	questType;

		/// <summary>
		/// ワールドID
		/// </summary>
		public	int	worldId;

		/// <summary>
		/// クエスト種類の値 (GameDef の QUEST_TYPE)
		/// </summary>
		public class QuestType
		{
			public const int normal		= GameDef.QUEST_TYPE_NORMAL;
			public const int gacha		= GameDef.QUEST_TYPE_GACHA;
			public const int eventQuest	= GameDef.QUEST_TYPE_EVENT;
			public const int compe		= GameDef.QUEST_TYPE_COMPE;
			public const int ranking	= GameDef.QUEST_TYPE_RANKING;
		}
	}

	/// <summary>
	/// SimQuestUtil
	/// </summary>
	public class SimQuestUtil
	{
		public static string GetQuestClass(int questClass)
		{
			// The ranking flag overrides the class mapping, and questClass is shown as a number
			// inside the ranking format.
			if(SimParamManager.isRankingQuest)
			{
				return SysStringExtension.FormatString(SysTextData.GetText("ranking_class_lv"), questClass.ToString());
			}

			switch(questClass)
			{
			// Class 0 has no label, which makes both title helpers return the bare title.
			case 0:
					return string.Empty;
			}

			// The text key is built from the class number, so each class needs its own
			// quest_difficulty_ entry.
			return SysTextData.GetText("quest_difficulty_" + questClass);
		}
		/// <summary>
		/// クエストタイトル取得(1行)
		/// </summary>
		public static string GetQuestTitleOneLine(int questId)
		{
			return GetQuestTitleOneLine(SimBaseDataUtil.GetQuestBaseData(questId));
		}
		/// <summary>
		/// クエストタイトル取得(1行)
		/// </summary>
		public static string GetQuestTitleOneLine(SimJsonQuestBaseData questBaseData)
		{
			if(questBaseData == null)
			{
				return string.Empty;
			}			
			string className = GetQuestClass(questBaseData.questClass);
			if(className.IsNullOrEmpty()) 
			{
				return questBaseData.title;
			}
			return questBaseData.title + "(" + className + ")";
		}
		/// <summary>
		/// クエストタイトル取得(2行)
		/// </summary>
		public static string GetQuestTitleTwoLine(int questId)
		{
			return GetQuestTitleTwoLine(SimBaseDataUtil.GetQuestBaseData(questId));
		}
		/// <summary>
		/// クエストタイトル取得(2行)
		/// </summary>
		public static string GetQuestTitleTwoLine(SimJsonQuestBaseData questBaseData)
		{
			if(questBaseData == null)
			{
				return string.Empty;
			}
			string className = GetQuestClass(questBaseData.questClass);
			if(className.IsNullOrEmpty()) 
			{
				return questBaseData.title;
			}
			return questBaseData.title + "\n" + className;
		}
		/// <summary>
		/// ワールド名取得
		/// </summary>
		public static string GetWorldName(int worldId)
		{
			SimJsonWorldBaseData baseData = SimParamManager.jsonGameBaseData.worldBase.Find((SimJsonWorldBaseData p) => p.worldId == worldId);
			if(baseData == null)
			{
				return string.Empty;
			}
			return baseData.title;
		}

		/// <summary>
		/// クエストのジャンル絞り込みのデータリスト取得
		/// </summary>
		public static List<FilterQuestInfo> GetFilterQuestGenreList(List<FilterQuestInfo> list, int questGenreID)
		{
			// A genre id of 0 or less means no filter, and the same list instance is returned.
			if(questGenreID <= 0)
			{
				return list;
			}

			List<FilterQuestInfo> questList = list.Where(data => data.mFilterQuestData.questGenre == questGenreID).ToList();
			// The first entry of the unfiltered list is put back at the front, whatever its genre.
			questList.Insert(0, list[0]);	// ランダムを追加

			return questList.ToList();
		}

		/// <summary>
		/// 名前からジャンルIDを取得
		/// </summary>
		public static int GetFilterQuestGenreID(List<SimJsonQuestGenreList> list, string selectQuestGenreName)
		{
			return list.Find(type => type.genreName == selectQuestGenreName).genreId;
		}

		/// <summary>
		/// 名前からクエストIDを取得
		/// </summary>
		public static int GetFilterQuestID(List<FilterQuestInfo> list, string questName)
		{
			// Returns 0 when no entry has this name; otherwise the first matching entry's quest
			// id.
			FilterQuestInfo data = list.Find(quest => quest.mQuestName == questName);
			if(data == null)
			{
				return 0;
			}
			return data.mFilterQuestData.questId;
		}
	}
}
