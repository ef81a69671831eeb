/*
 * Holds the event mission array, which starts empty, and a tutorial mission id.
 */
namespace Simulation {
    public class SimJsonEventMissionData {
        public SimJsonEventMissionItemData[]	mission = new SimJsonEventMissionItemData[0];
        public int	tutorialMissionId;   // default:0
    }
}
