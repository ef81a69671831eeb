/*
 * Shows one deck in the quest deck selection: it keeps the deck data last given and configures
 * each serialized hunter model from it. Setup treats every model the same way, while SetupDeck
 * uses Setup for the first model and SetupDeckSelect for the rest. Both read deckData.hunterData
 * by model index, so the data must hold at least as many hunters as there are models.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
/// <summary>クエスト選択用デッキセル操作クラス</summary>
public class SimUICellQuestDeck : MonoBehaviour
{
	// ----------------------------
	// インスペクタ設定
	// ----------------------------
	/// <summary>ハンターモデル群</summary>
	[SerializeField]
	private SimUIHunterModel[]						_hunterModels			= null;

	// ----------------------------
	// private変数群
	// ----------------------------
	/// <summary>表示しているデッキ</summary>
	private SimJsonDeckData							deckData_				= null;


	/// <summary>デッキデータ</summary>
	public SimJsonDeckData							deckData
	{
		get{ return( deckData_ ); }
	}
	/// <summary>ハンターモデル群</summary>
	public SimUIHunterModel[]						hunterModels
	{
		get{ return( _hunterModels ); }
	}

	// ----------------------------
	// 初期化&後始末
	// ----------------------------
	/// <summary>表示内容の初期化</summary>
	public void	Setup( SimJsonDeckData deckData )
	{
		// 値の保持
		deckData_						= deckData;
		// ハンターモデル
		for( int idxMaster = 0; idxMaster < _hunterModels.Length; ++idxMaster )
		{
			// Every model is drawn on culling layer 0; the friend model in SimUIQuestDeckSelect
			// uses layer 1.
			_hunterModels[idxMaster].Setup( deckData.hunterData[idxMaster], SimHunterUtil.GetCullingLayerName( 0 ) );
		}
	}

	public void	SetupDeck( SimJsonDeckData deckData )
	{
		// 値の保持
		deckData_						= deckData;
		// ハンターモデル
		for( int idxMaster = 0; idxMaster < _hunterModels.Length; ++idxMaster )
		{
			// Only the first model gets the full Setup; the others get the deck-select form.
			if( idxMaster == 0 )
			{
				_hunterModels[idxMaster].Setup( deckData.hunterData[idxMaster], SimHunterUtil.GetCullingLayerName( 0 ) );
			}
			else
			{
				_hunterModels[idxMaster].SetupDeckSelect( deckData.hunterData[idxMaster], SimHunterUtil.GetCullingLayerName( 0 ) );
			}
		}
	}

	/// <summary>表示データの後始末を任意に行う</summary>
	public void	releaseData_()
	{
	}
}
}
