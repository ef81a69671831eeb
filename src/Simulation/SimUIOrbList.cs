/*
 * Lays out orb cells in a scrolling grid, where each cell may hold a common icon, and shows them
 * in a chosen order. Initialize clears old content, creates the scroll view once and loads the
 * prefabs; AddCell and AddIcon then fill cells_ and icons_. Sort filters and orders both lists,
 * places the displayed cells by index, and sizes a dummy widget so the scroll bounds span the
 * grid. Start must create that widget before Sort runs, and Update then keeps active only the
 * displayed cells in the visible rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DRAROTEC;

namespace Simulation {
	public class SimUIOrbList : MonoBehaviour {
		// スクロールビュー
		private SimUIScrollView scrollView_ = null;

		// 子供アイコンのプレファブ
		private GameObject prefabIcon_ = null;

		// セルのプレファブ
		private GameObject prefabCell_ = null;

		// 親オブジェクト
		private UIWidget dummyWidget_ = null;

		// 守護石アイコン
		private List<SimUICommonIcon> icons_ = new List<SimUICommonIcon>();

		// 守護石セル一覧
		private List<SimUICellOrb> cells_ = new List<SimUICellOrb>();

		// 表示する守護石アイコン
		private SimUICommonIcon[] iconDisplay_ = new SimUICommonIcon[0];

		// 守護石セル
		private SimUICellOrb[] orbDisplay_ = new SimUICellOrb[0];

		/// <summary>
		/// Width and height of one grid slot, used for both cell positions and the dummy widget's
		/// size.
		/// </summary>
		[SerializeField]
		private float _horizontalSize;

		[SerializeField]
		private float _verticalSize;

		/// <summary>
		/// When true, cells fill columns of _numLine and the grid grows to the right; otherwise
		/// they fill rows of _numLine and the grid grows downward.
		/// </summary>
		[SerializeField]
		private bool _scrollHorizontal = false;

		/// <summary>
		/// Cells per column or row; positions and sizes divide by it, so it must be above zero.
		/// </summary>
		[SerializeField]
		private int _numLine;

		public List<SimUICommonIcon> icons {
			get { return icons_; }
		}

		public List<SimUICellOrb> cells {
			get { return cells_; }
		}

		public SimUIScrollView simScrollView {
			get { return scrollView_; }
		}

		/// <summary>
		/// √ギャラリーの初期化.
		/// </summary>
		public void Initialize(SysUIPanel panel, SysUIPanelId panelId) {
			// アイコンと、それに紐づくセルを解放する.
			releaseIcons_();

			// The scroll view and the prefabs are created only on the first call and reused
			// afterwards; only icons and cells are cleared on every call.
			if (scrollView_ == null) {
				// スクロールビュー実体を生成
				scrollView_ = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab").InstantiateAsChild(transform).GetComponent<SimUIScrollView>();
				scrollView_.SetAnchor(panel.transform, SimUIScrollView.AnchorType.WithTab);
			}

			if (prefabIcon_ == null) {
				prefabIcon_ = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUICommonIcon.prefab");
			}

			if (prefabCell_ == null) {
				prefabCell_ = SysResourceLoader.Load("Assets/Sim Assets/Interfaces/Prefabs/Equip/Orb/SimOrbListCell.prefab", SysResourceLoadType.Async).prefab;
			}
		}

		/// <summary>
		/// 空のセルの追加
		/// </summary>
		/// <returns>The cell.</returns>
		public SimUICellOrb AddCell() {
			// Cells are parented to the scroll content so that they move with scrolling; AddCell
			// adds no icon, so cells_ can hold more entries than icons_.
			SimUICellOrb cell = prefabCell_.InstantiateAsChild(scrollView_.scrollView.transform).GetComponent<SimUICellOrb>();
			cells_.Add(cell);
			return cell;
		}

		/// <summary>
		/// アイコンとアイコンが配置されたセルの追加
		/// </summary>
		/// <returns>追加したアイコンのクラス</returns>
		public SimUICommonIcon AddIcon() {
			SimUICellOrb cell = prefabCell_.InstantiateAsChild(scrollView_.scrollView.transform).GetComponent<SimUICellOrb>();
			cells_.Add(cell);

			// The icon becomes a child of the cell's orbObject, so it goes wherever Sort places
			// that cell.
			SimUICommonIcon icon = prefabIcon_.InstantiateAsChild(cell.orbObject.transform).GetComponent<SimUICommonIcon>();
			icons_.Add(icon);
			return icon;
		}

		/// <summary>
		/// アイコンを並べ替える
		/// </summary>
		/// <param name = "sortRule">Sort rule.</param>
		/// <param name = "attributes">Attributes.</param>
		public void Sort(SimSortRule sortRule, SimSortAttribute attributes = SimSortAttribute.All,
		                 Func<SimUICommonIcon, bool> selector = null, Func<SimUICellOrb, bool> selectorOrb = null) {
			// Null selectors accept everything, so callers may pass only the sort rule.
			if (selector == null) {
				selector = A => true;
			}

			if (selectorOrb == null) {
				selectorOrb = A => true;
			}

			// アイコン一覧v
			iconDisplay_ = icons_.Where(p => p.MatchAttribute(attributes) && selector(p)).ToArray();
			orbDisplay_ = cells_.Where(p => 1 == 1 && selectorOrb(p)).ToArray();
			// 各ソートルールによってソートを行う。
			Array.Sort(iconDisplay_, getSortRule_(sortRule));
			Array.Sort(orbDisplay_, getOrbSortRule_(sortRule));

			// Entries left out of the display arrays are hidden, and displayed icons are shown;
			// the ordering step shows and positions the displayed cells.
			foreach (SimUICommonIcon icon in icons_.Except(iconDisplay_)) {
				icon.gameObject.SetActive(false);
			}

			foreach (SimUICellOrb cell in cells_.Except(orbDisplay_)) {
				cell.gameObject.SetActive(false);
			}

			foreach (SimUICommonIcon icon in iconDisplay_) {
				icon.gameObject.SetActive(true);
			}

			// For Generate, the kind order from getOrbSortRule_ is kept but split so that cells
			// whose recipe can be made now come first.
			if (sortRule != SimSortRule.Generate) {
				OrbCellOrder();
			} else {
				OrbCellOrderGenerate();
			}

			// The dummy widget is moved under the scroll content and sized to the filled grid, so
			// ResetPosition sees the full extent. Lines are rounded up by integer division: 7
			// cells with _numLine 3 give (7+2)/3 = 3 lines.
			dummyWidget_.transform.parent = scrollView_.scrollView.transform;

			if (_scrollHorizontal) {
				dummyWidget_.pivot = UIWidget.Pivot.Left;
				dummyWidget_.transform.SetLocalPosition(0, 0);
				dummyWidget_.width = (int)((orbDisplay_.Length + _numLine - 1) / _numLine * _horizontalSize);
				dummyWidget_.height = (int)(_numLine * _verticalSize);
			} else {
				dummyWidget_.pivot = UIWidget.Pivot.Top;
				dummyWidget_.transform.SetLocalPosition(0, 0);
				dummyWidget_.width = (int)(_numLine * _horizontalSize);
				dummyWidget_.height = (int)((orbDisplay_.Length + _numLine - 1) / _numLine * _verticalSize);
			}

			scrollView_.ResetPosition();
		}

		private void OrbCellOrder() {
			int index = 0;
			foreach (SimUICellOrb cell in orbDisplay_) {
				cell.gameObject.SetActive(true);
				cell.transform.SetLocalPosition(getLocalPosition_(index));
				++index;
			}
		}

		private void OrbCellOrderGenerate() {
			// Two passes keep the sorted order within each group: craftable cells take the first
			// slots and the rest follow. The new array replaces orbDisplay_, so Update culls in
			// that order.
			SimUICellOrb[] newOrbList = new SimUICellOrb[orbDisplay_.Length];

			int index = 0;
			foreach (SimUICellOrb cell in orbDisplay_) {
				if (isOrbCreate(cell.orbLevelBaseData)) {
					newOrbList[index] = cell;
					index++;
				}
			}

			foreach (SimUICellOrb cell in orbDisplay_) {
				if (!isOrbCreate(cell.orbLevelBaseData)) {
					newOrbList[index] = cell;
					index++;
				}
			}

			orbDisplay_ = newOrbList;
			index = 0;
			foreach (SimUICellOrb cell in orbDisplay_) {
				cell.gameObject.SetActive(true);
				cell.transform.SetLocalPosition(getLocalPosition_(index));
				++index;
			}
		}

		/// <summary>
		/// True when every recipe entry's required num is covered by the held soul count for its
		/// itemId; an empty recipe counts as craftable.
		/// </summary>
		private bool isOrbCreate(SimJsonOrbLevelBaseData levelData) {
			foreach (SimJsonRecipeData recipe in levelData.recipe) {
				if (recipe.num > SimItemUtil.GetEquipSoulNumber(recipe.itemId)) {
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// SimSortRule に応じてソートルールを取得する。
		/// </summary>
		/// <returns>ソートルール</returns>
		private Comparison<SimUICommonIcon> getSortRule_(SimSortRule sortRule) {
			// Icons: Rarity puts the highest first, GetOrder compares ascending after casting the
			// difference to int, and GearKind and Generate both order by kind ascending.
			switch (sortRule) {
			case SimSortRule.Rarity:
				// レアリティ順
				return (p, q) => q.rarity - p.rarity;

			case SimSortRule.GetOrder:
				// 取得順レアリティ順
				return (p, q) => (int)(p.getOrder - q.getOrder);

			case SimSortRule.GearKind:
				// 武器種別順
				return (p, q) => p.gearKind - q.gearKind;

			case SimSortRule.Generate:
				return (p, q) => p.gearKind - q.gearKind;
			default:
				// 並び変えをしない
				return (p, q) => 0;
			}
		}

		/// <summary>
		/// Cell comparisons break ties down to orbBaseData.id, so cells with distinct ids always
		/// get one fixed order; GetOrder uses each cell's own getOrder, ascending.
		/// </summary>
		private Comparison<SimUICellOrb> getOrbSortRule_(SimSortRule sortRule) {
			switch (sortRule) {
			case SimSortRule.Rarity:
				// レアリティ順
				return (p, q) => defaultSortRuleRarity_(p, q);

			case SimSortRule.GetOrder:
				// 取得順レアリティ順
				return (p, q) => (int)(p.getOrder - q.getOrder);

			case SimSortRule.GearKind:
				// 武器種別順
				return (p, q) => defaultSortRuleKind_(p, q);

			case SimSortRule.Generate:
				return (p, q) => defaultSortRuleKind_(p, q);

			default:
				// 並び変えをしない
				return (p, q) => 0;
			}
		}

		/// <summary>
		/// レアリティの降順、武器種の昇順、ギアIDの昇順の比較を行う
		/// </summary>
		/// <param name="p">ギアP.</param>
		/// <param name="q">Q.</param>
		private int defaultSortRuleRarity_(SimUICellOrb p, SimUICellOrb q) {
			if (q.rarity != p.rarity) {
				return q.rarity - p.rarity;
			}

			if (p.gearKind != q.gearKind) {
				return p.gearKind - q.gearKind;
			}

			return p.orbBaseData.id - q.orbBaseData.id;
		}

		/// <summary>
		/// 武器種の昇順、レアリティの降順、ギアIDの昇順の比較を行う
		/// </summary>
		/// <param name="p">ギアP.</param>
		/// <param name="q">Q.</param>
		private int defaultSortRuleKind_(SimUICellOrb p, SimUICellOrb q) {
			if (p.gearKind != q.gearKind) {
				return p.gearKind - q.gearKind;
			}

			if (q.rarity != p.rarity) {
				return q.rarity - p.rarity;
			}

			return p.orbBaseData.id - q.orbBaseData.id;
		}

		/// <summary>
		/// 所持しているすべてのアイコンを解放する.
		/// 解放するだけなので、Destroyは実行中の関数終了後に行われる.
		/// </summary>
		private void releaseIcons_() {
			if (scrollView_ != null) {
				scrollView_.ClearCells(true);
			}

			icons_.Clear();
			cells_.Clear();
		}

		/// <summary>
		/// Slot centers are taken relative to the middle line. With _numLine 3 and index 7,
		/// lineIndex is 1 and pageIndex is 2, giving (0, -2.5 * _verticalSize) in vertical mode or
		/// (2.5 * _horizontalSize, 0) in horizontal mode.
		/// </summary>
		private UnityEngine.Vector3 getLocalPosition_(int index) {
			int lineIndex = index % _numLine;
			int pageIndex = index / _numLine;

			if (_scrollHorizontal) {
				return new Vector3((pageIndex + 0.5f) * _horizontalSize, ((_numLine - 1) / 2.0f - lineIndex) * _verticalSize, 0);
			} else {
				return new Vector3((lineIndex - (_numLine - 1) / 2.0f) * _horizontalSize, -(pageIndex + 0.5f) * _verticalSize, 0);
			}
		}

		/// <summary>
		/// Each frame, a cell of orbDisplay_ is active only when its position in that array falls
		/// in the visible range, so this overrides Sort's activation on the next frame.
		/// </summary>
		private void Update() {
			if (orbDisplay_.Length == 0) {
				return;
			}

			int begin, end;

			getVisibleRange_(out begin, out end);

			int index = 0;

			foreach (SimUICellOrb cell in orbDisplay_) {
				cell.gameObject.SetActive((index >= begin) && (index < end));
				index++;
			}
		}

		/// <summary>
		/// Creates, only once, the 1x1 dummy widget that Sort resizes.
		/// </summary>
		public void Start() {
			if (dummyWidget_ == null) {
				GameObject dummy = new GameObject("DummyObject");
				dummy.transform.parent = transform;
				dummy.transform.Initialize();

				dummyWidget_ = dummy.AddComponent<UIWidget>();
				dummyWidget_.width = dummyWidget_.height = 1;
			}
		}

		/// <summary>
		/// Horizontal grids skip culling. Vertically, the range runs from one row before
		/// panelTop/_verticalSize to one row after panelBottom/_verticalSize, times _numLine,
		/// clamped to 0..cells_.Count. Example: clip y 0, height 400, panel y 250, slot 100 and
		/// _numLine 3 give top -50 and bottom 450, so begin is 0 and end is 15.
		/// </summary>
		private void getVisibleRange_(out int begin, out int end) {
			if (_scrollHorizontal) {
				begin = 0;
				end = cells_.Count;
				return;
			}

			UIPanel panel = scrollView_.panel;
			Vector4 baseRegion = panel.baseClipRegion;
			float panelTop = baseRegion.y - baseRegion.w / 2 + panel.transform.localPosition.y - _verticalSize;
			float panelBottom = baseRegion.y + baseRegion.w / 2 + panel.transform.localPosition.y;

			begin = (int)(panelTop / _verticalSize) * _numLine;
			if (begin < 0) {
				begin = 0;
			}

			end = (int)(panelBottom / _verticalSize + 1) * _numLine;
			if (end > cells_.Count) {
				end = cells_.Count;
			}
		}

		/// <summary>
		/// A cell counts as visible unless it is a direct child of this component. Hiding
		/// deactivates it and moves it under this transform, while showing only reactivates it
		/// without reparenting.
		/// </summary>
		private void updateVisibility_(SimUICellOrb cell, bool show, int index = 0) {
			bool isVisible = (cell.transform.parent == transform);

			if ((!isVisible) && (show)) {
				cell.gameObject.SetActive(true);
			}

			if ((isVisible) && (!show)) {
				cell.gameObject.SetActive(false);
				cell.transform.parent = this.transform;
			}
		}
	}
}
