// Stand-in for the engine's UnityEngine.Animator: plays the states of an animation state machine. The machine
// itself is an engine asset, so the stand-in only keeps the state last played; a trigger moves nothing.

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		string state_ = "";

		public void Play(string stateName) { state_ = stateName ?? ""; }

		public void SetTrigger(string name) { }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state_); }
	}
}
