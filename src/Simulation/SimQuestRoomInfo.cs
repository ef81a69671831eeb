/*
 * Plain data holder for a quest room: quest, deck and lock settings, a host and port, and search
 * filter values.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimQuestRoomInfo
	{
		public int		questId;
		public int		deckId;
		public bool		friendOnly;
		public bool		isLocked;
		public int		keyword;

		public string	msHost;
		public int		msPort;
		public bool		isURLMulti;

		//フィルター情報
		public int		maxPlayer;
		public int		playStyle;
		public int		minLevel;
		public int		minTotal;
		public int		questGenreId;
		public string	keywordStr;
	}
}
