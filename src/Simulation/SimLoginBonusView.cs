/*
 * Builds the daily login bonus panel. cmdCreate takes the normal and continuation bonus data from
 * args and loads four prefabs asynchronously. Once every load is done, it instantiates the base
 * panel, one reward cell per available slot, a hidden stamp on the slot matching the login day
 * and, when a continuation reward exists, a special cell with an optional hidden stamp.
 * SimLoginBonusWindow then works through the property getters to fill labels and reveal stamps.
 * cmdShow and cmdHide play the open animation only for Forward or Reverse arguments and otherwise
 * delegate to the base commands. release_ frees everything on suspend or destroy.
 */
using UnityEngine;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// ログインボーナスビュー.
	/// </summary>
	public class SimLoginBonusView : SimPanelView
	{
		/// <summary>
		/// Member values index both requests_ and ResourceNames, so this order must match the path
		/// array.
		/// </summary>
		enum ResourceType
		{
			Base,				//!< ベース
			Stamp,				//!< スタンプ
			Cell,				//!< セル
			GearIcon,			//!< 歯車アイコン
			Num,
		}

		const int bonusDispDay_ = 10;

		DRAROTEC.SysResourceRequest[]	requests_;

		SimUILoginBonus				base_;			//!< ベース
		SimUILoginBonusStamp		stamp_;			//!< スタンプ
		SimUILoginBonusStamp		spStamp_;		//!< スタンプ
		SimJsonNormalLoginBonusData	normal_;		//!< 通常ログインボーナスデータ
		SimJsonContinueLoginBonusData	continuation_;	//!< 連続ログインボーナスデータ
		SimJsonLoginBonusRewardData[] rewards_;		//!< 報酬データ
		/// <summary>
		/// Holds normal_.days and is compared with each reward's day to choose the cell that
		/// receives the stamp.
		/// </summary>
		int							dayLogin_;		//!< ログインした曜日
		List<SimUICellLoginBonus>	cell_ = new List<SimUICellLoginBonus>();	//!< リスト
		SimUICellLoginBonus			spCell_;		//!< 特殊セル

		string[] ResourceNames = new string[]{
			"Assets/Sim Assets/Interfaces/Prefabs/Login/SimLoginBonus.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Login/SimLoginBonusStamp.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellLoginBonus.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab",
		};

		#region プロパティ
		/// <summary>ベースの取得</summary>
		public SimUILoginBonus Base { get { return base_; } }
		/// <summary>セルリストの取得</summary>
		public List<SimUICellLoginBonus> Cell { get { return cell_; } }
		/// <summary>スタンプの取得</summary>
		public SimUILoginBonusStamp Stamp { get { return stamp_; } }
		///	<summary>スタンプの取得</summary>
		public SimUILoginBonusStamp SpStamp { get { return spStamp_; } }
		/// <summary>特殊セルの取得</summary>
		public SimUICellLoginBonus SpCell { get { return spCell_; } }
		#endregion

		/// <summary>
		/// サスペンドから復帰して生成コマンドが呼ばれた時処理
		/// </summary>
		public override void cmdCreate()
		{
			switch (phase)
			{
			case 0:
				// args[0] and args[1] must be these two data types, because the casts throw if
				// they are not.
				normal_ = (SimJsonNormalLoginBonusData)args[0];
				continuation_ = (SimJsonContinueLoginBonusData)args[1];

				// This constant is used only here, as the value passed to SetDepth.
				SetDepth(bonusDispDay_);

				requests_ = new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					requests_[i] = DRAROTEC.SysResourceLoader.Load( ResourceNames[i], DRAROTEC.SysResourceLoadType.Async);
				}
				phase++;
				break;

			case 1:
				for (int i = 0; i < (int)ResourceType.Num; i++) {
					if (!requests_[i].isDone) {
						// Returns without advancing phase, so each later call rechecks until all
						// four requests are done.
						return;
					}
				}

				base_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.CenterScale, requests_[(int)ResourceType.Base].prefab).GetComponent<SimUILoginBonus>();

				rewards_ = normal_.rewards;

				dayLogin_ = normal_.days;

				// ログインボーナスのアイテム描画
				for (int i = 0, count = System.Math.Min(rewards_.Length, base_.posCell.Length); i < count; i++)
				{
					// A cell is created only for indices below the smaller of the reward count and
					// the slot count. For example, 20 rewards and 15 slots give 15 cells, and the
					// surplus rewards are not shown. cell_[i] always corresponds to rewards_[i],
					// which the window relies on when it indexes rewards by cell position.
					SimUICellLoginBonus cell = requests_[(int)ResourceType.Cell].prefab.InstantiateAsChild(base_.posCell[i]).GetComponent<SimUICellLoginBonus>();
					cell.SetupIcon(rewards_[i].reward.itemId, rewards_[i].reward.num, rewards_[i].reward.itemParameter);
					cell_.Add(cell);

					if (dayLogin_ == rewards_[i].day)
					{
						// The stamp is created hidden; the window activates it later in its input
						// sequence. If no reward day matches, stamp_ stays null.
						stamp_ = requests_[(int)ResourceType.Stamp].prefab.InstantiateAsChild(base_.posCell[i]).GetComponent<SimUILoginBonusStamp>();
						stamp_.gameObject.SetActive(false);
					}
				}

				// An itemId of 0 means there is no continuation reward. In that case the
				// total-bonus group is hidden and spCell_ stays null, which the window checks
				// before using it.
				if (continuation_.reward.itemId != 0)
				{
					base_.numBonusDate = continuation_.days;

					spCell_ = requests_[(int)ResourceType.Cell].prefab.InstantiateAsChild(base_.posBonusCell).GetComponent<SimUICellLoginBonus>();
					spCell_.isGet = false;
					spCell_.SetupIcon(continuation_.reward.itemId, continuation_.reward.num, continuation_.reward.itemParameter);

					// The special stamp exists only when days is 0, which is the same condition
					// the window uses to set its continuation get-flag.
					if (continuation_.days == 0)
					{
						spStamp_ = requests_[(int)ResourceType.Stamp].prefab.InstantiateAsChild(base_.posBonusCell).GetComponent<SimUILoginBonusStamp>();
						spStamp_.gameObject.SetActive(false);
					}
					// SimLoginBonusWindow overwrites this date afterwards with totalDays plus
					// continuation days.
					spCell_.strDate = SimLoginBonusUtil.GetOrdinalDate(continuation_.days);
				}
				else
				{
					base_.totalBonus.SetActive(false);
				}

				// Phase 2 calls Done on the next call, so creation finishes one call after the
				// objects are built.
				phase++;
				break;

			case 2:
				Done();
				break;
			}
		}

		/// <summary>
		/// 表示コマンドが呼ばれた時処理
		/// </summary>
		public override void cmdShow()
		{
			switch (phase)
			{
			case 0:
				// Only a Forward argument plays the open animation; any other value falls back to
				// the base show behaviour and finishes immediately.
				if ((int)args[0] != (int)ArgType.Forward)
				{
					SelfCommand(base.cmdShow, args);
					Done();
					return;
				}

				ShowPanel();

				base_.gameObject.SetActive(true);
				base_.animeOpen.PlayForward("common_window_01");
				phase++;
				break;

			case 1:
				// Polls every call and stays in phase 1 until the open animation stops.
				if (base_.animeOpen.IsAnimating("common_window_01"))
				{ /* none */ }
				else
				{
					Done();
				}
				break;
			}
		}

		/// <summary>
		/// 非表示コマンドが呼ばれた時処理
		/// </summary>
		public override void cmdHide()
		{
			switch (phase)
			{
			case 0:
				// Only a Reverse argument plays the closing animation; other values use the base
				// hide behaviour.
				if ((int)args[0] != (int)ArgType.Reverse)
				{
					SelfCommand(base.cmdHide, args);
					Done();
					return;
				}

				base_.animeOpen.PlayReverse("common_window_01");
				phase++;
				break;

			case 1:
				if (base_.animeOpen.IsAnimating("common_window_01"))
				{ /* none */ }
				else
				{
					Done();
				}
				break;
			}
		}

		/// <summary>
		/// サスペンドが呼ばれた時処理
		/// </summary>
		public override void cmdRelease()
		{
			release_();

			Done();
		}

		/// <summary>
		/// オブジェクト終了呼び出され後始末を行う
		/// </summary>
		protected override void OnDestroy()
		{
			release_();

			base.OnDestroy();
		}

		/// <summary>
		/// サスペンド又はオブジェクト終了で呼ばれる共通後始末処理
		/// </summary>
		protected void release_()
		{
			if (base_ != null)
			{
				GameObject.Destroy(base_.gameObject);
				base_ = null;
			}

			if (stamp_ != null)
			{
				GameObject.Destroy(stamp_.gameObject);
				stamp_ = null;
			}

			if (spStamp_ != null)
			{
				GameObject.Destroy(spStamp_.gameObject);
				spStamp_ = null;
			}

			// Each cell releases its data, and then the list is emptied so that a later cmdCreate
			// starts with no stale entries.
			foreach (var cell in cell_)
			{
				cell.releaseData_();
			}
			cell_.Clear();

			if (spCell_ != null)
			{
				spCell_.releaseData_();
				GameObject.Destroy(spCell_.gameObject);
				spCell_ = null;
			}
		}
	}
}
