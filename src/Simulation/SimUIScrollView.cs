/*
 * Lays out SimUICell objects in a single row or column under _trsCellRoot inside an NGUI scroll
 * view. AddCell and RemoveCell maintain cells_ and a running cellTotalSize_, and ResetPosition
 * places the cells. Normally every active cell gets its own slot. In wrap mode the cells are a
 * reusable pool that wrapContent_ moves and re-indexes as the panel clip moves, and a dummy widget
 * spanning all _numList entries gives the content its full length. ResetPosition also hooks the
 * panel's clip-move callback, hands the scroll view to child buttons and resets the scroll view,
 * so it is called after cells change.
 */
using UnityEngine;
using DRAROTEC;
using System.Collections.Generic;

namespace Simulation
{
	public class SimUIScrollView : MonoBehaviour
	{
		/// <summary>
		/// アンカー切り替え.
		/// </summary>
		public enum AnchorType
		{
			Normal,
			WithTab,
			Select,
			SelectSell,
			CompeRank,
			CompePlayer,
			CompeResult,
			CompeRecord,
			PresentBox,
			WithTabS,
			EventQuest,
			MonReference,
			HunterDegree,
			SelectMaterial,
			SystemTutorial,
			QuestFilter,
			GuildSearchResult,
			GuildDetail,
		}

		/// <summary>
		/// アンカー切り替え（ギルド施設）.
		/// </summary>
		public enum GuildHallAnchorType
		{
			Assets,
			Equipment,
		}

		/// <summary>
		/// SetAnchor looks up one margin set by AnchorType value or raw int, so the inspector array
		/// needs an entry at each index used.
		/// </summary>
		[System.Serializable]
		public class AnchorMargine
		{
			public float left;
			public float right;
			public float top;
			public float bottom;
		}

		/// 列の方向設定.
		[SerializeField]
		private SimScrollDirection
			_direction = SimScrollDirection.Vertical;
		
		/// スクロールビュー UIパーツ.
		[SerializeField]
		private UIScrollView
			_scrollView= null;
		public UIScrollView scrollView { get { return _scrollView; } }
		
		/// パネル UIパーツ.
		[SerializeField]
		private UIPanel
			_panel = null;
		public UIPanel panel { get { return _panel; } }
		
		/// ウィジェット UIパーツ.
		[SerializeField]
		private UIWidget
			_widget = null;
		public UIWidget widget { get { return _widget; } }

		/// BoxCollider.
		[SerializeField]
		private BoxCollider
			_boxCollider = null;
		public BoxCollider boxCollider { get { return _boxCollider; } }

		/// セルのルート.
		[SerializeField]
		private Transform
			_trsCellRoot = null;
		public Transform trsCellRoot { get { return _trsCellRoot; } }

		/// セル.
		private List<SimUICell>
			cells_ = new List<SimUICell>();
		public List<SimUICell> cells { get { return cells_; } }

		/// ボタン.
		private SimUIButton[]
			buttons_ = null;

		/// 自動センタリング設定.
		[SerializeField]
		private bool
			_autoCentering = false;
		public bool autoCentering
		{
			get { return _autoCentering; }
			set { _autoCentering = value; }
		}

		/// オーバーライド.
		private bool
			overrideBounds_ = false;
		public bool overrideBounds
		{
			get { return overrideBounds_; }
			set { overrideBounds_ = value; }
		}

		/// セルラップ設定.
		[SerializeField]
		private bool
			_wrapCell = false;
		/// 列に表示するセルラップを設定.
		public void WrapCell(bool isWrapCell, int numList = 1)
		{
			_wrapCell = isWrapCell;
			_numList = numList;
		}

		/// 表示列数.
		[SerializeField]
		private int _numList = 0;

		/// Cellの間隔.
		[SerializeField]
		private float _cellPadding = 0;
		public float cellPadding { get { return _cellPadding; } set { _cellPadding = value; } }
		private float cellSize_ = 0;
		public float cellTotalSize { get { return cellTotalSize_; } }
		private float cellTotalSize_ = 0;

