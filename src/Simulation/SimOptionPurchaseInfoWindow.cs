/*
 * Shows the user's option purchase data in a view and waits for one input result before finishing.
 * The constructor stores the user data, and OnInitialize sets the title and builds the view.
 * cmdCreate and cmdInput are stepped through by the `phase` value, and each call handles only the
 * current case. cmdCreate first waits on the view's own create command, then passes the user data
 * to the view. cmdInput polls SimUIManager until a result appears.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    /// <summary>
    /// Read-only window for currency counts. It has no buttons of its own and closes on any result
    /// from SimUIManager.
    /// </summary>
    public class SimOptionPurchaseInfoWindow : SimWindowBase
    {
        //_________________
        // Variables
        //
        private SimOptionPurchaseInfoView view_;
        /// <summary>
        /// Keeps the result between cmdInput calls; case 0 clears it so a result from an earlier
        /// input session is not reused.
        /// </summary>
        private SimWindowInputResult inputResult_;
        private SimJsonUserParam userParam_;
        //_______________
        // Initializer
        //
        public SimOptionPurchaseInfoWindow(SimJsonUserParam userParam)
        {
            userParam_ = userParam;
        }
        //______________________
        // Initialize Methods
        //
        public override SimViewBase OnInitialize()
        {
            menuTitle = SysTextData.GetText("title_option_history");
            view_ = new SimOptionPurchaseInfoView();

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
                    // Starts the view's cmdCreate and moves to phase 1, so the next cmdCreate call
                    // runs Setup.
                    WaitCommand(view_, view_.cmdCreate);
                    phase++;
                    break;
                case 1:
                    // Setup waits for phase 1 because the view's component exists only after its
                    // cmdCreate has completed.
                    view_.Setup(userParam_);
                    Done();
                    break;
            }
        }
        public override void cmdShow()
        {
            switch (phase)
            {
                // The composition type and ticker are set before base.cmdShow runs, so the show
                // uses this window's background fade and ticker entry.
                case 0:
                    // Setup compositioning.
                    SimUIManager.compositionType = SimWindowCompositionType.FadeBG;

                    // Setup global ticker
                    SimUIManager.ticker.Setup(TickerDef.OPTION_BUY_HISTORY);

                    // Super class.
                    SelfCommand(base.cmdShow, args[0]);

                    // Set up local objects
                    Done();
                    break;
            }
        }

        public override void cmdRelease()
        {
            switch (phase)
            {
                case 0:
                    // Release only delegates to the base class, since this window holds no other
                    // resources.
                    SelfCommand(base.cmdRelease);
                    Done();
                    break;
            }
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
                    inputResult_ = null;

                    // Add event listener.
                    addCallback_();

                    // Button presses are accepted only from here until EndAcceptButtonPress, which
                    // runs once a result has been taken.
                    SimUIManager.BeginAcceptButtonPress();
                    phase++;
                    break;

                case 1:
                    //
                    // Input wait.
                    //
                    if (inputResult_ == null)
                    {
                        // While the manager has no result, break leaves phase at 1, so the next
                        // cmdInput call polls again.
                        inputResult_ = SimUIManager.inputResult;
                        if (inputResult_ == null)
                        {
                            break;
                        }
                    }

                    // Remove event listener.
                    removeCallback_();

                    SimUIManager.EndAcceptButtonPress();

                    // The result is passed on unchanged, so any result from SimUIManager ends
                    // input.
                    Done(inputResult_);
                    break;
            }
        }
        //_______________
        // Private
        //
        private void addCallback_()
        {
        }

        private void removeCallback_()
        {
        }
    }
}
