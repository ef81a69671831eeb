/*
 * Lays out a pooled set of common icons as a grid inside a scroll view, filters and sorts them,
 * and each frame deactivates icons outside the clipped area. Initialize builds the scroll view
 * once and returns any earlier icons to the pool. AddIcon needs that scroll view, and icons get no
 * position until Sort runs. Sort fills iconDisplay_ with the filtered, ordered subset, places each
 * icon by its index, sizes the dummy widget made in Start to the grid's extent and adds or removes
 * the empty message. Update and the label methods work on whatever the last Sort left in
 * iconDisplay_.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
		public class SimUIIconGallery : MonoBehaviour {
				private SimUIScrollView scrollView_ = null;
				private UIWidget dummyWidget_ = null;
				private SimUIEmptyMessage emptyMessage_ = null;
				/// <summary>
				/// Every icon taken from the pool through AddIcon, whether shown or filtered out;
				/// releaseIcons_ hands them all back and empties the list.
				/// </summary>
				private List <SimUICommonIcon> icons_ = new List <SimUICommonIcon> ();
				/// <summary>
				/// Filtered and sorted subset from the last Sort, where an icon's array index is
				/// its grid slot.
				/// </summary>
				private SimUICommonIcon[] iconDisplay_ = new SimUICommonIcon[0];

				[SerializeField]
				private float _horizontalSize;
				[SerializeField]
				private float _verticalSize;
				[SerializeField]
				private bool _scrollHorizontal;
				[SerializeField]
				private int _numLine;

				public List <SimUICommonIcon> icons { get { return icons_; } }
				public SimUIScrollView simScrollView { get { return scrollView_; } }
				public SimEmptyMessageType emptyType { set; get; }
				public int showIconsMaxNum { get { return iconDisplay_.Length; } }
				/// <summary>
				/// Counts only displayed icons whose button is enabled, so it can be lower than
				/// showIconsMaxNum.
				/// </summary>
				public int showIconsNum {
						get {
								int _count = 0;
								foreach (SimUICommonIcon _icon in iconDisplay_) {
										if (_icon.button.isEnable) _count++;
								}
								return _count;
						}
				}

				/// <summary>
				/// The setter toggles the message's GameObject but the getter reads the component's
				/// enabled flag, so the two can disagree; with no message the setter does nothing
				/// and the getter gives false.
				/// </summary>
				public bool isEmptymessage {
						set {
								if (emptyMessage_ != null)
										emptyMessage_.gameObject.SetActive (value);
						}
						get {
								if (emptyMessage_ != null) {
										return emptyMessage_.enabled;
								} else {
										return false;
								}
						}
				}

				/// <summary>
				/// Releases old icons before anything else, so calling this again clears the
				/// gallery; the scroll view itself is created and anchored only on the first call.
				/// </summary>
				public void Initialize (DRAROTEC.SysUIPanel panel, SimUIScrollView.AnchorType anchorType = SimUIScrollView.AnchorType.WithTab)
				{
						releaseIcons_ ();
						if (scrollView_ == null) {
								var _prefab = SimResourceManager.GetPrefab ("Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab");
								scrollView_ = _prefab.gameObject.InstantiateAsChild (transform).GetComponent <SimUIScrollView> ();
								scrollView_.SetAnchor (panel.transform, anchorType);
						}
				}

				public void OnDestroy ()
				{
						releaseIcons_ ();
				}

				public SimUICommonIcon AddIcon ()
				{
						var _icon = SimObjectPool.CreateCommonIcon (scrollView_.scrollView.transform);
						icons_.Add (_icon);

						return _icon;
				}

				/// <summary>
				/// A shown icon must match the attribute mask and the optional selector; the chosen
				/// comparator then orders them before they are laid out.
				/// </summary>
				public void Sort (SimSortRule sortRule, SimSortAttribute attributes = SimSortAttribute.All, Func <SimUICommonIcon, bool> selector = null)
				{
						if (selector == null) {
								selector = A => true;
						}
						var _icons = icons_.Where (p => p.MatchAttribute (attributes) && selector (p)).ToList ();
						_icons = sortCommonIcon_ (_icons, getSortRule_ (sortRule));
						iconDisplay_ = _icons.ToArray ();
						// Icons dropped by the filter are hidden here, while kept ones are
						// reactivated below.
						foreach (SimUICommonIcon _icon in icons_.Except (iconDisplay_))
								_icon.gameObject.SetActive (false);

						var _label = getIconLabel_ (sortRule);
						int _count = 0;
						foreach (SimUICommonIcon _icon in iconDisplay_) {
								_icon.gameObject.SetActive (true);
								_icon.transform.SetLocalPosition (getLocalPosition_ (_count));
								// Gear icons always show the level together with the sort label;
								// other item types except Monster keep whatever label they had.
								switch (_icon.itemType) {
								case SimItemType.Gear:
										_icon.gearIcon.showLabel = _label | SimUIGearIcon.IconLabel.Level;
										break;
								case SimItemType.Monster:
										_icon.gearIcon.showLabel = _label;
										break;
								}
								_count++;
						}

						if (dummyWidget_ != null) {
								dummyWidget_.transform.parent = scrollView_.scrollView.transform;
								if (_scrollHorizontal) {
										dummyWidget_.pivot = UIWidget.Pivot.Left;
										dummyWidget_.transform.SetLocalPosition (0, 0);
										// Integer ceiling division gives the column count: 7 icons
										// with _numLine 3 give (7+2)/3 = 3 columns, so width is 3
										// × _horizontalSize.
										dummyWidget_.width = (int)(((iconDisplay_.Length + _numLine - 1) / _numLine) * _horizontalSize);
										dummyWidget_.height = (int)(_numLine * _verticalSize);
								} else {
										dummyWidget_.pivot = UIWidget.Pivot.Top;
										dummyWidget_.transform.SetLocalPosition (0, 0);
										dummyWidget_.width = (int)(_numLine * _horizontalSize);
										dummyWidget_.height = (int)(((iconDisplay_.Length + _numLine - 1) / _numLine) * _verticalSize);
								}
						}

						// The message is created only while none exists and removed once icons are
						// present again.
						if (iconDisplay_.Length == 0) {
								if (emptyMessage_ == null) {
										emptyMessage_ = SimUIEmptyMessage.AddMessage (scrollView_, emptyType);
								}
						} else {
								if (emptyMessage_ != null) {
										SimUIEmptyMessage.RemoveMessage (scrollView_, emptyMessage_);
								}
						}

						scrollView_.ResetPosition ();
				}

				private void Update ()
				{
						// With nothing displayed there is no range to check.
						if (iconDisplay_.Length == 0) return;

						var _begin = 0;
						var _end = 0;
						getVisibleRange_ (out _begin, out _end);

						var _count = 0;
						foreach (SimUICommonIcon _icon in iconDisplay_) {
								// An icon stays active only when its slot index falls in [begin,
								// end).
								_icon.gameObject.SetActive (_count >= _begin && _count < _end);
								_count++;
						}
				}

				/// <summary>
				/// Creates a 1×1 widget under the gallery; Sort later moves it into the scroll view
				/// and stretches it so the scroll bounds cover the whole grid.
				/// </summary>
				public void Start ()
				{
						if (dummyWidget_ == null) {
								var _obj = new GameObject ("DummyObject");
								_obj.transform.parent = transform;
								_obj.transform.Initialize ();
								dummyWidget_ = _obj.AddComponent <UIWidget> ();
								dummyWidget_.width = dummyWidget_.height = 1;
						}
				}

				/// <summary>
				/// Adds the Arousal flag to gear icons, replacing the Level flag that Sort gave
				/// them.
				/// </summary>
				public void ShowLabelArousal (SimSortRule sortRule)
				{
						var _label = getIconLabel_ (sortRule);
						foreach (SimUICommonIcon _icon in iconDisplay_) {
								if (_icon.itemType == SimItemType.Gear) {
										_icon.gearIcon.showLabel = _label | SimUIGearIcon.IconLabel.Arousal;
								}
						}
				}

				/// <summary>
				/// For gear icons this sets level, the sort label and the hunter medal together.
				/// </summary>
				public void ShowLabelDelivery (SimSortRule sortRule)
				{
						var _label = getIconLabel_ (sortRule);
						foreach (SimUICommonIcon _icon in iconDisplay_) {
								if (_icon.itemType == SimItemType.Gear) {
										_icon.gearIcon.showLabel = SimUIGearIcon.IconLabel.Level | _label | SimUIGearIcon.IconLabel.HunterMedal;
								}
						}
				}

				/// <summary>
				/// Rules with no matching label, such as GetOrder or Event, fall through to None.
				/// </summary>
				private SimUIGearIcon.IconLabel getIconLabel_ (SimSortRule sortRule)
				{
						switch (sortRule) {
						case SimSortRule.Rarity:
								return SimUIGearIcon.IconLabel.Rarity;
						case SimSortRule.Level:
								return SimUIGearIcon.IconLabel.Level;
						case SimSortRule.AttributeAttack:
								return SimUIGearIcon.IconLabel.AttributeAttack;
						case SimSortRule.AttributeDefence:
								return SimUIGearIcon.IconLabel.AttributeDefence;
						case SimSortRule.Critical:
								return SimUIGearIcon.IconLabel.Critical;
						case SimSortRule.HP:
							return SimUIGearIcon.IconLabel.HP;
						case SimSortRule.Power:
								return SimUIGearIcon.IconLabel.Power;
						case SimSortRule.Gold:
								return SimUIGearIcon.IconLabel.Gold;
						case SimSortRule.HunterMedal:
								return SimUIGearIcon.IconLabel.HunterMedal;
						}

						return SimUIGearIcon.IconLabel.None; //! 何も表示しない。
				}

				/// <summary>
				/// In each comparator q − p sorts descending and p − q ascending; with rarities p =
				/// 5 and q = 3 the Rarity rule returns −2, so the rarer p comes first. Most rules
				/// fall back to the per-type default on a tie.
				/// </summary>
				private Comparison <SimUICommonIcon> getSortRule_ (SimSortRule sortRule)
				{
						switch (sortRule) {
						case SimSortRule.Rarity:
								return (p, q) => (q.rarity != p.rarity) ? q.rarity - p.rarity : defaultSortRule_ (p, q);
						case SimSortRule.Level:
								return (p, q) => (q.level != p.level) ? q.level - p.level : defaultSortRule_ (p, q);
						case SimSortRule.GetOrder:
								// Ascending by acquisition order; the difference is cast to int,
								// and equal values tie without falling back to the default rule.
								return (p, q) => (int)(p.getOrder - q.getOrder);
						case SimSortRule.Event:
							return (p, q) => (q.eventOrder != p.eventOrder) ? p.eventOrder - q.eventOrder : defaultSortRule_ (p, q);
							case SimSortRule.AttributeAttack:
									// Both attribute rules use their own chain, property
									// ascending, attribute value descending, rarity descending,
									// then numerical ascending, instead of the type default.
									return (p, q) => (p.property != q.property) ? p.property - q.property : (q.attributeAttack != p.attributeAttack) ? q.attributeAttack - p.attributeAttack : (q.rarity != p.rarity) ? q.rarity - p.rarity : p.numerical - q.numerical;
							case SimSortRule.AttributeDefence:
									return (p, q) => (p.property != q.property) ? p.property - q.property : (q.attributeDefence != p.attributeDefence) ? q.attributeDefence - p.attributeDefence : (q.rarity != p.rarity) ? q.rarity - p.rarity : p.numerical - q.numerical;
							case SimSortRule.Critical:
									return (p, q) => (q.critical != p.critical) ? q.critical - p.critical : defaultSortRule_ (p, q);
						case SimSortRule.HP:
							return (p, q) => (q.hp != p.hp) ? q.hp - p.hp : defaultSortRule_ (p, q);
							case SimSortRule.Power:
									return (p, q) => (q.power != p.power) ? q.power - p.power : defaultSortRule_ (p, q);
							case SimSortRule.GearKind:
									return (p, q) => (q.gearKind != p.gearKind) ? p.gearKind - q.gearKind : defaultSortRule_ (p, q);
							case SimSortRule.NumPossession:
									return (p, q) => (q.numPosession != p.numPosession) ? q.numPosession - p.numPosession : defaultSortRule_ (p, q);
						case SimSortRule.Numerical:
							return (p, q) => (q.numerical != p.numerical) ? p.numerical - q.numerical : defaultSortRule_ (p, q);
							case SimSortRule.GearParts:
									return (p, q) => (q.gearKind != p.gearKind) ? p.gearKind - q.gearKind : defaultSortRule_ (p, q);
							case SimSortRule.Gold:
									return (p, q) => (q.gold != p.gold) ? q.gold - p.gold : defaultSortRule_ (p, q);
							case SimSortRule.HunterMedal:
									return (p, q) => (q.hunterMedal != p.hunterMedal) ? q.hunterMedal - p.hunterMedal : defaultSortRule_ (p, q);
						case SimSortRule.Beast:
							return (p, q) => (p.beast != q.beast) ? p.beast - q.beast : defaultSortRule_ (p, q);
							case SimSortRule.EvolutionMaterial: // 進化素材に使えるギアの並び順
									return (p, q) => (q.gearKind != p.gearKind) ? p.gearKind - q.gearKind : (q.exceedLimit != p.exceedLimit) ? q.exceedLimit - p.exceedLimit : (q.level != p.level) ? q.level - p.level : (q.awake != p.awake) ? p.awake - q.awake : defaultSortRule_ (p, q);
						case SimSortRule.OrbEquip: // オーブ装備ギアを並び順
							return (p, q) => (q.orbEquip != p.orbEquip) ? q.orbEquip - p.orbEquip : defaultSortRule_ (p, q);
						}
						// Unknown rules tie every pair, so sortCommonIcon_ keeps the incoming
						// order.
						return (p, q) => 0;
				}

				/// <summary>
				/// The tiebreak is chosen by p's item type alone; types not listed tie.
				/// </summary>
				private int defaultSortRule_ (SimUICommonIcon p, SimUICommonIcon q)
				{
						switch (p.itemType) {
						case SimItemType.Monster:
								return defaultSortRuleMonster_ (p, q);
						case SimItemType.Soul:
								return defaultSortRuleSoul_ (p, q);
						case SimItemType.Gear:
								return defaultSortRuleGear_ (p, q);
						case SimItemType.Orb:
								return defaultSortRuleOrb_ (p, q);
						}
						return 0;
				}

				private int defaultSortRuleGear_ (SimUICommonIcon p, SimUICommonIcon q)
				{
						// Property ascending, rarity descending, numerical ascending, then baseId
						// ascending.
						return (p.property != q.property) ? p.property - q.property : (q.rarity != p.rarity) ? q.rarity - p.rarity : (p.numerical != q.numerical) ? p.numerical - q.numerical : p.baseId - q.baseId;
				}

				private int defaultSortRuleMonster_ (SimUICommonIcon p, SimUICommonIcon q)
				{
						return (p.property != q.property) ? p.property - q.property : (q.rarity != p.rarity) ? q.rarity - p.rarity : (p.numerical != q.numerical) ? p.numerical - q.numerical : p.baseId - q.baseId;
				}

				private int defaultSortRuleOrb_(SimUICommonIcon p, SimUICommonIcon q)
				{
						// Orbs group by kind ascending, then rarity descending, level ascending
						// and baseId ascending.
						return (p.gearKind != q.gearKind) ? p.gearKind - q.gearKind : (q.rarity != p.rarity) ? q.rarity - p.rarity : (p.level != q.level) ? p.level - q.level : p.baseId - q.baseId;
				}

				private int defaultSortRuleSoul_ (SimUICommonIcon p, SimUICommonIcon q)
				{
						// Souls group by beast ascending, then rarity descending, count owned
						// descending and baseId ascending.
						return (p.beast != q.beast) ? p.beast - q.beast : (q.rarity != p.rarity) ? q.rarity - p.rarity : (q.numPosession != p.numPosession) ? q.numPosession - p.numPosession : p.baseId - q.baseId;
				}

				/// <summary>
				/// Clears the scroll view cells, returns every icon to the pool and destroys the
				/// empty message, leaving the gallery ready for new AddIcon calls.
				/// </summary>
				private void releaseIcons_ ()
				{
						if (scrollView_ != null)
								scrollView_.ClearCells (false);

						foreach (SimUICommonIcon _icon in icons_) {
								SimObjectPool.ReleaseCommonIcon (_icon);
						}
						icons_.Clear ();

						if (emptyMessage_ != null) {
								Destroy (emptyMessage_.gameObject);
								emptyMessage_ = null;
						}
				}

				/// <summary>
				/// Vertical layout centres each row on x = 0 and runs down from y = 0: with
				/// _numLine 3, index 4 is column 1, row 1, giving (0, −1.5 × _verticalSize).
				/// Horizontal layout swaps the roles, with columns running right and rows centred
				/// on y = 0.
				/// </summary>
				private Vector3 getLocalPosition_ (int index)
				{
						var _col = index % _numLine;
						var _row = index / _numLine;
						if (_scrollHorizontal)
								return new Vector3 ((_row + 0.5f) * _horizontalSize, (((float)_numLine - 1f) / 2f - _col) * _verticalSize, 0);
						return new Vector3 ((_col - ((float)_numLine - 1f) / 2f) * _horizontalSize, -(_row + 0.5f) * _verticalSize, 0);
				}

				/// <summary>
				/// Horizontal scrolling reports the whole list as visible. Vertically, the clip
				/// region's centre y and height (w), shifted by the panel's scrolled offset, give a
				/// band that is one row larger above. Example: y 0, w 400, offset 500,
				/// _verticalSize 100, _numLine 3 gives first = 200 and last = 700, so begin = 2 × 3
				/// = 6 and end = (7 + 1) × 3 = 24.
				/// </summary>
				private void getVisibleRange_ (out int begin, out int end)
				{
						if (_scrollHorizontal) {
								begin = 0;
								end = icons_.Count;
								return;
						}

						var _panel = scrollView_.panel;
						var _region = _panel.baseClipRegion;
					var _firstIndex = _region.y - _region.w / 2 + _panel.transform.localPosition.y - _verticalSize;
					var _lastIndex = _region.y + _region.w / 2 + _panel.transform.localPosition.y;

					begin = ((int)(_firstIndex / _verticalSize)) * _numLine;
					// Near the top the band's start is negative, and the int cast truncates toward
					// zero, so the start is clamped here.
					if (begin < 0) {
						begin = 0;
					}
					end = ((int)(_lastIndex / _verticalSize + 1)) * _numLine;
						if (end > icons_.Count) {
							end = icons_.Count;
						}
				}

				/// <summary>
				/// Uses being parented directly to the gallery as the hidden marker: showing only
				/// reactivates the icon, while hiding also moves it under the gallery.
				/// </summary>
				private void updateVisibility_ (SimUICommonIcon icon, bool show, int index = 0)
				{
						var _visible = icon.transform.parent == transform;
						if (!_visible && show) {
								icon.gameObject.SetActive (true);
						}
						if (_visible && !show) {
								icon.gameObject.SetActive (false);
								icon.transform.parent = transform;
						}
			}
			
			/// <summary>
			/// Pairs an icon with its position in the input list so ties can be broken by that
			/// position.
			/// </summary>
			private class CommonIconSortInfo
			{
			    public int Key;
			    public SimUICommonIcon Value;
			}
			
			/// <summary>
			/// List.Sort is not stable, so equal comparisons fall back to the original index,
			/// keeping the input order among ties; a null list gives an empty one.
			/// </summary>
			private static List<SimUICommonIcon> sortCommonIcon_(List<SimUICommonIcon> list, Comparison<SimUICommonIcon> comparison)
			{
			    if (list == null)
			    {
			        return new List<SimUICommonIcon>();
			    }
			    
			    int count = list.Count;
			    var sortList = new List<CommonIconSortInfo>(count);
			    for (int i = 0; i < count; i++)
			    {
			        sortList.Add(new CommonIconSortInfo { Key = i, Value = list[i] });
			    }
			    
			    sortList.Sort((x, y) =>
			    {
			        int r = comparison(x.Value, y.Value);
			        
			        if (r == 0)
			        {
			            r = x.Key.CompareTo(y.Key);
			        }
			        
			        return r;
			    });
			    
			    var newList = new List<SimUICommonIcon>();
			    for (int i = 0; i < count; i++)
			    {
			        newList.Add(sortList[i].Value);
			    }
			    
			    return newList;
			}
		}
}