		/// ダミーウィジェット.
		private UIWidget dummyWidget_ = null;

		[SerializeField]
		private AnchorMargine []_anchorMargins;

		public void SetAnchor(Transform target, AnchorType type = AnchorType.Normal)
		{
			// Margins are truncated to int and passed in left, bottom, right, top order.
			_widget.SetAnchor(target.gameObject, 
			                  (int)_anchorMargins[(int)type].left,
			                  (int)_anchorMargins[(int)type].bottom,
			                  (int)_anchorMargins[(int)type].right,
			                  (int)_anchorMargins[(int)type].top
			                  );
			// 設定した値で再計算はします
			_widget.UpdateAnchor ();
		}

		public void SetAnchor(Transform target, int type)
		{
			_widget.SetAnchor(target.gameObject, 
			                  (int)_anchorMargins[type].left,
			                  (int)_anchorMargins[type].bottom,
			                  (int)_anchorMargins[type].right,
			                  (int)_anchorMargins[type].top
			                  );
			// 設定した値で再計算はします
			_widget.UpdateAnchor ();
		}

		/// セルを追加.
		public void AddCell(SimUICell cell)
		{
			// Null cells are rejected, and a cell already listed is ignored, so its size is never
			// counted twice.
			if (!SysDebug.VerifyNotNull(cell)) return;
			if(!cells_.Contains(cell)) {
				cells_.Add(cell);
				cell.transform.parent = _trsCellRoot;

				// カリングを行えるコンポーネント.
				var scc_ary = cell.GetComponentsInChildren<SimUIClippingCamera> (true);
				foreach(var cc in scc_ary)
				{
					// Clipping-camera components inside the cell also receive this view's widget.
					cc.additionalWidgets.Add (_widget);
				}

				// Padding is added only between cells: two vertical cells of height 100 with
				// padding 10 give totals of 100, then 210.
				if (cellTotalSize_ > 0) cellTotalSize_ += _cellPadding;
				if (_direction == SimScrollDirection.Horizontal)
					cellTotalSize_ += cell.width;
				else
					cellTotalSize_ += cell.height;
			}
		}
		
		/// セルを削除.
		public void RemoveCell(SimUICell cell)
		{	
			// Only the cell's own extent is subtracted. When the list empties, the total is zeroed
			// so the next AddCell starts without padding.
			if (_direction == SimScrollDirection.Horizontal)
				cellTotalSize_ -= cell.width;
			else
				cellTotalSize_ -= cell.height;
			Destroy(cell.gameObject);
			cells_.Remove(cell);
			// Reset size.
			if (cells_.Count == 0)
				cellTotalSize_ = 0;
		}

		public void ClearCells(bool destroy = true)
		{
			// With destroy false, the cell objects remain in the scene and are only forgotten
			// here.
			if (destroy) {
				for(int i = 0; i < cells_.Count; i++) {
					Destroy(cells_[i].gameObject);
				}
			}
			cells_.Clear();
			cellTotalSize_ = 0;
		}
		
		/// ソート.
		public void Sort(System.Comparison<SimUICell> comparison)
		{
			cells_.Sort(comparison);
		}
		
		/// リポジション.
		public void ResetPosition()
		{
			if(_wrapCell) {
				resetPositionReuse_();
				wrapContent_();
			}
			else {
				resetPosition_();
			}

			// ボタンを取ってくる.
			buttons_ = GetComponentsInChildren<SimUIButton>();
			foreach(SimUIButton btn in buttons_) {
				btn.scrollView = _scrollView;
			}

			// ーーーーー気をつけてください。２回やるほうがちゃんと機能する！ーーーーー
			_panel.onClipMove = OnMove;
			_scrollView.UpdatePosition();
			_scrollView.ResetPosition();
		}

