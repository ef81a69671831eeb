/*
 * Runs the degree list window. OnInitialize restores the remembered sort rule and attributes and
 * creates the view. cmdCreate waits for the view to build with the profile, then sorts it.
 * cmdInput is a polled state machine: the button callbacks only set shared fields (inputResult_,
 * sortDialog_, changeTab_), and cmdInput reads them on its next pass. Depending on which is set,
 * it restarts input, runs the sort dialog, or finishes with a result that opens the degree detail
 * dialog. Callbacks stay attached only while button presses are accepted, and are detached before
 * any other sequence runs.
 */
using UnityEngine;
using System;
using DRAROTEC;

namespace Simulation
{
    public class SimOptionProfileDegreeWindow : SimWindowBase
    {
        //_________________
        // Variables
        //
        private SimOptionProfileDegreeView view_;
        /// <summary>
        /// Pending result, set by OnPressDegree or taken from SimUIManager.inputResult; input ends
        /// with Done as soon as it is non-null.
        /// </summary>
        private SimWindowInputResult inputResult_;
        /// <summary>
        /// Handed to the view's cmdCreate so the list is built from this profile.
        /// </summary>
        private SimJsonProfile profile_;
        /// <summary>
        /// Forwarded unchanged to each degree detail dialog opened by OnPressDegree.
        /// </summary>
        private SimJsonHunterData hunterData_;

        //_______________
        // Initializer
        //
        public SimOptionProfileDegreeWindow(SimJsonProfile profile, SimJsonHunterData hunterData)
        {
            profile_ = profile;
            hunterData_ = hunterData;
            
        }
        //______________________
        // Initialize Methods
        //
        public override SimViewBase OnInitialize()
        {
            menuTitle = SysTextData.GetText("profile_degree");
            // The sort fields go in by ref, so whatever Load writes replaces their declared
            // initial values before the first sort in cmdCreate.
            SimSortMemorize.Load(SimSortOccasion.Degree, ref sortRule_, ref sortAttributes_);
            view_ = new SimOptionProfileDegreeView();

            return view_;
        }
        //_________________
        // Change Function
        //
        //

        public override void cmdCreate()
        {
            switch (phase)
            {
                case 0:
                    if(view_ != null)
                    {
                        // Phase advances even if view_ is null, but phase 1 dereferences view_, so
                        // OnInitialize must have run first.
                        WaitCommand(view_, view_.cmdCreate, profile_);
                    }
                    phase++;
                    break;
                case 1:
                    // Runs only after the view finished building, so the first display already
                    // uses the remembered sort and the current tab.
                    view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
                    Done();
                    break;
            }
        }
        public override void cmdShow()
        {
            // Setup global ticker
            SimUIManager.ticker.Setup(SimUIManager.Ticker.WindowProfileDegree);

            // Super class.
            SelfCommand(base.cmdShow, args[0]);

            // Set up local objects
            Done();
        }

        public override void cmdRelease()
        {
            SelfCommand(base.cmdRelease);
            Done();
        }

