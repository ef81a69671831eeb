/*
 * Holds the event quest list reply: result code, message, hash, status, key counts and two event
 * flags. Its SimJsonEventQuestData array starts empty.
 */
namespace Simulation {
    public class SimJsonEventQuestList {
        public int	res;   // default:0
        public string	msg = string.Empty;    // default:string.Empty
        public string	hash = string.Empty;    // default:string.Empty
        public int	stat;   // default:0
        public int	goldKey;   // default:0
        public int	platinaKey;   // default:0
        public SimJsonEventQuestData[]	questData = new SimJsonEventQuestData[0];
        public bool	regionQuest;   // default:false
        public bool	rankingEvent;   // default:false
    }
}