		/// リポジション.
		private void resetPosition_()
		{
			// —————— 使用されるCell配列を整理 ——————
			var validCells = new List<SimUICell>();
			Vector2 bounds = new Vector2(); /*Bounds: Rect Min(0,0), Max(fullPotential.x,fullPotential.y)*/
			Vector2 cellPadding = Vector3.zero;
			if(_direction == SimScrollDirection.Horizontal)
				cellPadding.x = _cellPadding;
			if(_direction == SimScrollDirection.Vertical)
				cellPadding.y = _cellPadding;
			
			// ----- CellのfullPotentialからbounds計算, Ceil作ってvalidCellにadd
			bool isFrontValid = true;
			foreach(SimUICell item in cells_) {
				// Cells inactive setting.
				item.gameObject.SetActive(!item.disactive);

				// Cells flagged disactive are hidden and get no slot or list index.
				if (item.disactive) continue;
				validCells.Add(item);
				
				// Padding is nonzero only on the scroll axis and is added once between each pair
				// of valid cells.
				bounds.x += item.width  + (isFrontValid ? 0 : cellPadding.x);
				bounds.y += item.height + (isFrontValid ? 0 : cellPadding.y);
				isFrontValid = false;
			}
			
			// ----- Panel設定
			// ValidCell数が0の時は終了.
			if(validCells.Count == 0) return;
			
			Vector3 offset = Vector3.zero;
			if(_direction == SimScrollDirection.Horizontal) {
				if(_autoCentering && bounds.x < _widget.width) {
					// With auto centering and content shorter than the widget, the leftover space
					// is split into Count + 1 parts, one added before each cell. Example: a widget
					// 500 wide with two cells 100 wide and no padding gives offset 100, and the
					// cells land at x 100 and 300.
					offset.x = (_widget.width - bounds.x) / (validCells.Count + 1);
					_scrollView.contentPivot = UIWidget.Pivot.Center;
				}
				else {
					_scrollView.contentPivot = UIWidget.Pivot.Left;
				}
			}
			if(_direction == SimScrollDirection.Vertical) {
				if(_autoCentering && bounds.y < _widget.height) {
					// Negative because cells run downward along y.
					offset.y = -((_widget.height - bounds.y) / (validCells.Count + 1));
					_scrollView.contentPivot = UIWidget.Pivot.Center;
				}
				else {
					_scrollView.contentPivot = UIWidget.Pivot.Top;
				}
			}
			
			
			// セルポジション.
			Vector3 pos = Vector3.zero;
			Vector2 minBound = Vector2.zero; 
			Vector2 maxBound = Vector2.zero;

			int listIndex = 0;
			foreach(SimUICell cell in validCells) {
				// listIndex counts only valid cells, in list order.
				cell.listIndex = listIndex++;
				pos += offset;
				Transform trBuf = cell.transform;
				trBuf.localPosition = pos;
				trBuf.localScale = Vector3.one;
				
				if(_direction == SimScrollDirection.Horizontal) {
					pos.x += cell.width + cellPadding.x;
					maxBound.x = pos.x;
					minBound.y = Mathf.Min(minBound.y, -(cell.height / 2));
					maxBound.y = Mathf.Max(maxBound.y, (cell.height / 2));
				}
				else {
					pos.y -= cell.height + cellPadding.y;
					minBound.x = Mathf.Min(pos.x, -(cell.width / 2));
					maxBound.x = Mathf.Max(pos.x, (cell.width / 2));
					maxBound.y = pos.y;
				}
			}
			
			pos.x = Mathf.Max(pos.x - cellPadding.x,0);
			pos.y = Mathf.Max(pos.y - cellPadding.y,0);
			
			// Override Bounds設定.
			if (overrideBounds_) {
				// minBound and maxBound are used only here, to replace the scroll view's computed
				// bounds.
				Bounds b = new Bounds(Vector3.zero, Vector3.zero);
				b.Encapsulate(minBound);
				b.Encapsulate(maxBound);
				_scrollView.OverrideBounds(true, b);
			}
		}

