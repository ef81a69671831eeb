// Stand-in for the engine's UnityEngine.AnimationState: the playback state of one clip of an Animation.
// Its time runs on the stand-in's Time while it is enabled.
namespace UnityEngine
{
	public class AnimationState
	{
		float time_;
		float speed_ = 1f;
		bool enabled_;
		float stamp_;
		WrapMode wrapMode_;

		internal AnimationState(string name, AnimationClip clip)
		{
			this.name = name;
			this.clip = clip;
			wrapMode_ = clip.wrapMode;
		}

		public string name { get; set; }
		public AnimationClip clip { get; private set; }
		public float length { get { return clip.length; } }

		public WrapMode wrapMode
		{
			get { return wrapMode_; }
			set { Settle(); wrapMode_ = value; }
		}

		public float speed
		{
			get { return speed_; }
			set { Settle(); speed_ = value; }
		}

		public bool enabled
		{
			get { Settle(); return enabled_; }
			set { Settle(); enabled_ = value; }
		}

		public float time
		{
			get { Settle(); return time_; }
			set { Settle(); time_ = value; }
		}

		// Past its end (or before its start when running backwards), a Once/Default clip stops and rewinds;
		// a ClampForever clip holds its last frame; a looping clip runs on.
		internal bool Finished
		{
			get
			{
				if (!enabled) return true;
				WrapMode mode = Mode;
				if (mode == WrapMode.Loop || mode == WrapMode.PingPong) return length <= 0f;
				return speed_ >= 0f ? time_ >= length : time_ <= 0f;
			}
		}

		// Default follows the clip, and the clip's Default plays once.
		WrapMode Mode
		{
			get
			{
				WrapMode mode = wrapMode_ == WrapMode.Default ? clip.wrapMode : wrapMode_;
				return mode == WrapMode.Default ? WrapMode.Once : mode;
			}
		}

		// Brings time up to the stand-in's Time.
		void Settle()
		{
			float now = Time.time;
			if (enabled_)
			{
				time_ += (now - stamp_) * speed_;
				WrapMode mode = Mode;
				if (mode == WrapMode.Once)
				{
					if ((speed_ > 0f && time_ >= length) || (speed_ < 0f && time_ <= 0f))
					{
						enabled_ = false;
						time_ = 0f;
					}
				}
				else if (mode == WrapMode.ClampForever)
				{
					time_ = Mathf.Clamp(time_, 0f, length);
				}
			}
			stamp_ = now;
		}
	}
}