        public override void cmdInput()
        {
            switch (phase)
            {
                case 0:
                    //
                    // Initialize.
                    //
                    phase = 0;
                    // Clears every trigger so a leftover result, dialog or tab flag from an
                    // earlier pass cannot end input at once.
                    inputResult_ = null;
                    sortDialog_  = null;
					changeTab_ = false;

                    // Add event listener.
                    addCallback_();

                    // Press acceptance opens only after the callbacks are attached, and it is
                    // closed again on each branch below that leaves phase 1.
                    SimUIManager.BeginAcceptButtonPress();
                    phase++;
                    break;

                case 1:
                    //
                    // Input wait.
                    //
                    if (sortDialog_ != null)
                    {
                        // Setting 100 and then incrementing lands on 101, so the next pass reads
                        // the dialog's result; case 100 repeats the same steps if entered
                        // directly.
                        phase = 100;
                        removeCallback_();
                        SimUIManager.EndAcceptButtonPress();
                        // Callbacks are removed first, so presses behind the sort dialog cannot
                        // set new triggers while it runs.
                        WaitSequence(sortDialog_);
                        phase++;
                    }
                    else if(changeTab_)
                    {
                        // A tab change does not end the window. Callbacks are detached and
                        // reattached, the triggers reset, and phase returns to 1 (0 then ++), the
                        // same as case 200.
                        phase = 200;
                        removeCallback_();
                        SimUIManager.EndAcceptButtonPress();

                        phase = 0;
                        inputResult_ = null;
                        sortDialog_ = null;
                        changeTab_ = false;
                        addCallback_();
                        SimUIManager.BeginAcceptButtonPress();
                        phase++;
                    }
                    else
                    {
                        // Keeps a result already set by OnPressDegree; otherwise polls the UI
                        // manager. If neither has one, the pass ends and waits for the next tick.
                        if (inputResult_ == null)
                        {
                            inputResult_ = SimUIManager.inputResult;
                            if (inputResult_ == null)
                            {
                                break;
                            }
                        }

                        // Remove event listener.
                        removeCallback_();

                        SimUIManager.EndAcceptButtonPress();

                        // Finishing hands the result to the caller, e.g. the Open request built by
                        // OnPressDegree.
                        Done(inputResult_);
                    }
                    break;
                case 100:
                    phase = 100;
                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();
                    WaitSequence(sortDialog_);
                    phase++;
                    break;
                case 101:
                    // A null result, or one that is not a SimWindowInputResult, means the sort
                    // dialog closed without a window change. Input then restarts at phase 1 with
                    // the sort handler detached.
                    inputResult_ = lastRequest.result as SimWindowInputResult;
                    if (inputResult_ == null)
                    {
                        sortDialog_.onSortChange -= OnSortChange;
                        sortDialog_ = null;
                        phase = 0;
                        inputResult_ = null;
                        sortDialog_ = null;
                        changeTab_ = false;
                        addCallback_();
                        SimUIManager.BeginAcceptButtonPress();
                        phase++;
                        return;
                    }
                    Done(inputResult_);
                    break;
                case 200:
                    phase = 200;
                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();

                    phase = 0;
                    inputResult_ = null;
					sortDialog_ = null;
					changeTab_ = false;
                    addCallback_();
                    SimUIManager.BeginAcceptButtonPress();
                    phase++;
                    break;
            }
        }
        //_______________
        // Private
        //
        private void addCallback_()
        {
            // Set up onTouch callbacks.
            view_.buttonSort.button.onPressOn += OnPressSortButton;
            // 個体値ボタン.
            foreach(var data in view_.cellDegreeBars)
            {
                // Left and right cells share one handler; OnPressDegree tells them apart by the
                // button number it receives.
                data.degreeCellLeft.Button.onClick += OnPressDegree;
                data.degreeCellRight.Button.onClick += OnPressDegree;
            }

            //タブボタン
            foreach(var data in view_.tabDegree.tabButton)
            {
                data.button.onPressOn += OnPressTab;
            }
         }

        private void removeCallback_()
        {
            // Must mirror addCallback_ exactly, or the next phase 0 would attach a handler a
            // second time.
            view_.buttonSort.button.onPressOn -= OnPressSortButton;
            // 個体値ボタン.
            foreach(var data in view_.cellDegreeBars)
            {
                data.degreeCellLeft.Button.onClick -= OnPressDegree;
                data.degreeCellRight.Button.onClick -= OnPressDegree;
            }
            
            //タブボタン
            foreach(var data in view_.tabDegree.tabButton)
            {
                data.button.onPressOn -= OnPressTab;
            }
        }

