/*
 * Builds the scrollable list of option cells for the home option menu. cmdCreate starts async
 * loads of a scroll-view prefab and a cell prefab, polls until both finish, then creates one text
 * cell per option type, skipping the invite entry when the version check hides it. Later calls
 * anchor the scroll view and reset its position. The cells are exposed so the owning window can
 * hook their buttons. Badge counts reach the friend and notice cells from the shared badge event
 * and again on each show, and release_ undoes the setup from both cmdRelease and OnDestroy.
 */
using System.Collections.Generic;
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimHomeOptionListView : SimPanelView
	{
		enum ResourceType
		{
			ScrollView = 0,
			Cell,
			Num,
		}

		/// <summary>
		/// Paths are indexed by ResourceType, so their order must match the enum; Num (2) is both
		/// the array length and the loop bound.
		/// </summary>
		string[] ResourceNames = {
			"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellText.prefab",
		};

		SysResourceRequest[] requests_ = null;
		GameObject goScrollView_ = null;
		SimUIScrollView scrollView_ = null;
		List<SimUICellText> cells_ = new List<SimUICellText>();

		public List<SimUICellText> cells { get { return cells_; } }

		public SimHomeOptionListView()
		{
		}

		/// <summary>
		/// Each call runs the step for the current phase; the wait step returns without advancing
		/// until every request reports isDone.
		/// </summary>
		public override void cmdCreate()
		{
			switch( phase ) {
			case 0:		// リソース読み込み
				requests_ = new SysResourceRequest[(int)ResourceType.Num];
				for( int i = 0; i < (int)ResourceType.Num; i++ ) {
					requests_[i] = SysResourceLoader.Load( ResourceNames[i], SysResourceLoadType.Async );
				}
				phase++;
				break;

			case 1:		// リソース読み込み待ち
				for( int i = 0; i < (int)ResourceType.Num; i++ ) {
					if( !requests_[i].isDone ) {
						return;
					}
				}
				goScrollView_ = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.ScrollView].prefab );
				scrollView_ = goScrollView_.GetComponent<SimUIScrollView>();

				for( int i = 0; i < (int)SimHomeOptionCellType.Num; i++ ) {
					if( SimParamManager.jsonVersionCheck.hideInvite && i == (int)SimHomeOptionCellType.Invite ) {
						continue;
					}
					GameObject go = SysUIPanelManager.Instantiate2d( panelId, SysUIAnchorType.Center, requests_[(int)ResourceType.Cell].prefab );
					SimUICellText cell = go.GetComponent<SimUICellText>();
					// The text key comes from the lower-cased enum name, e.g. Friend gives
					// "option_friend".
					cell.labelText.text = SysTextData.GetText( "option_" + ((SimHomeOptionCellType)i).ToString().ToLower() );
					// The icon enum is cast straight from the cell index, so each option gets the
					// icon with the same numeric value, except Support below.
					cell.iconType = (SimCellTextIconType)i;
					if( i == (int)SimHomeOptionCellType.Support ) {
						// サポートだけiconType 違うよ
						cell.iconType = SimCellTextIconType.Aup;
					}
					// buttonNo carries the cell type value, which the window's click handler casts
					// back to choose the action.
					cell.button.buttonNo = i;
					scrollView_.AddCell( cell );

					cells_.Add( cell );
				}

				// Subscribe for later updates, then apply the current badge data at once so counts
				// show without waiting for an event.
				SimParamManager.onBadgeData += OnBadgeData;
				OnBadgeData(SimParamManager.jsonBadgeData);

				phase++;
				break;

			case 2:		// アンカー接続
				scrollView_.SetAnchor( SysUIPanelManager.GetPanel(panelId).transform, SimUIScrollView.AnchorType.Normal );
				phase++;
				break;

			case 3:		// スクロール初期化
				scrollView_.ResetPosition();
				Done();
				break;
			}
		}

		public override void cmdShow()
		{
			OnBadgeData(SimParamManager.jsonBadgeData);
			SelfCommand( base.cmdShow, args );
			Done();
		}

		public override void cmdRelease()
		{
			release_();
			Done();
		}

		protected override void OnDestroy()
		{
			release_();

			base.OnDestroy();
		}

		protected void release_()
		{
			// Unsubscribing only when the scroll view exists pairs the removal with the
			// subscription made in the same create step. A second call, such as OnDestroy after
			// cmdRelease, then does nothing.
			if( goScrollView_ != null ) {
				Object.Destroy(goScrollView_);
				goScrollView_ = null;

				SimParamManager.onBadgeData -= OnBadgeData;
			}
			if( requests_ != null ) {
				for( int i = 0; i < (int)ResourceType.Num; i++ ) {
					requests_[i].UnloadAsset();
				}
				requests_ = null;
			}
		}

		void OnBadgeData(SimJsonBadgeData badgeData)
		{
			// Null badge data leaves the current counts on the cells.
			if (badgeData == null) return;
			cells_[(int)SimHomeOptionCellType.Friend].batch = badgeData.friendRequest;
			cells_[(int)SimHomeOptionCellType.Notice].batch = badgeData.newMonster;
		}
	}
}
