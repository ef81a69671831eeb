/*
 * Holds badge data as nine public int fields and four public bool fields, which
 * SimJsonBadgeDataSerializer reads and writes as one JSON key per field.
 */
namespace Simulation
{
    public class SimJsonBadgeData {
        public int eventMission;
        public int missionReward;
        public bool eventQuest;
        public int newMonster;
        public int fp;
        public bool shop;
        public int friendRequest;
        public bool isFree;
        public int freeTime;
        public bool isInvasion;
        public int invasionTime;
        public int missionNo;
        public int gift;
    }
}
