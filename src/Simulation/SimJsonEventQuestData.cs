/*
 * Holds one event quest: ids, display text, lock state with its unlock item and hour values, and
 * two flags. Its SimJsonQuestData array starts empty rather than null.
 */
namespace Simulation {
    public class SimJsonEventQuestData {
        public int	eventQuestId;   // default:0
        public int	eventType;   // default:0
        public int	bannerId;   // default:0
        public string	title = string.Empty;   // default:string.Empty
        public string	limit = string.Empty;   // default:string.Empty
        public bool	isLock;   // default:false
        public int	unlockItemId;   // default:0
        public int	unlockItemNum;   // default:0
        public int	unlockHour;   // default:0
        public SimJsonQuestData[]	questData = new SimJsonQuestData[0];
        public bool	hasCompReward;   // default:false
        public bool	mark;   // default:false
    }
}