		/// リポジション.
		private void resetPositionReuse_()
		{
			//セルリポジション.
			if(cells_.Count == 0 || _numList == 0) {
				// dummyWidget_ is created in Start, so this path needs Start to have run. With no
				// cells or no entry count, the dummy is hidden.
				dummyWidget_.gameObject.SetActive(false);
				return;
			}

			dummyWidget_.gameObject.SetActive(true);

			// Bounds計算.
			Vector2 sizeSum = new Vector2(cells_[0].width, cells_[0].height);
			// Every slot is sized from the first cell, and cellSize_ becomes the stride of one
			// cell plus padding. Example: height 100, padding 10 and _numList 20 give a stride of
			// 110 and a dummy height of 20 * 100 + 19 * 10 = 2190.
			if(_direction == SimScrollDirection.Horizontal) {
				dummyWidget_.pivot = UIWidget.Pivot.Left;
				// The dummy is pivoted at its leading edge and set half a cell back, so it starts
				// at the first cell's edge.
				dummyWidget_.transform.SetLocalPositionX(-(sizeSum.x / 2));
				cellSize_ = sizeSum.x + _cellPadding;
				sizeSum.x = sizeSum.x * _numList + _cellPadding * (_numList - 1);
			}
			if(_direction == SimScrollDirection.Vertical) {
				dummyWidget_.pivot = UIWidget.Pivot.Top;
				dummyWidget_.transform.SetLocalPositionY((sizeSum.y / 2));
				cellSize_ = sizeSum.y + _cellPadding;
				sizeSum.y = sizeSum.y * _numList + _cellPadding * (_numList - 1);
			}

			// セルポジション.
			Vector3 pos = Vector3.zero;
			int listIndex = 0;
			foreach(SimUICell cell in cells_) {
				cell.listIndex = listIndex++;
				Transform trBuf = cell.transform;
				trBuf.localPosition = pos;
				trBuf.localScale = Vector3.one;
				
				if(_direction == SimScrollDirection.Horizontal) {
					pos.x += cell.width  + _cellPadding;
				}
				else {
					pos.y -= cell.height + _cellPadding;
				}
			}

			// 舞台（ダミーウィジェット）のサイズ更新.
			dummyWidget_.width  = (int)(sizeSum.x + 0.5f);
			dummyWidget_.height = (int)(sizeSum.y + 0.5f);
		}

		/// コールバック（クリップ移動時）.
		protected virtual void OnMove(UIPanel panel)
		{
			if(_wrapCell) {
				wrapContent_();
			}
		}
		
