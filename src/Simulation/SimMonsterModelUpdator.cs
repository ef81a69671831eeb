/*
 * Wraps a monster model so its loading update can be driven externally, doing nothing when the
 * model is null.
 */
using DRAROTEC;

namespace Simulation {

    public class SimMonsterModelUpdator {

        public SimMonsterModelUpdator(SimUIMonsterModel monsterModel) {
            monsterModel_ = monsterModel;
        }

        public void UpdateLoading() {
            if(monsterModel_ != null) {
                monsterModel_.UpdateLoading();
            }
        }

        SimUIMonsterModel monsterModel_;

    }

}
