// Stand-in for the UI library's UIAtlas: a texture holding many sprites, with their list.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
	public Material spriteMaterial;
	public bool premultipliedAlpha;

	public Texture texture { get { return spriteMaterial != null ? spriteMaterial.mainTexture : null; } }
}
