/*
 * Looks up the transition parameter of an event mission by id, returning 0 when the mission data
 * is missing or no mission matches.
 */
using UnityEngine;
using DRAROTEC;
using System.Timers;

namespace Simulation {
    public class SimMissionUtil {

        public static int GetTransitionParam( int MissionId ) {
            if ( SimParamManager.jsonMission == null )
                return 0;
            if ( SimParamManager.jsonMission.eventMission == null )
                return 0;
            foreach ( var mission in SimParamManager.jsonMission.eventMission.mission ) {
                // A null entry ends the search with 0, so missions listed after it are never
                // checked.
                if ( mission == null )
                    return 0;
                if ( mission.missionId == MissionId )
                    return mission.transitionParam;

            }
            return 0;
        }

    }
}
