// Stand-in for the engine's UnityEngine.Animation: plays named clips (legacy animation). Nothing is posed;
// the component keeps its clips and their states, whose times run on the stand-in's Time.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states_ = new List<AnimationState>();
		readonly Queue<string> queued_ = new Queue<string>();

		AnimationClip clip_;
		// The default clip; as on a prefab, it is also one of the component's named states.
		public AnimationClip clip
		{
			get { return clip_; }
			set { clip_ = value; if (value != null && this[value.name] == null) states_.Add(new AnimationState(value.name, value)); }
		}
		public bool playAutomatically { get; set; } = true;
		public AnimationCullingType cullingType { get; set; }

		public AnimationState this[string name]
		{
			get { return states_.Find(s => s.name == name); }
		}

		public IEnumerator GetEnumerator() { return states_.ToArray().GetEnumerator(); }

		public bool isPlaying
		{
			get
			{
				Advance();
				foreach (var state in states_)
					if (!state.Finished) return true;
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			Advance();
			var state = this[name];
			return state != null && !state.Finished;
		}

		public bool Play()
		{
			return clip != null && Play(clip.name);
		}

		// Plays the named clip from where its state stands and stops the others; false for a clip it does not hold.
		public bool Play(string animation)
		{
			var state = this[animation];
			if (state == null) return false;
			foreach (var other in states_)
				if (other != state) other.enabled = false;
			state.enabled = true;
			return true;
		}

		// Nothing is blended: a cross-fade is a play.
		public void CrossFade(string animation, float fadeLength) { Play(animation); }

		// Plays the clip once the others have stopped.
		public AnimationState PlayQueued(string animation)
		{
			var state = this[animation];
			if (state == null) return null;
			if (isPlaying) queued_.Enqueue(animation);
			else Play(animation);
			return state;
		}

		public void Stop()
		{
			queued_.Clear();
			foreach (var state in states_)
			{
				state.enabled = false;
				state.time = 0f;
			}
		}

		public void Rewind()
		{
			foreach (var state in states_) state.time = 0f;
		}

		void Advance()
		{
			if (queued_.Count == 0) return;
			foreach (var state in states_)
				if (!state.Finished) return;
			Play(queued_.Dequeue());
		}
	}
}
