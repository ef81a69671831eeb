/*
 * Tweens the alpha of every UIRect under this object, writing the same value to each; reading the
 * value returns the first rect's alpha, or 1 if there are none.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Support/Tween Alpha Recursive")]
public class TweenAlphaRecursive : UITweener {
	/// <summary>
	/// Filled once on first access, so rects added under the object later are not tweened.
	/// </summary>
	UIRect[] mRects;

	public UIRect[] cachedRects {
		get {
			if (mRects == null)
				mRects = GetComponentsInChildren<UIRect>();
			return mRects;
		}
	}

	[System.Obsolete("Use 'value' instead")]
	public float alpha { get { return this.value; } set { this.value = value; } }

	public float value {
		get {
			return cachedRects.Length > 0 ? cachedRects[0].alpha : 1f;
		}
		set {
			foreach(UIRect uiRect in cachedRects) {
				uiRect.alpha = value;
			}

		}
	}

	[Range(0f, 1f)] public float from = 1f;
	[Range(0f, 1f)] public float to = 1f;

	protected override void OnUpdate (float factor, bool isFinished) { this.value = Mathf.Lerp(from, to, factor); }

	static public TweenAlphaRecursive Begin (GameObject go, float duration, float alphaFrom, float alphaTo)
	{
		TweenAlphaRecursive comp = UITweener.Begin<TweenAlphaRecursive>(go, duration);
		comp.from = alphaFrom;
		comp.to = alphaTo;

		// A zero or negative duration applies the end alpha at once and disables the tween.
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}



	public override void SetStartToCurrentValue () { from = this.value; }
	public override void SetEndToCurrentValue () { to = this.value; }
}
