/*
 * Holds one event mission entry: its id, clear and get flags, display text, progress against
 * progressBase, transition values and time limit. It also holds a reward whose default instance is
 * never null.
 */
namespace Simulation {
    public class SimJsonEventMissionItemData {
        public int	missionId;   // default:0
        public bool	isClear;   // default:false
        public bool	isGet;   // default:false
        public string	title = string.Empty;   // default:string.Empty
        public int	category;   // default:0
        public SimJsonRewardData	reward = new SimJsonRewardData();
        public int	progress;   // default:0
        public int	progressBase;   // default:0
        public string	content = string.Empty;   // default:string.Empty
        public int	transition;   // default:0
        public int	transitionParam;   // default:0
        public string	limitMsg = string.Empty;   // default:string.Empty
        /// <summary>
        /// limitTime is the only 64-bit field here.
        /// </summary>
        public long	limitTime;   // default:0
        public string	startScenario = string.Empty;   // default:string.Empty
    }
}
