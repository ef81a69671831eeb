// Stand-in for the UI library's TweenAlpha: fades the alpha of its object's widget or panel.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIRect mRect;

	public float value
	{
		get
		{
			if (mRect == null) mRect = GetComponent<UIRect>();
			return mRect != null ? mRect.alpha : 1f;
		}
		set
		{
			if (mRect == null) mRect = GetComponent<UIRect>();
			if (mRect != null) mRect.alpha = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

	// Starts from the current alpha.
	static public TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
		comp.from = comp.value;
		comp.to = alpha;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