		/// ラップコンテンツ.
		private void wrapContent_()
		{
			// 表示エリアのワールド座標を取得.
			float cellSize = (cellSize_ * cells_.Count) * 0.5f;
			// cellSize here is half the span of the whole pool; a cell farther than this from the
			// view center jumps by the full span (cellSize * 2).
			Vector3[] worldCorners = _panel.worldCorners;
			for(int i = 0; i < 4; ++i) {
				Vector3 v = worldCorners[i];
				//以下の処理はトランスフォーム処理（ワールド to ローカル）.
				v = _trsCellRoot.InverseTransformPoint(v);
				// Corners are brought into cell-root space so they compare directly with cell
				// local positions, and center is the midpoint of opposite corners 0 and 2.
				worldCorners[i] = v;
			}
			
			// 左下と右上の中心座標を求める.
			Vector3 center = Vector3.Lerp(worldCorners[0], worldCorners[2], 0.5f);
			
			// Only the first min(Count, _numList) cells take part. Each jump shifts a cell's index
			// by this pool size, so starting from resetPositionReuse_, cell i shows entries i, i +
			// pool and so on.
			int validSize = System.Math.Min(cells_.Count, _numList);
			if(_direction == SimScrollDirection.Horizontal) {
				// Horizontal.
				for(int i = 0; i < validSize; ++i) {
					cells_[i].gameObject.SetActive(true);
					bool retry;
					
					// 巡回（X座標の差を求め、アイテムの大きさの半分より離れていたら入れ替える）.
					do {
						retry = false;
						Transform trBuf = cells_[i].transform;
						
						// 四方の外側に1つでもオブジェクトが存在するなら巡回.
						float distance = trBuf.localPosition.x - center.x;
						int dataIndex = cells_[i].listIndex;
						// A cell left far behind on the left jumps right, takes the index one pool
						// later, and rebuilds through WrapSetup. This repeats until the cell is in
						// range or the next index would leave [0, _numList). Example: 5 cells with
						// stride 110 give a half span of 275, so a cell at x 0 with center 300
						// moves to 550 and stops at distance 250.
						if(distance < -cellSize) {
							dataIndex += validSize;
							if(dataIndex < _numList) {
								trBuf.localPosition += new Vector3(cellSize * 2, 0);
								distance = trBuf.localPosition.x - center.x;
								cells_[i].listIndex = dataIndex;
								cells_[i].WrapSetup(i, dataIndex);
								retry = true;
							}
						}
						else if(distance > cellSize) {
							dataIndex -= validSize;
							if(dataIndex >= 0) {
								trBuf.localPosition -= new Vector3(cellSize * 2, 0);
								distance = trBuf.localPosition.x - center.x;
								cells_[i].listIndex = dataIndex;
								cells_[i].WrapSetup(i, dataIndex);
								retry = true;
							}
						}
					} while(retry);
				}
			}
			else {
				// Vertical.
				for(int i = 0; i < validSize; ++i) {
					cells_[i].gameObject.SetActive(true);
					bool retry;
					
					// 巡回（Y座標の差を求め、アイテムの大きさの半分より離れていたら入れ替える）.
					do {
						retry = false;
						Transform trBuf = cells_[i].transform;
						
						// 四方の外側に1つでもオブジェクトが存在するなら巡回.
						float distance = trBuf.localPosition.y - center.y;
						int dataIndex = cells_[i].listIndex;
						// Vertically, indexes grow downward, so a cell far below the center moves
						// up to an earlier index, and one far above moves down to a later one.
						if(distance < -cellSize) {
							dataIndex -= validSize;
							if(dataIndex >= 0) {
								trBuf.localPosition += new Vector3(0, cellSize * 2);
								distance = trBuf.localPosition.y - center.y;
								cells_[i].listIndex = dataIndex;
								cells_[i].WrapSetup(i, dataIndex);
								retry = true;
							}
						}
						else if (distance > cellSize) {
							dataIndex += validSize;
							if(dataIndex < _numList) {
								trBuf.localPosition -= new Vector3(0, cellSize * 2);
								distance = trBuf.localPosition.y - center.y;
								cells_[i].listIndex = dataIndex;
								cells_[i].WrapSetup(i, dataIndex);
								retry = true;
							}
						}
					} while(retry);
				}
			}
			
			
			// 不要なセルを非表示にする.
			for(int i = validSize; i < cells_.Count; i++) {
				// Pool cells beyond the entry count stay hidden.
				cells_[i].gameObject.SetActive(false);
			}
		}

		public void Start()
		{
			// ダミーウィジェットを設定.
			if(dummyWidget_ == null) {
				// The dummy starts empty and inactive under the cell root; resetPositionReuse_
				// sizes and shows it.
				var dummyObj = new GameObject("DummyObject");
				dummyObj.transform.parent = _trsCellRoot;
				dummyObj.transform.Initialize();
				dummyWidget_ = dummyObj.AddComponent<UIWidget>();
				dummyWidget_.width = dummyWidget_.height = 0;
				dummyWidget_.gameObject.SetActive(false);
			}
		}
	}
}
