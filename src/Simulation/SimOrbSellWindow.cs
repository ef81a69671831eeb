/*
 * Shows the orb list for selling, filtered by a gear tab and ordered by a sort rule that is saved
 * per screen. Initialization fetches equipment data only if none is cached and resets the shared
 * delivery parameter. cmdCreate waits for that fetch, builds the view and sorts it. Each entry
 * into cmdInput phase 0 does several things. It handles a pending tutorial and applies the result
 * of a finished sale: medals are added and the list is rebuilt. It then hooks the button handlers.
 * Phase 1 routes to the sell dialog, the sort dialog or a window change taken from cell,
 * long-press or UI input. Release clears every orb's new flag and, if any were set, sends one
 * request.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimOrbSellWindow : SimWindowBase
	{
		// ビュー.
		private SimOrbSelectView	view_;

        // 入力結果.
        private SimWindowInputResult inputResult_;

        //オーブデータ
        private SimSeqHttpRequestGetEquipData	equipData_;

        /// <summary>
        /// Set by OnPressSortButton; a non-null value makes phase 1 run the sort dialog.
        /// </summary>
        private SimSeqSortDialog sortDialog_ = null;

        private SimSortRule sortRule_ = SimSortRule.Rarity;

        private int selectedTab_;

		/** コンストラクタ.
        */
        public SimOrbSellWindow( int type )
		{
            // The value is compared with SimEquipGearSelectTab members, so callers pass one of
            // them as an int.
            selectedTab_ = type;
            
        }

        // 初期化.
        public override SimViewBase OnInitialize()
        {
            // Load receives sortRule_ by ref and may replace the initial value with the saved rule
            // for this screen.
            SimSortMemorize.Load(SimSortOccasion.OrbSellWindow, ref sortRule_);

            // Cached data is reused; otherwise cmdCreate phase 0 waits for this request.
            if(SimParamManager.jsonEquipDatas == null)
            {
                equipData_ = new SimSeqHttpRequestGetEquipData();
            }

            // Starts from an empty parameter so no earlier sale state is applied when input
            // begins.
            SimParamManager.deliveryParameter = new SimDeliveryParameter();

            menuTitle = SysTextData.GetText("equip_orb_delivery");

            // ビュー生成.
            view_ = new SimOrbSelectView((int)SimIconUtil.SceneKind.OrbDelivery, 0);
            return view_;
        }

		// 生成時コマンド.
		public override void cmdCreate()
		{
			switch( phase )
			{
			case 0:
                if(equipData_ != null)
                {
                    // Phase stays 0 until the fetch finishes, so the view is never built before
                    // the data exists.
                    if( !equipData_.request.isDone ) break;

                    // UI適応.
                    SimParamManager.jsonEquipDatas = equipData_.jsonResult;
                    equipData_ = null;
                }

                phase++;
                break;
			case 1:
				WaitCommand( view_, view_.cmdCreate );
				phase++;
				break;
			case 2:
				// 並び替え.
				view_.Sort( sortRule_, selectedTab_ );
				Done();
				break;
			}
		}
	
		// 入力制御.
		public override void cmdInput()
		{
			switch( phase )
			{
			case 0:
				phase = 0;
				inputResult_ = null;
				sortDialog_ = null;
                // Places the scroll panel one level above the view panel; this also undoes the
                // -100 depth set by OnLongPressIcon when input resumes.
                view_.iconGallery.simScrollView.scrollView.panel.depth = SysUIPanelManager.GetPanel(view_.panelId).panel.depth + 1;

                // A pending tutorial wins and returns before handlers are hooked or sale results
                // are applied.
                if (SimTutorialUtil.IsOptionTutorial(TutorialDef.OPTION_ORB_SELL))
                {
                    inputResult_ = new SimWindowInputResult();
                    inputResult_.changeType = SimWindowChangeType.Open;
                    inputResult_.nextWindow = new SimTutorialDialogWindow(TutorialDef.OPTION_ORB_SELL);

                    Done(inputResult_);

                    return;
                }

                // Set by the sell dialog's request. When medals were gained, inputResult_ is set
                // here, so unless isDialog or a sort dialog is pending, phase 1 finishes at once
                // and opens the item-get dialog.
                if (SimParamManager.deliveryParameter.isDelivery)
                {
                    if (SimParamManager.deliveryParameter.gainMedal > 0)
                    {
                        SimParamManager.jsonHome.userParam.coin += SimParamManager.deliveryParameter.gainMedal;

                        inputResult_ = new SimWindowInputResult();
                        inputResult_.changeType = SimWindowChangeType.Open;
                        inputResult_.nextWindow = new SimItemGetDialogWindow(SimParamManager.deliveryParameter.gainMedal);
                                
                        SysUIPanelManager.PushRaycastPriority(SysUILayerId.Dialog);
                    }

                    // Clearing these fields keeps the same sale from being applied again on the
                    // next entry to phase 0.
                    SimParamManager.deliveryParameter.gainMedal = 0;
                    SimParamManager.deliveryParameter.isDelivery = false;
                    SimParamManager.deliveryParameter.deliveryOrbId = 0;
                    SimParamManager.deliveryParameter.deliveryOrbLevel = 0;
                    SimParamManager.deliveryParameter.deliveryOrbNum = 0;

                    // The list is rebuilt and resorted because sold orbs changed the data;
                    // handlers are added afterwards so they attach to the new icons.
                    view_.ListReSetUp((int)SimIconUtil.SceneKind.OrbDelivery);
                    view_.Sort(sortRule_, selectedTab_);
                }

                addCallback_();

				// ボタンの抑止解除.
				SimUIManager.BeginAcceptButtonPress();
				
				phase++;
				break;
			// 入力判定はここで.
			case 1:
                // The flag is consumed once here before opening the sell confirmation.
                if (SimParamManager.deliveryParameter.isDialog)
                {
                    SimParamManager.deliveryParameter.isDialog = false;

                    goto case ( 0 + 100 );
                }

                if (sortDialog_ != null) goto case ( 0 + 200 );
				
				if( inputResult_ == null )
				{
					// Cell clicks and long presses set inputResult_ directly; otherwise the global
					// UI input result is polled.
					inputResult_ = SimUIManager.inputResult;
					if( inputResult_ == null ) break;
				}
				
				// 入力.
				removeCallback_();
				
				// ボタンの抑止開始.
				SimUIManager.EndAcceptButtonPress();
				
				Done( inputResult_ );
				return;
			
			case ( 0 + 100 ):
				phase = 0 + 100;
				removeCallback_();
				
				// 売却ダイアログ.
                inputResult_ = new SimWindowInputResult();
                inputResult_.changeType = SimWindowChangeType.Open;
                inputResult_.nextWindow = new SimOrbSellDialogWindow();
				
				// ボタンの抑止開始.
				SimUIManager.EndAcceptButtonPress();
				
				Done( inputResult_ );
				return;
				
			// Handlers are removed and button presses blocked while the sort dialog runs as a
			// sequence.
			case ( 0 + 200 ):
				phase = 0 + 200;
				removeCallback_();
				
				// ボタンの抑止開始.
				SimUIManager.EndAcceptButtonPress();
				
				// ソート設定.
				WaitSequence( sortDialog_ );
				
				phase++;
				break;

            case (0 + 201):
				// Reads the finished sort dialog's result; a window-change result ends this window
				// with it.
				inputResult_ = lastRequest.result as SimWindowInputResult;

                if( inputResult_ != null )
                {
                    Done(inputResult_);
                    return;
                }

                sortDialog_.onSortChange -= OnSortChange;
			    sortDialog_ = null;
			    
			    // Going back to phase 0 clears the state, reapplies depth and re-hooks the
			    // handlers removed at phase 200.
			    goto case 0;
			}
		}

        //-------------------------------------------------------------------------
        /** 表示時コマンド.
        */
        public override void cmdShow()
        {
            SimUIManager.ticker.Setup(TickerDef.EQUIP_SELL_ORB);
            
            // Forwards the first command argument to the base show command after the ticker is
            // set.
            SelfCommand(base.cmdShow, args[0]);

            Done();
        }

		//-------------------------------------------------------------------------
		/** 解放時コマンド.
		*/
        public override void cmdRelease()
        {
            SimSeqHttpRequestOrbIsNewOff request = null;

            var isNew = false;

            // new表示を一個づつ切る機能.
			foreach (SimJsonOrbData equip in SimParamManager.jsonEquipDatas.orb)
            {
                if (equip.isNew)
                {
                    isNew = true;

                    equip.isNew = false;
                }
            }

            // newがあったらリクエストを送る.
            if (isNew)
            {
                request = new SimSeqHttpRequestOrbIsNewOff();
            }

            if (request != null)
            {
                WaitSequence(request);
            }

            Done();
		}

		// コールバック.
		void addCallback_()
		{
			view_.buttonSort.button.onPressOn += OnPressSortButton;

			foreach( SimUIEquipTabIcon icon in view_.tabGear.tabButton )
			{
				icon.button.onPressOn += OnPressTab;
			}

            foreach (SimUICommonIcon icon in view_.iconGallery.icons)
            {
                icon.button.onLongTap += OnLongPressIcon;

                // removeCallback_ uses the same test, so it matches these subscriptions only while
                // each icon's isDim and isDisplay stay unchanged.
                if (!icon.button.isDim && icon.button.isDisplay)
                {
                    icon.button.onClick += OnClickCell;
                }
            }
		}
		
		// コールバック.
		void removeCallback_()
		{
			view_.buttonSort.button.onPressOn -= OnPressSortButton;

			foreach( SimUIEquipTabIcon icon in view_.tabGear.tabButton )
			{
				icon.button.onPressOn -= OnPressTab;
			}

            foreach( SimUICommonIcon icon in view_.iconGallery.icons )
			{
				icon.button.onLongTap -= OnLongPressIcon;

				if( !icon.button.isDim && icon.button.isDisplay )
				{
                    icon.button.onClick -= OnClickCell;
				}
			}
		}

		// ソートボタン押下.
		void OnPressSortButton( int buttonNo )
		{
            // The Weapon and All tabs use the Orb dialog type; every other tab uses OrbGuard.
            if(selectedTab_ == (int)SimEquipGearSelectTab.Weapon || selectedTab_ == (int)SimEquipGearSelectTab.All)
            {
                sortDialog_ = new SimSeqSortDialog(sortRule_, SimSortAttribute.All, SimSortDialogType.Orb);
            }
            else
            {
                sortDialog_ = new SimSeqSortDialog(sortRule_, SimSortAttribute.All, SimSortDialogType.OrbGuard);
            }

			sortDialog_.onSortChange += OnSortChange;
		}

		// デフォルトソートを変更する.
		void OnSortChange(SimSortRule sortRule, SimSortAttribute sortAttributes)
		{
			// Resorting and saving happen only when the chosen rule differs from the current one.
			if(sortRule_ != sortRule)
			{
				sortRule_ = sortRule;

                // 並び替え.
                view_.Sort(sortRule_, selectedTab_);
                // 並び替えの記憶.
                SimSortMemorize.Save(SimSortOccasion.OrbSellWindow, sortRule_, SimSortAttribute.All, 0);
			}
		}

		// タブ押下.
		void OnPressTab( int buttonNo )
		{
			// Maps the five tab buttons onto gear tabs; any other button number returns without
			// resorting.
			switch( buttonNo )
			{
            case ((int)SimUIEquipSimTab5.TabType.All):
                selectedTab_ = (int)SimEquipGearSelectTab.All;
                break;

            case ((int)SimUIEquipSimTab5.TabType.Weapon):
                selectedTab_ = (int)SimEquipGearSelectTab.Weapon;
                break;
                
            case ((int)SimUIEquipSimTab5.TabType.Helmet):
                selectedTab_ = (int)SimEquipGearSelectTab.Head;
                break;
                
            case ((int)SimUIEquipSimTab5.TabType.Armor):
                selectedTab_ = (int)SimEquipGearSelectTab.Body;
                break;
                
            case ((int)SimUIEquipSimTab5.TabType.Glove):
                selectedTab_ = (int)SimEquipGearSelectTab.Arm;
                break;
			default:
				return;
			}

            // The helper may swap the rule for one that suits the new tab; the list is resorted
            // and saved either way.
            var sortRule = SimIconUtil.GetNoneSortCheckTab(sortRule_, selectedTab_);

            if (sortRule != sortRule_)
            {
                sortRule_ = sortRule;
            }

			// 並び替え.
            view_.Sort(sortRule_, selectedTab_);
            // 並び替えの記憶.
            SimSortMemorize.Save(SimSortOccasion.OrbSellWindow, sortRule_, SimSortAttribute.All, 0);
		}

        //セルを押下したとき
        void OnClickCell(int buttonNo)
        {
            // buttonNo is used directly as an index into the cached orb array, so icon order must
            // match that array.
            if (SimParamManager.jsonEquipDatas.orb[buttonNo] != null)
            {
                SimParamManager.deliveryParameter.deliveryOrbId = SimParamManager.jsonEquipDatas.orb[buttonNo].id;
                SimParamManager.deliveryParameter.deliveryOrbLevel = SimParamManager.jsonEquipDatas.orb[buttonNo].level;

                // デリバリーダイアログ.
                inputResult_ = new SimWindowInputResult();
                inputResult_.changeType = SimWindowChangeType.Open;
                inputResult_.nextWindow = new SimOrbDeliveryDialogWindow(SimParamManager.jsonEquipDatas.orb[buttonNo]);
                
                // Raises the Dialog layer's raycast priority before the delivery dialog opens.
                SysUIPanelManager.PushRaycastPriority(SysUILayerId.Dialog);
            }
        }
        
        //-------------------------------------------------------------------------
		/** アイコン長押しした時.
		*/
		void OnLongPressIcon(int buttonNo)
		{
            // Pushes the list panel behind the profile dialog; phase 0 restores its depth when
            // input resumes.
            view_.iconGallery.simScrollView.scrollView.panel.depth = -100;

            // オーブダイアログ.
            inputResult_ = new SimWindowInputResult();
            inputResult_.changeType = SimWindowChangeType.Open;
            inputResult_.nextWindow = new SimOrbProfileDialogWindow(SimParamManager.jsonEquipDatas.orb[buttonNo]);
		}
    }
}
