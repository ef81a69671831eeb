/*
 * Builds the competition rank list inside a scroll view, with rank cells, an arrow for the
 * player's position and friend name tags. Initialize must run first, because it creates the scroll
 * view and loads the cell prefab that AddCell uses. Rows are spaced by _verticalSize and offset by
 * SCROLL_POS. The arrow and friend tags are then moved within their row by progress between
 * rankUpPoint values, where one full rank band spans 160 units. AdjustArrow scrolls the view to
 * the arrow, which overrides an earlier ScrollAdjust.
 */
using UnityEngine;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
	public class SimUICompeRewardList : MonoBehaviour
	{
		private const float SCROLL_POS = -80.0f; //!ピッタリ合うように微調整
		
		private SimUIScrollView scrollView_ = null;
		
		/// <summary>
		/// Filled by AddCell and emptied by releaseIcons_.
		/// </summary>
		private List<SimUIHunterRankCell> cells_= new List<SimUIHunterRankCell>();

		private List<SimUIComeTopFriendName> friendRanks_ = new List<SimUIComeTopFriendName>();

		private GameObject prefabCell_ = null;

		/// <summary>
		/// Set by CreateArrow; AdjustArrow needs it to exist.
		/// </summary>
		private GameObject currentArrow_ = null;

		[SerializeField]
		private float _horizontalSize;

		[SerializeField]
		private float _verticalSize;

		[SerializeField]
		private bool _scrollHorizontal;

		[SerializeField]
		private int _numLine;

		public List<SimUIHunterRankCell> cells{
			get {return cells_;}
		}

		public SimUIScrollView simScrollView{
			get { return scrollView_;}
		}
		
		public void Initialize(SysUIPanel panel, SysUIPanelId panelId)
		{
			// Clears earlier cells and friend tags so Initialize can be called again. The scroll
			// view and cell prefab are made once and reused.
			releaseIcons_();
			
			if( scrollView_ == null )
			{
				GameObject prefabScrollView = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab");
				
				scrollView_ = prefabScrollView.InstantiateAsChild(this.transform).GetComponent<SimUIScrollView>();
				scrollView_.SetAnchor(panel.transform, SimUIScrollView.AnchorType.WithTab);
			}
			
			if( prefabCell_ == null )
			{
				prefabCell_ = SysResourceLoader.Load("Assets/Sim Assets/Interfaces/Prefabs/Compe/Top/HunterRankCell.prefab",SysResourceLoadType.Async).prefab;
			}
		}
		
		public SimUIHunterRankCell AddCell()
		{
			SimUIHunterRankCell cell = prefabCell_.InstantiateAsChild(scrollView_.scrollView.transform).GetComponent<SimUIHunterRankCell>();
			cells_.Add(cell);
			
			return cell;
		}
		
		public void Sort()
		{
			// Counts down from the cell count, so the first cell takes the largest index. With
			// three cells and one line, cells get indexes 3, 2 and 1, at y = -3.5, -2.5 and -1.5
			// times _verticalSize.
			int index = cells_.Count;
			foreach( SimUIHunterRankCell cell in cells_)
			{
				cell.gameObject.SetActive(true);
				cell.transform.SetLocalPosition(this.getLocalPosition_(index));
				index--;
			}
			
			scrollView_.ResetPosition();
		}

		public void ScrollAdjust(int num)
		{
			UIPanel panel = scrollView_.scrollView.GetComponent<UIPanel>();
			// Clearing the anchor targets keeps the panel's anchors from moving it away from the
			// position set below.
			panel.topAnchor.target = null;
			panel.bottomAnchor.target = null;
			panel.leftAnchor.target = null;
			panel.rightAnchor.target = null;
			
			Vector3 pos = scrollView_.scrollView.transform.localPosition;
			// With _verticalSize 100 and num 8, y = 800 + 80 = 880, and clipOffset.y becomes -880.
			// The position and clip offset move by opposite amounts.
			pos.Set(pos.x, _verticalSize * num - SCROLL_POS, pos.z);
		
			scrollView_.scrollView.transform.localPosition = pos;
			scrollView_.scrollView.GetComponent<UIPanel>().clipOffset = new Vector2(panel.clipOffset.x, (_verticalSize * num - SCROLL_POS) * -1.0f);
		}
		
		private void ScrollSetUp(Vector3 pos)
		{
			// Moves the content by the negated y, so an arrow at y = -500 scrolls the view to 500.
			scrollView_.scrollView.transform.localPosition = new Vector3( scrollView_.scrollView.transform.localPosition.x, pos.y * -1.0f, scrollView_.scrollView.transform.localPosition.z );
			
			UIPanel panel = scrollView_.scrollView.GetComponent<UIPanel>();
			scrollView_.scrollView.GetComponent<UIPanel>().clipOffset = new Vector2(panel.clipOffset.x, pos.y);
		}

		public void CreateArrow(int rank ,int exp)
		{
			GameObject prefabArrow = SysResourceLoader.Load("Assets/Sim Assets/Interfaces/Prefabs/Compe/Top/CompeTopArrow.prefab",SysResourceLoadType.Async).prefab;

			currentArrow_ = prefabArrow.InstantiateAsChild(scrollView_.scrollView.transform);

			AdjustArrow(rank,exp);
		}

		public void AdjustArrow(int rank ,int exp)
		{
			Vector3 arrowPos = scrollView_.scrollView.transform.localPosition;
			
			// Centers the arrow horizontally and puts it on the row for rank, below the top
			// offset.
			arrowPos.Set(_horizontalSize / 2.0f, ( _verticalSize * rank - SCROLL_POS ) * -1.0f, arrowPos.z);
			currentArrow_.transform.localPosition =  arrowPos;

			// Turns the row count back into a table index. For example, with 10 ranks and a row of
			// 8, the index is 2.
			SetupArrowPos(SimParamManager.jsonGameBaseData.hunterRank.Length - rank ,exp);
		}

		private void SetupArrowPos(int rank ,int exp)
		{
			// For an index past the table, the arrow stays at its row and the view is not
			// scrolled.
			if(SimParamManager.jsonGameBaseData.hunterRank.Length <= rank)
			{
				return;
			}

			int pos = exp;
			float speed = (float)SimParamManager.jsonGameBaseData.hunterRank[rank].rankUpPoint;

			// With rankUpPoint values 100 and 300 at indexes 0 and 1, index 1 and exp 200 give pos
			// 100 and band 200, so the arrow rises 100 × 160 / 200 = 80.
			if(rank != 0)
			{
				pos = exp - SimParamManager.jsonGameBaseData.hunterRank[rank -1].rankUpPoint;
				speed = (float)SimParamManager.jsonGameBaseData.hunterRank[rank].rankUpPoint - (float)SimParamManager.jsonGameBaseData.hunterRank[rank - 1].rankUpPoint;	
			}

			Vector3 arrowPos = currentArrow_.transform.localPosition;
			arrowPos.Set(arrowPos.x , arrowPos.y + pos * (160.0f / speed),arrowPos.z);
			currentArrow_.transform.localPosition = arrowPos;
			ScrollSetUp(arrowPos);
		}

		public void CreateFriendRank(int rank ,string name)
		{
			GameObject prefabFriend = SysResourceLoader.Load("Assets/Sim Assets/Interfaces/Prefabs/Compe/Top/CompeTopFriendName.prefab",SysResourceLoadType.Async).prefab;
			
			friendRanks_.Add(prefabFriend.InstantiateAsChild(scrollView_.scrollView.transform).GetComponent<SimUIComeTopFriendName>());

			Vector3 arrowPos = scrollView_.scrollView.transform.localPosition;

			// Uses the table length minus rank as the row.
			arrowPos.Set(0, ( _verticalSize * (SimParamManager.jsonGameBaseData.hunterRank.Length - rank) - SCROLL_POS) * -1.0f, arrowPos.z);
			friendRanks_[friendRanks_.Count - 1].transform.localPosition = arrowPos;

			friendRanks_[friendRanks_.Count - 1].rankNameLabel.text = name;
		}

		public void SetupRankPos(int rank ,int point)
		{
			// Moves only the most recently added friend tag, so each call must follow its
			// CreateFriendRank.
			if(SimParamManager.jsonGameBaseData.hunterRank.Length <= rank)
			{
				return;
			}

			int pos = point;
			float speed = (float)SimParamManager.jsonGameBaseData.hunterRank[rank].rankUpPoint;

			if(rank != 0)
			{
				pos = point - SimParamManager.jsonGameBaseData.hunterRank[rank -1].rankUpPoint;
				speed = (float)SimParamManager.jsonGameBaseData.hunterRank[rank].rankUpPoint - (float)SimParamManager.jsonGameBaseData.hunterRank[rank - 1].rankUpPoint;	
			}
			
			Vector3 arrowPos = friendRanks_[friendRanks_.Count - 1].transform.localPosition;
			arrowPos.Set(arrowPos.x , arrowPos.y + pos * (160.0f / speed),arrowPos.z);
			friendRanks_[friendRanks_.Count - 1].transform.localPosition = arrowPos;
		}
			
		//! rankフレンド名の重なりを解決する
		public void FriendPositionHide()
		{
			foreach(SimUIComeTopFriendName rank in friendRanks_)
			{
				if(rank.gameObject.activeSelf == false)
				{
					continue;
				}
				
				foreach(SimUIComeTopFriendName rank_in in friendRanks_)
				{
					if(rank == rank_in)
					{
						continue;
					}
					
					// Hides another tag whose y is strictly within 50 of an active one. List order
					// decides which tag survives: with y values 0, 30 and 70, the tag at 30 is
					// hidden, and the tag at 70 stays.
					if(rank.transform.localPosition.y + 50.0f > rank_in.transform.localPosition.y)
					{
						if(rank.transform.localPosition.y - 50.0f < rank_in.transform.localPosition.y)
						{
							rank_in.gameObject.SetActive(false);
						}
					}
				}
			}
		}
		
		private void releaseIcons_()
		{
			if( scrollView_ != null )
			{
				scrollView_.ClearCells(true);
			}
			
			cells_.Clear();

			foreach( SimUIComeTopFriendName friend in friendRanks_ )
			{
				// Skips tags already destroyed elsewhere.
				if( friend != null )
				{
					Destroy(friend.gameObject);
				}
			}
			friendRanks_.Clear();
		}
		
		private Vector3 getLocalPosition_(int index)
		{
			// _numLine must be above zero, because a zero value makes the integer modulo throw.
			int nowLine = index % _numLine;
			int nowSize = index / _numLine;
			
			if (_scrollHorizontal)
			{
				// In horizontal mode, index counts columns, then lines within a column. With
				// _numLine 2, index 3 gives x = 1.5 × width and y = -0.5 × height.
				return new Vector3(
					(nowSize + 0.5f) * _horizontalSize,
					(((float)_numLine - 1f) / 2f - nowLine) * _verticalSize,
					0f
				);
			}
			else
			{
				return new Vector3(
					(nowLine - ((float)_numLine - 1f) / 2f) * _horizontalSize,
					-(nowSize + 0.5f) * _verticalSize,
					0f
				);
			}
		}
	}
}
