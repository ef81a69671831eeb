/*
 * Fills a tutorial deck detail panel from deck data. Setup instantiates one deck cell under
 * _trsPlayer and passes it the deck, then writes each hunter's total power, HP and power into the
 * matching DeckPlayer label group.
 */
using UnityEngine;

namespace Simulation
{
//
// シミュレーション　共用　チュートリアル詳細パネル
//
	public class SimUITutorialDeck : MonoBehaviour
	{
		private SimUICellQuestDeck			cellDecks_;				// カード生成用インスタンス
		private bool						setup_;
		private int							deckId_;
		[SerializeField] private DeckPlayer[]	_players;
		[SerializeField] private Transform	_trsPlayer;
		[SerializeField] private UIScrollView	_scrollView;
		[SerializeField] private Animation	_inAnimation;

// プロパティ
		public int						deckId			{ get { return deckId_; } }
		public UIScrollView				scrollView		{ get { return _scrollView; } }
		public Animation				inAnimation		{ get { return _inAnimation; } }
		public SimUICellQuestDeck		cellDecks		{ get { return cellDecks_; } }

		/// <summary>
		/// _players must have at least as many entries as decckData.hunterData, because hunters
		/// fill the entries in order starting at index 0.
		/// </summary>
		public void Setup(GameObject prefabCell, SimJsonDeckData decckData)
		{
			GameObject objCell	= DRAROTEC.SysGameObjectExtension.InstantiateAsChild(prefabCell, _trsPlayer);
			cellDecks_			= objCell.GetComponent<SimUICellQuestDeck>();
			cellDecks_.SetupDeck(decckData);

			int tmpHunterId		= 0;
			foreach(var hunterData in decckData.hunterData)
			{
				_players[tmpHunterId].Setup(hunterData);
				tmpHunterId++;
			}
		}

		/// <summary>
		/// Clears only the cell reference; the instantiated cell object stays in the hierarchy.
		/// </summary>
		public void releaseData_()
		{
			cellDecks_			= null;
		}

		/// <summary>
		/// One inspector-assigned group of three labels per hunter slot; both Setup overloads end
		/// in the hunter overload.
		/// </summary>
		[System.Serializable]
		class DeckPlayer
		{
			public UILabel			_labelTotalPower;
			public UILabel			_labelHp;
			public UILabel			_labelPower;

			public void Setup(SimJsonPlayerData player)
			{
				Setup(player.hunter);
			}

			public void Setup(SimJsonHunterData hunter)
			{
				_labelTotalPower.text	= hunter.totalPower.ToString();
				_labelHp.text			= hunter.hp.ToString();
				_labelPower.text		= hunter.power.ToString();
			}
		}
	}
}
