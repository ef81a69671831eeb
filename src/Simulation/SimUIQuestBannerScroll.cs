/*
 * Exposes the serialized scroll banner through a read-only property for other quest selection
 * code.
 */
using UnityEngine;

namespace Simulation
{
/// <summary>クエスト選択用バナースクロール操作クラス</summary>
public class SimUIQuestBannerScroll : MonoBehaviour
{
	// ----------------------------
	// インスペクタ設定
	// ----------------------------
	/// <summary>バナースクロール</summary>
	[SerializeField]
	private SimUIScrollBanner				_scrollBanner		= null;


	// ----------------------------
	// プロパティ群
	// ----------------------------
	/// <summary>バナースクロール</summary>
	public SimUIScrollBanner				scrollBanner
	{
		get{ return( _scrollBanner ); }
	}
}
}
