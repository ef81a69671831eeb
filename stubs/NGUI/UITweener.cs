// Stand-in for the UI library's UITweener: the base of the tweens. Each frame it moves its factor over the duration on the engine's time, samples its value and, when done, calls its finished handlers.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	static public UITweener current;

	public enum Method
	{
		Linear,
		EaseOut,
		BounceIn,
	}

	public Method method = Method.Linear;
	public float delay = 0f;
	public float duration = 1f;

	// When above zero, each frame advances by this much instead of the frame's own time.
	public float overrideDeltaTime = 0f;

	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted = false;
	float mStartTime = 0f;
	float mDuration = 0f;
	float mAmountPerDelta = 1000f;
	float mFactor = 0f;

	float amountPerDelta
	{
		get
		{
			if (mDuration != duration)
			{
				mDuration = duration;
				mAmountPerDelta = Mathf.Abs((duration > 0f) ? 1f / duration : 1000f) * (mAmountPerDelta < 0f ? -1f : 1f);
			}
			return mAmountPerDelta;
		}
	}

	protected void Update()
	{
		float delta = overrideDeltaTime > 0f ? overrideDeltaTime : Time.unscaledDeltaTime;
		float time = Time.unscaledTime;

		if (!mStarted)
		{
			mStarted = true;
			mStartTime = time + delay;
		}
		if (time < mStartTime) return;

		mFactor += amountPerDelta * delta;

		if (duration == 0f || mFactor > 1f || mFactor < 0f)
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;

			if (current == null)
			{
				current = this;
				EventDelegate.Execute(onFinished);
				current = null;
			}
		}
		else Sample(mFactor, false);
	}

	public void SetOnFinished(EventDelegate.Callback del)
	{
		EventDelegate.Set(onFinished, del);
	}

	// Applies the eased factor to the tweened value.
	public void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);

		if (method == Method.EaseOut)
		{
			val = Mathf.Sin(0.5f * Mathf.PI * val);
		}
		else if (method == Method.BounceIn)
		{
			val = BounceLogic(val);
		}

		OnUpdate(val, isFinished);
	}

	// The bounce curve: a parabola rising to 1, then three ever smaller arcs that each start and end at 1.
	float BounceLogic(float val)
	{
		const float k = 7.5625f;
		if (val < 1f / 2.75f) return k * val * val;
		if (val < 2f / 2.75f) { val -= 1.5f / 2.75f; return k * val * val + 0.75f; }
		if (val < 2.5f / 2.75f) { val -= 2.25f / 2.75f; return k * val * val + 0.9375f; }
		val -= 2.625f / 2.75f;
		return k * val * val + 0.984375f;
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	// The tween of type T on the object, added if missing, set to run once from the start over the duration.
	static public T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mAmountPerDelta = Mathf.Abs(comp.amountPerDelta);
		comp.enabled = true;
		return comp;
	}

	public virtual void SetStartToCurrentValue() { }

	public virtual void SetEndToCurrentValue() { }
}