        // 個体値
        private void OnPressDegree( int buttonNo)
        {
            int pushIdx;
            // ８つあるデータの左右どちらかを選択ButtonNoを2で割ると偶数か奇数か判断できる.
            if(buttonNo % 2 == 0)
            {
                // Example: buttonNo 5 is odd, so it picks the right cell of bar 5 / 2 = 2;
                // buttonNo 4 picks the left cell of the same bar.
                view_.cellDegreeBars[ buttonNo / 2 ].degreeCellLeft.NewIconShow = false;
                // listIndex indexes the sorted list, not degreeData, so the matching unsorted
                // entry is found by id below.
                pushIdx = view_.cellDegreeBars[ buttonNo / 2 ].degreeCellLeft.listIndex;
            }
            else
            {
                view_.cellDegreeBars[ buttonNo / 2 ].degreeCellRight.NewIconShow = false;
                pushIdx = view_.cellDegreeBars[ buttonNo / 2 ].degreeCellRight.listIndex;
            }

            // Clears the new flag on every unsorted entry with the pressed id, in addition to
            // hiding the cell's icon above.
            for(int j = 0; j < view_.degreeData.Length ; j ++)
             {
                 if(view_.degreeData[j].id == view_.sortDegreeData[pushIdx].id)
                 {
                     view_.degreeData[j].isNew = false;
                 }
             }
            // Only stores the request; cmdInput phase 1 picks it up on its next pass and ends
            // input with it.
            inputResult_ = new SimWindowInputResult
            {
                changeType = SimWindowChangeType.Open,
                nextWindow = new SimOptionProfileDegreeDialogWindow(view_.sortDegreeData[pushIdx], hunterData_),
            };
            // Raises the raycast priority to the dialog layer for the detail dialog about to open.
            SysUIPanelManager.PushRaycastPriority(SysUILayerId.Dialog);
        }

		private void OnPressTab(int buttonNo)
		{
			// Buttons 1 and 2 map to tabs 2 and 1, and button 3 to tab 4; any other number returns
			// without sorting or flagging a change.
			switch (buttonNo)
			{
				case 0:
					selectedTab_ = 0;
					break;
				case 1:
					selectedTab_ = 2;
					break;
				case 2:
					selectedTab_ = 1;
					break;
				case 3:
					selectedTab_ = 4;
					break;
				default:
					return;
			}
            // The view is re-sorted at once; changeTab_ then makes cmdInput reset its input loop.
            view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
            changeTab_ = true;
            // Saves the current rule and attributes with 0 as the last argument, as OnSortChange
            // does; the selected tab is not passed.
            SimSortMemorize.Save(SimSortOccasion.Degree, sortRule_, sortAttributes_, 0);
		}
        
        private void OnPressSortButton(int buttonNo)
        {
            // Creating the dialog is itself the trigger: cmdInput sees sortDialog_ as non-null and
            // runs it as a sequence.
            sortDialog_ = new SimSeqSortDialog(sortRule_, sortAttributes_, SimSortDialogType.Degree);
            sortDialog_.onSortChange += OnSortChange;
        }

        private void OnSortChange(SimSortRule sortRule, SimSortAttribute sortAttributes)
        {
            // Re-sorts and saves only when the rule or attributes differ, so confirming an
            // unchanged choice does no work.
            if (sortRule_ != sortRule || sortAttributes_ != sortAttributes)
            {
                sortRule_ = sortRule;
                sortAttributes_ = sortAttributes;

                view_.Sort(sortRule_, sortAttributes_, selectedTab_, true);
                SimSortMemorize.Save(SimSortOccasion.Degree, sortRule_, sortAttributes_, 0);
            }
        }

        //_________________
        // Private Variables
        //
        private SimSortRule sortRule_ = SimSortRule.Rarity;
        /// <summary>
        /// These initial values apply until OnInitialize passes the fields to SimSortMemorize.Load.
        /// </summary>
        private SimSortAttribute sortAttributes_ = SimSortAttribute.All;
        /// <summary>
        /// Holds the tab index as mapped by OnPressTab (0, 2, 1 or 4), not the button number.
        /// </summary>
        private int selectedTab_ = 0;
        private SimSeqSortDialog sortDialog_;
        private bool changeTab_ = false;
    }
}
