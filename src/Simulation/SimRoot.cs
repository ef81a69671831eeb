/*
 * Starts the root sequence once: the first Update resets the time scale and picks
 * SimSeqFirstBattle for the START_HUNTER_TEST tutorial or SimSeqRoot otherwise. It then waits for
 * that sequence's request, destroys it and idles.
 */
namespace Simulation {
	using UnityEngine;
	using DRAROTEC;

	// ルート
	public class SimRoot : MonoBehaviour {
		int phase_;
		SysSequenceBase root_;
		void OnDestroy()
		{
			if(root_ != null) {
				root_.Destroy();
				root_ = null;
			}
		}
		
		void Update()
		{
			if(phase_ == 0) {
				Time.timeScale = 1.0f;

				if(SimParamManager.jsonLoginData != null && SimParamManager.jsonLoginData.nextTutorialId == TutorialDef.START_HUNTER_TEST) {
					root_ = new SimSeqFirstBattle();
				} else {
					root_ = new SimSeqRoot();
				}
				phase_ = 1;
			}
			if(phase_ == 1) {
				if(!root_.request.isDone) {
					return;
				}
				root_.Destroy();
				root_ = null;
				phase_ = 2;
			}
		}
	}
} // Simulation
