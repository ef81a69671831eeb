/*
 * Draws a non-negative integer with digit sprites from an NGUI atlas. The digits 0–9 must be ten
 * consecutive atlas entries, starting at the sprite named zeroName. Each setter calls
 * ProcessNumber, which splits the number into digit sprites with the least significant digit first
 * and sets the scale and widget size. OnFill then emits one quad per digit, left to right. The
 * zero index is cached and is cleared when zeroName changes or the widget is marked changed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sprite-based number display. Faster than using UILabel, and more versatile.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/NGUI Number")]
public class UINumber : UIWidget
{
	[HideInInspector][SerializeField] UIAtlas mAtlas;
	[SerializeField][HideInInspector] string mZeroName;
	[SerializeField][HideInInspector] int mFontSize;
	[SerializeField][HideInInspector] int mNumber;
	[SerializeField][HideInInspector] int mSpacing;

	/// <summary>
	/// Digit sprites, least significant digit first.
	/// </summary>
	List<UISpriteData> mSpriteList = new List<UISpriteData>();
	/// <summary>
	/// -1 means the zero sprite has not been looked up yet.
	/// </summary>
	int mZeroIndex = -1;
	/// <summary>
	/// Ratio of the target font size to the zero sprite's height.
	/// </summary>
	float mFontScale = 1f;

	public override Material material { get { return (mAtlas != null) ? mAtlas.spriteMaterial : null; } }

	public UIAtlas atlas
	{
		get
		{
			return mAtlas;
		}
		set
		{
			if (mAtlas != value)
			{
				RemoveFromPanel();
				mAtlas = value;
				// Reassigning zeroName clears the cached index so it is looked up again in the new
				// atlas.
				zeroName = mZeroName;
				mSpriteList.Clear();
				ProcessNumber();
			}
		}
	}

	public string zeroName
	{
		get
		{
			return mZeroName;
		}
		set
		{
			mZeroName = string.IsNullOrEmpty(value) ? string.Empty : value;
			mZeroIndex = -1;
		}
	}

	/// <summary>
	/// Height of the zero sprite, or 0 when invalid; ProcessNumber does nothing on 0.
	/// </summary>
	public int baseSize { get { return isValid ? mAtlas.spriteList[mZeroIndex].height : 0; } }

	public int fontSize
	{
		get
		{
			return mFontSize;
		}
		set
		{
			if (mFontSize != value)
			{
				mFontSize = value;
				ProcessNumber();
			}
		}
	}

	public int number
	{
		get
		{
			return mNumber;
		}
		set
		{
			if (mNumber != value)
			{
				mNumber = value;
				ProcessNumber();
			}
		}
	}

	public int spacing
	{
		get
		{
			return mSpacing;
		}
		set
		{
			if (mSpacing != value)
			{
				mSpacing = value;
				ProcessNumber();
			}
		}
	}

	/// <summary>
	/// The zero sprite must be found and nine more sprites must follow it. For example, zero at
	/// index 5 needs at least 15 sprites.
	/// </summary>
	public bool isValid { get { return (GetZeroIndex() >= 0 && mZeroIndex + 10 <= mAtlas.spriteList.Count); } }

	protected override void OnUpdate()
	{
		base.OnUpdate();
		if (mChanged) mZeroIndex = -1;
	}

	/// <summary>
	/// Rebuild the texture list each time.
	/// </summary>

	override public void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		// The list stays empty until ProcessNumber succeeds with a valid atlas.
		if (mSpriteList.Count == 0) return;

		Color c = color;
		c.a = finalAlpha;
		Color32 uc = (atlas.premultipliedAlpha) ? NGUITools.ApplyPMA(c) : c;
		Vector2 pivotOffset = this.pivotOffset;
		
		// Starts from the widget's lower-left corner, offset by the pivot.
		float x = -pivotOffset.x * mWidth;
		float y = -pivotOffset.y * mHeight;
		float xSpacing = spacing;

		// Walking the list backward puts the most significant digit on the left.
		for (int i = mSpriteList.Count - 1; i >= 0; --i)
		{
			UISpriteData sd = mSpriteList[i];

			float fw = sd.width * mFontScale;
			// Every quad uses the widget height, which ProcessNumber sets to the font size.
			float fh = height;

			float x0 = x;
			float y0 = y;
			float x1 = x0 + fw;
			float y1 = y0 + fh;

			Rect rect = new Rect(sd.x, sd.y, sd.width, sd.height);
			rect = NGUIMath.ConvertToTexCoords(rect, mAtlas.texture.width, mAtlas.texture.height);

			verts.Add(new Vector3(x0, y0));
			verts.Add(new Vector3(x0, y1));
			verts.Add(new Vector3(x1, y1));
			verts.Add(new Vector3(x1, y0));

			uvs.Add(new Vector2(rect.xMin, rect.yMin));
			uvs.Add(new Vector2(rect.xMin, rect.yMax));
			uvs.Add(new Vector2(rect.xMax, rect.yMax));
			uvs.Add(new Vector2(rect.xMax, rect.yMin));

			cols.Add(uc);
			cols.Add(uc);
			cols.Add(uc);
			cols.Add(uc);

			// Each quad advances x by its own width plus spacing.
			x = x1 + xSpacing;
		}
	}

	/// <summary>
	/// Convert the number into a list of sprites.
	/// </summary>

	void ProcessNumber()
	{
		int size = baseSize;
		if (size == 0) return;

		// A fontSize of 0 or less keeps the native height. For example, with size 32 and fontSize
		// 16 the scale is 0.5.
		int fs = (fontSize > 0) ? fontSize : size;
		mFontScale = (float)fs / size;
		mSpriteList.Clear();
		int value = number;

		// Zero needs its own case because the loop below would add nothing. A negative value also
		// adds nothing and gives zero width.
		if (value == 0)
		{
			mSpriteList.Add(mAtlas.spriteList[mZeroIndex]);
		}
		else
		{
			while (value > 0)
			{
				int n = value;
				value /= 10;
				// For 472: n=472, value=47, index=2; then 7; then 4, giving [2,7,4].
				int index = n - value * 10;
				mSpriteList.Add(mAtlas.spriteList[mZeroIndex + index]);
			}
		}

		int totalW = 0;

		foreach (var s in mSpriteList) totalW += s.width;

		// Set the size of this widget
		width = (int)(totalW * mFontScale);
		height = fs;

		int sc = mSpriteList.Count;
		// Spacing goes only between digits. For example, three digits 20 wide at scale 1 with
		// spacing 2 give 60 + 4 = 64.
		if (sc > 0) width += (sc - 1) * spacing;
		MarkAsChanged();
	}

	/// <summary>
	/// Retrieving the index of "0", as other numbers are simply +0 +1 +2 +3 etc from it.
	/// </summary>

	int GetZeroIndex ()
	{
		// Linear search by exact name; the result is cached until mZeroIndex is reset to -1.
		if (mZeroIndex < 0)
			mZeroIndex = (mAtlas != null && mAtlas.spriteList.Count > 0) ?
				mAtlas.spriteList.FindIndex(delegate(UISpriteData s)
			{
				return s.name.Equals(mZeroName);
			}) : -1;
		return mZeroIndex;
	}
}
