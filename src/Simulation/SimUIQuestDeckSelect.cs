/*
 * Builds and drives the quest deck carousel. Setup instantiates one SimUICellQuestDeck per deck
 * under _trsPlayer, starting with the user's current deck and wrapping around, and fills the
 * friend display when a helper is given. Each frame Update reads the cell that UICenterOnChild has
 * centred and passes its deck to updateDisplay_, which refreshes the hunter stat labels and deck
 * number only when the deck id changes. Scroll moves the centre by a signed number of cells with
 * wraparound, and changeDeckDisplay_ forces new data into the labels and the matching cell. Scroll
 * and Update do nothing until Setup has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
/// <summary>クエスト選択用デッキ操作クラス</summary>
public class SimUIQuestDeckSelect : MonoBehaviour
{
	// ----------------------------
	// インスペクタ設定
	// ----------------------------
	[Serializable]
	private class DeckPlayer
	{
		/// <summary>ハンターの総合力</summary>
		public UILabel _labelTotalPower = null;
		/// <summary>ハンターのHP</summary>
		public UILabel _labelHp = null;
		/// <summary>ハンターの攻撃力</summary>
		public UILabel _labelPower = null;

		/// <summary>
		/// A player entry shows the stats of its hunter.
		/// </summary>
		public void Setup( SimJsonPlayerData player )
		{
			Setup( player.hunter );
		}

		public void Setup( SimJsonHunterData hunter )
		{
			// Each label shows the raw number as text.
			_labelTotalPower.text = hunter.totalPower.ToString();
			_labelHp.text = hunter.hp.ToString();
			_labelPower.text = hunter.power.ToString();
		}
	}
	/// <summary>デッキ操作クラス一覧</summary>
	[SerializeField]
	private DeckPlayer[]		_players		= null;
	/// <summary>デッキ（フレンド）</summary>
	[SerializeField]
	DeckPlayer					_friend			= null;

	/// <summary>デッキ番号</summary>
	[SerializeField]
	private DRAROTEC.SysUILabelSetter _labelNumDeck = null;
	/// <summary>デッキ番号設定用</summary>
	[SerializeField]
	private UILabel				_labelCurrentNumDeck	= null;

	/// <summary>プレハブ参照用トランスフォーム</summary>
	[SerializeField]
	private Transform			_trsPlayer		= null;

	/// <summary>セットアップ済みかどうか</summary>
	private bool setup_ = false;

	/// <summary>クエストカスタマイズデッキセル参照リスト</summary>
	private List<SimUICellQuestDeck> cellDecks_ = new List<SimUICellQuestDeck>();

	/// <summary>デッキ番号</summary>
	private int		deckId_			= 0;

	/// <summary>デッキ番号</summary>
	public int	deckId
	{
		get{ return( deckId_ ); }
	}

	/// <summary>フレンドのハンターモデル</summary>
	[SerializeField]	
	private SimUIHunterModel	_hunterFriend		= null;

	/// <summary>中央のオブジェクト参照用コンポーネント</summary>
	[SerializeField]
	private UICenterOnChild		_centerOnChild		= null;

	/// <summary>左ボタン</summary>
	[SerializeField]
	private SimUIButton			_buttonLeft			= null;
	/// <summary>右ボタン</summary>
	[SerializeField]
	private SimUIButton			_buttonRight		= null;

	/// <summary>スクロールビュー</summary>
	[SerializeField]
	private UIScrollView		_scrollView			= null;

	// クエスト制限
	[SerializeField] private SimUIQuestLimitation _questLimitation;

	// ----------------------------
	// プロパティ群
	// ----------------------------

	/// <summary>左ボタン</summary>
	public SimUIButton	buttonLeft
	{
		get{ return( _buttonLeft ); }
	}
	/// <summary>右ボタン</summary>
	public SimUIButton	buttonRight
	{
		get{ return( _buttonRight ); }
	}

	/// <summary>スクロールビュー</summary>
	public UIScrollView scrollView
	{
		get{ return( _scrollView ); }
	}

	/// <summary>クエストカスタマイズデッキセルリスト</summary>
	public List<SimUICellQuestDeck>	cellDecks
	{
		get{ return( cellDecks_ ); }
	}

	/// <summary>クエスト条件を設定</summary>
	public void SetupQuestLimitation(SimJsonQuestQualifyData jsonData)
	{
		_questLimitation.Setup(jsonData);
	}
	
	// ----------------------------
	// 初期化&後始末
	// ----------------------------
	
	/// <summary>表示内容の初期化</summary>
	public void	Setup( GameObject prefabCell, SimJsonPlayerData helper = null )
	{
		// 現在選択しているデッキの番号
		int deckNo	= SimParamManager.jsonHome.userParam.deckNo;
		// 全デッキ分生成
		for( int num = 0; num < SimParamManager.jsonDeckDatas.Length; ++num )
		{
			// デッキ表示セル生成
			SimUICellQuestDeck cellDeck = prefabCell.InstantiateAsChild( _trsPlayer ).GetComponent<SimUICellQuestDeck>();
			// 表示内容の設定
			cellDeck.Setup( SimParamManager.jsonDeckDatas[deckNo - 1] );
			// 管理リストに登録
			cellDecks_.Add( cellDeck );
			// デッキ番号の増加
			++deckNo;
			// デッキ数を超えてたら一番最初のデッキに切り替え
			if( SimParamManager.jsonDeckDatas.Length < deckNo )
			{
				// Wraps the deck number after the last deck, e.g. with 3 decks and current deckNo
				// 2 the cells show decks 2, 3, then 1.
				deckNo		= 1;
			}
		}
		// 現在選択しているデッキを最初の表示にする
		updateDisplay_( SimParamManager.jsonDeckDatas[SimParamManager.jsonHome.userParam.deckNo - 1] );

		// フレンド
		if( _hunterFriend != null && helper != null )
		{
			// The friend's model uses culling layer 1, separate from the deck hunters on layer 0.
			_hunterFriend.Setup( helper, SimHunterUtil.GetCullingLayerName( 1 ) );
			_friend.Setup( helper );
		}

		// Set last, so Scroll and Update ignore calls until all cells exist.
		setup_ = true;
	}

	// ------------------------------
	// 公開メソッド群
	// ------------------------------
	/// <summary>スクロールを行う(numScroll = プラスで右に / マイナスで左に)</summary>
	public void	Scroll( int numScroll )
	{
		if( !setup_ )	return;

		// Stays 0 when nothing is centred or the centred object is not a deck cell; if the cell is
		// not in the list, the search leaves it equal to Count.
		int centerIndex	= 0;
		GameObject centered	= _centerOnChild.centeredObject;
		// 中央にオブジェクトがある場合 
		if( centered != null)
		{
			SimUICellQuestDeck cellDeck	= centered.GetComponent<SimUICellQuestDeck>();
			if( cellDeck != null)
			{
				// 中央にあるデッキの配列番号を探す
				for( centerIndex = 0; centerIndex < cellDecks_.Count; ++centerIndex )
				{
					if( cellDecks_[centerIndex] == cellDeck )
					{
						break;
					}
				}
			}
		}

		// 該当デッキを中央に表示する
		centerIndex	= (centerIndex + numScroll) % cellDecks_.Count;
		// C# % keeps the sign of the dividend, so negatives are shifted up, e.g. 4 cells, centre 0
		// and numScroll -1 give -1 % 4 = -1, then 3.
		while( 0 > centerIndex )
		{
			centerIndex += cellDecks_.Count;
		}
		while( cellDecks_.Count <= centerIndex )
		{
			centerIndex -= cellDecks_.Count;
		}
		// The carousel then moves, and Update picks up the new centre on a later frame.
		_centerOnChild.CenterOn( cellDecks_[centerIndex].transform );
	}

	/// <summary>表示データの後始末を任意に行う</summary>
	public void	releaseData_()
	{
	}

	// -------------
	// 毎フレーム処理
	// -------------
	public void	Update()
	{
		// Update polls every frame; updateDisplay_ returns early for an unchanged deck id, so most
		// frames do no label work.
		if( !setup_ )	return;
		// =============
		// 中央切り替えを監視して変更に対して処理を行う
		GameObject center = _centerOnChild.centeredObject;
		if( center == null )	return;

		SimUICellQuestDeck cellDeck = center.GetComponent<SimUICellQuestDeck>();
		if( cellDeck == null )	return;
		
		SimJsonDeckData deckData = cellDeck.deckData;
		if( deckData == null )	return;

		updateDisplay_( deckData );
	}

	/// <summary>表示の更新</summary>
	public void	updateDisplay_( SimJsonDeckData deckData )
	{
		// データがない時は処理しない
		if( deckData == null )	return;

		// 変更が無い場合
		if( deckId_ == deckData.deckId )	return;

		// Stored first, so the next Update with the same centred deck returns early.
		deckId_	= deckData.deckId;

		// プレイヤーの選択肢
		for( int numDeckPlayer = System.Math.Min( _players.Length, deckData.hunterData.Length ), idx = 0; idx < numDeckPlayer; ++idx )
		{
			// Only the smaller of the label entries and the deck's hunters is filled; any
			// remaining entries keep old text.
			_players[idx].Setup( deckData.hunterData[idx] );
		}
		// 番号表示の更新
		_labelCurrentNumDeck.text				= deckId_.ToString() + "/" + cellDecks_.Count;
		// デッキ番号へ
		_labelNumDeck.SetArgs( new string[]{ deckId_.ToString() } );
	}

	// ------------------
	// デッキ表示を指定データで更新
	// ------------------
	
	public void	changeDeckDisplay_( SimJsonDeckData deckData )
	{
		// データがない時は処理しない
		if( deckData == null )	return;

		// Unlike updateDisplay_ there is no unchanged-id check, so the data is always applied.
		deckId_	= deckData.deckId;

		// プレイヤーの選択肢
		for( int numDeckPlayer = System.Math.Min( _players.Length, deckData.hunterData.Length ), idx = 0; idx < numDeckPlayer; ++idx )
		{
			_players[idx].Setup( deckData.hunterData[idx] );
		}
		// 対象のデッキを編集
		for( int num = 0; num < SimParamManager.jsonDeckDatas.Length; ++num )
		{
			// The loop is bounded by the deck count, which equals the number of cells Setup
			// created; only the first cell with the same id is re-set.
			if( cellDecks_[num].deckData.deckId == deckId_ )
			{
				cellDecks_[num].Setup( deckData );	
				break;
			}
		}
		// 番号表示の更新
		_labelCurrentNumDeck.text				= deckId_.ToString() + "/" + cellDecks_.Count;
		// デッキ番号へ
		_labelNumDeck.SetArgs( new string[]{ deckId_.ToString() } );	
	}
}
}
