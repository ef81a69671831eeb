// Stand-in for the UI library's UITexture: a widget showing a whole texture. Drawing is plain.
using UnityEngine;

public class UITexture : UIWidget
{
	[SerializeField] Texture mTexture;
	[SerializeField] Material mMat;

	public override Texture mainTexture
	{
		get { return mTexture != null ? mTexture : mMat != null ? mMat.mainTexture : null; }
		set { if (mTexture != value) { mTexture = value; MarkAsChanged(); } }
	}

	public override Material material
	{
		get { return mMat; }
		set { if (mMat != value) { mMat = value; MarkAsChanged(); } }
	}
}
