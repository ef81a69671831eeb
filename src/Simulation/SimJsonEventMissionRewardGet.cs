/*
 * Holds the event mission reward reply: result code, message, status, the event mission data and
 * the next tutorial id.
 */
namespace Simulation {
    public class SimJsonEventMissionRewardGet {
        public int	res;   // default:0
        public string	msg = string.Empty;    // default:string.Empty
        public int	stat;   // default:0
        public SimJsonEventMissionData	eventMission = new SimJsonEventMissionData();
        public int	nextTutorialId;   // default:0
    }
}
