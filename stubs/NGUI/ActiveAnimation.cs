// Stand-in for the UI library's ActiveAnimation: plays an animation clip forward or backward and calls its finished handlers at the end.
using System.Collections.Generic;
using UnityEngine;
using AnimationOrTween;

public class ActiveAnimation : MonoBehaviour
{
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	Animation mAnim;
	string mClip;
	Direction mLastDirection = Direction.Toggle;
	bool mPlaying;

	public bool isPlaying { get { return mPlaying && enabled; } }

	// The engine runs the clip's time; once no chosen clip is still running, the finished handlers are called.
	protected void Update()
	{
		if (!mPlaying) return;
		if (mAnim != null)
		{
			foreach (AnimationState state in mAnim)
			{
				if (!string.IsNullOrEmpty(mClip) && state.name != mClip) continue;
				if (state.enabled && (state.speed > 0f ? state.time < state.length : state.time > 0f)) return;
			}
		}

		mPlaying = false;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	void Play(string clipName, Direction playDirection)
	{
		if (playDirection == Direction.Toggle)
			playDirection = (mLastDirection != Direction.Forward) ? Direction.Forward : Direction.Reverse;
		mLastDirection = playDirection;
		mClip = clipName;

		foreach (AnimationState state in mAnim)
		{
			if (!string.IsNullOrEmpty(clipName) && state.name != clipName) continue;
			// Time and speed are set while the state is held, so it is not taken as run out between the two.
			bool playing = state.enabled;
			state.enabled = false;
			float speed = Mathf.Abs(state.speed);
			if (speed == 0f) speed = 1f;
			state.speed = speed * (int)playDirection;
			if (playDirection == Direction.Reverse && state.time == 0f) state.time = state.length;
			else if (playDirection == Direction.Forward && state.time >= state.length) state.time = 0f;
			state.enabled = playing;
		}
		mPlaying = true;
		enabled = true;
	}

	static ActiveAnimation Attach(Animation anim)
	{
		ActiveAnimation aa = anim.GetComponent<ActiveAnimation>();
		if (aa == null) aa = anim.gameObject.AddComponent<ActiveAnimation>();
		aa.mAnim = anim;
		aa.onFinished.Clear();
		return aa;
	}

	static public ActiveAnimation Play(Animation anim, string clipName, Direction playDirection)
	{
		if (anim == null) return null;
		if (string.IsNullOrEmpty(clipName)) anim.Play();
		else anim.Play(clipName);
		ActiveAnimation aa = Attach(anim);
		aa.Play(clipName, playDirection);
		return aa;
	}

	static public ActiveAnimation Play(Animation anim, Direction playDirection)
	{
		return Play(anim, null, playDirection);
	}

	// As Play, but the engine blends into the clip over the fade time.
	static public ActiveAnimation CrossFade(Animation anim, string clipName, float fadeLength, Direction playDirection)
	{
		if (anim == null) return null;
		anim.CrossFade(clipName, fadeLength);
		ActiveAnimation aa = Attach(anim);
		aa.Play(clipName, playDirection);
		return aa;
	}
}
