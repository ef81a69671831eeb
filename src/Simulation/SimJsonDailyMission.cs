/*
 * Wraps a daily-mission payload with res, stat and msg. dailyMission starts as an empty instance,
 * not null.
 */
namespace Simulation {
	[ System.Serializable ]
	public class SimJsonDailyMission {
		// レスポンスコード
		public  int		res;
		//!	ステータス
		public  int		stat;
		//!	メッセージ
		public  string		msg		= string.Empty;
		//!	デイリーミッション
		public  SimJsonDailyMissionData		dailyMission	= new SimJsonDailyMissionData();
	}
}
