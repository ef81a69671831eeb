/*
 * Pairs an int time value with a mission array that starts empty.
 */
namespace Simulation {
	[ System.Serializable ]
	public class SimJsonDailyMissionData {
		//!	Unixタイムスタンプ
		public  int		time;
		//!	ミッション
		public  SimJsonMissionData[]		mission		= new SimJsonMissionData[0];
	}
}
