/*
 * Lays out gacha result icons in slots of five. Setup places single gears in order, then gives
 * each set a fresh row starting with the set icon, and finally fits the scroll view bounds to the
 * rows used and disables scrolling. The created icons are kept in `gears` and `gearSets` for
 * callers.
 */
using System.Linq;

namespace Simulation
{
	using UnityEngine;
	using System.Collections.Generic;

	/// <summary>
	/// 武具セットで使いたい情報
	/// </summary>
	public class SimGachaGearSet {
		public SimUICommonIcon gearSet;					//!< ギアセットのアイコン
		public List<SimUICommonIcon> gears = new List<SimUICommonIcon>();
		public SimJsonGachaCapsuleData jsonData;		//!< jsonDataの情報
	}

	/// <summary>
	/// ガチャ結果表示
	/// </summary>
	public class SimUIGachaGearList : MonoBehaviour
	{
		[SerializeField]
		private Transform[] _rootIcons = null;				//!< アイコンの親オブジェクト配列

		[SerializeField]
		private UIScrollView _scrollView = null;			//!< スクロールビュー

		[SerializeField]
		private UIScrollBar _scrollBar = null;				//!< スクロールバー

        [SerializeField]
        private BoxCollider[] _colliders = null;            //!< コライダーの設定

        /// <summary>
        /// 単体武具アイコンアクセサ
        /// </summary>
		public List<SimUICommonIcon> gears {
			get { return gears_; }
		}

		/// <summary>
		/// 武具セット情報アクセサ
		/// </summary>
		public List<SimGachaGearSet> gearSets {
			get { return gearSets_; }
		}

        /// <summary>
        /// スクロールバーアクセサ
        /// </summary>
		public UIScrollBar scrollBar {
			get { return _scrollBar; }
		}

		/// <summary>
		/// スクロールの有効性
		/// </summary>
		public bool enableScroll {
			set {
				_scrollBar.enableScroll = value;
				_scrollView.enableScroll = value;
			}
		}


        /// <summary>
        /// ガチャ設定
        /// </summary>
		public void Setup(SimJsonGachaCapsuleData[] jsonDatas, bool single)

		{
			// 単体と集合で分別
			var gears = from p in jsonDatas where p.set.Length == 0 select p;
			// Capsules with an empty `set` array count as single gears, all others as sets.
			var sets = from p in jsonDatas where p.set.Length > 0 select p;

			// 単体
			var cnt = 0;
			foreach (var g in gears) {
				var icon = SimObjectPool.CreateCommonIcon(_rootIcons[cnt]);
				icon.CreateGearIcon();
				icon.gearIcon.Setup(g.gear, g.isNew);
				icon.CreateCapsule(g.gear.id);
				gears_.Add(icon);
				cnt++;
			}

			// セット（前のを切り上げ）
			cnt = (cnt + 4) / 5 * 5;
			foreach (var s in sets) {
				var info = new SimGachaGearSet();
                info.jsonData = s;
				// In each row the set icon takes the first slot and its members the slots after
				// it; cnt then moves on by one row of five.
				info.gearSet = SimObjectPool.CreateCommonIcon(_rootIcons[cnt]);
				info.gearSet.CreateGearSetCapsule();
				for (int i = 0; i < s.set.Length; i++) {
					var icon = SimObjectPool.CreateCommonIcon(_rootIcons[cnt + i + 1]);
					icon.CreateGearIcon();
					icon.gearIcon.Setup(s.set[i].gear, s.set[i].isNew);
					icon.CreateCapsule(s.set[i].gear.id);
					// Unless `single` is true, member icons are created hidden.
					if (!single) {
						icon.gameObject.SetActive(false);
					}
					info.gears.Add(icon);
				}
				gearSets_.Add(info);
				cnt += 5;
			}

			// コライダー設定
            Bounds bounds = new Bounds(Vector3.zero, Vector3.zero);
            if (cnt > 0) {
                Vector2 p1 = new Vector2(-100f, 70f);
                // Spans x from -100 to 100 and y from 70 down to one 140-unit row per five slots,
                // e.g. cnt 10 gives 2 rows and a lower edge of -210.
                Vector2 p2 = new Vector2(100f, (cnt / 5 - 1) * -140f - 70f);
                bounds.Encapsulate(p1);
                bounds.Encapsulate(p2);
            }
            _scrollView.OverrideBounds(true, bounds);
			// Scrolling stays off after setup until a caller turns it on with `enableScroll`.
			enableScroll = false;
		}

		private List<SimUICommonIcon> gears_ = new List<SimUICommonIcon>();		//!< 単体
		private List<SimGachaGearSet> gearSets_ = new List<SimGachaGearSet>();	//!< セット
	}
}
