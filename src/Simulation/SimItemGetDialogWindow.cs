/*
 * Shows an item-get dialog whose text, icon and buttons depend on which constructor built it, then
 * waits for a button press to close it or switch screens. Each constructor stores its data and a
 * WindowType. cmdCreate plays a sound effect and waits for the view to be created. It then jumps
 * to a phase block (100 Item, 200 Orb, 300 Present, 400 Reward, BookReward and NewFace, 500
 * Quest), which fills in the view and calls Done. cmdInput hooks the button callbacks and waits
 * until a callback, or Escape in Update, stores inputResult_. It then unhooks the callbacks and
 * finishes with that result.
 */
using UnityEngine;

using DRAROTEC;

namespace Simulation
{    
	public class SimItemGetDialogWindow : SimWindowBase
	{
		/// <summary>
		/// Chooses which phase block in cmdCreate fills the dialog; only the constructors set it.
		/// </summary>
		private enum WindowType{
			Item,
			Orb,
			Present,
			Reward,
			BookReward,
			Quest,
			NewFace,

		}
		private WindowType _windowType;
		private SimJsonOrbData _orbData;
		private SimJsonPresentData _presentData;
		
    	private SimItemGetDialogView view_;
    	/// <summary>
    	/// Stays null until OnPressOk or OnPressChange sets it; cmdInput polls it to know when to
    	/// finish.
    	/// </summary>
    	private	SimWindowInputResult	inputResult_ = null;
	    /// <summary>
	    /// Reset to null by startInput_; while non-null, cmdInput waits on it before taking input
	    /// again.
	    /// </summary>
	    private	SysCommandRequest		cmdRequest_ = null;
    	
    	private int getItemCount_;
    	private SimJsonRewardData rewardData_;
    	
        private int itemId_;
        private int itemParameter_;
        private int num_;       
        private string msg_;
        private string questTitle_;
        private int newFaceNum_;

        public SimItemGetDialogWindow( int getItemCount ) {
        	getItemCount_ = getItemCount;
        	_windowType = WindowType.Item;
        }

        public SimItemGetDialogWindow( int getItemCount, SimJsonOrbData orbData ) {
            getItemCount_ = getItemCount;
            _orbData = orbData;
            _windowType = WindowType.Orb;
        }

	    public SimItemGetDialogWindow( int getItemCount, SimJsonPresentData presentData) {
            getItemCount_ = getItemCount;
            _presentData = presentData;
            _windowType = WindowType.Present;
        }

        /// <summary>
        /// Item id, parameter and count are copied from the reward so that phase 400 can use them
        /// when rewardData_.itemId is 0.
        /// </summary>
        public SimItemGetDialogWindow( SimJsonRewardData rewardData ) {
        	rewardData_ = rewardData;
        	itemId_ = rewardData.itemId;
        	itemParameter_ = rewardData.itemParameter;
        	num_ = rewardData.num;
            _windowType = WindowType.Reward;
        }

        /// <summary>
        /// BookReward uses the same reward fields, but shows msg_ as the label text unchanged.
        /// </summary>
        public SimItemGetDialogWindow( SimJsonRewardData rewardData, string msg ) {
        	rewardData_ = rewardData;
        	itemId_ = rewardData.itemId;
        	itemParameter_ = rewardData.itemParameter;
        	num_ = rewardData.num;
            _windowType = WindowType.BookReward;
        	msg_ = msg;
        }

        /// <summary>
        /// The title and count fill the two slots of the quest_get_dialog text.
        /// </summary>
        public SimItemGetDialogWindow( string title, int getItemCount ) {
        	questTitle_ = title;
        	getItemCount_ = getItemCount;
            _windowType = WindowType.Quest;
        }

        /// <summary>
        /// newFaceNum_ becomes the first of three arguments to reward_newface_dialog.
        /// </summary>
        public SimItemGetDialogWindow(SimJsonRewardData rewardData, int newFaceNum ) {
            rewardData_ = rewardData;
            itemId_ = rewardData.itemId;
            itemParameter_ = rewardData.itemParameter;
            num_ = rewardData.num;
            newFaceNum_ = newFaceNum;
            _windowType = WindowType.NewFace;
        }

    	public override SimViewBase OnInitialize() {
	        view_ = new SimItemGetDialogView();
			return view_;	    
	    }
		
		public override void cmdCreate() {
			switch( phase ){
			case 0:
                SysAudioPlayer.PlaySE("se_get_item");
				this.phase++;
				break;
			case 1:
				// The view's own cmdCreate is waited on before the phase jump, so the block for
				// the chosen type runs only once the view and its itemGetWindow exist.
				WaitCommand( view_, view_.cmdCreate );
				switch( _windowType ){
				case WindowType.Item:
					this.phase = 100;
	                break;
				case WindowType.Orb:
					this.phase = 200;
	                break;
				case WindowType.Present:
					this.phase = 300;
                    break;                   
				case WindowType.Reward:
				case WindowType.BookReward:
				case WindowType.NewFace:
					this.phase = 400;
					break;
				case WindowType.Quest:
					this.phase = 500;
					break;
				}
				break;
			case 200:
				this.phase = 200;
                // The orb's base-data name is the single argument to the equip_get_item text; the
                // icon uses the orb id and level.
                string[] orbLv = { SimBaseDataUtil.GetOrbBaseData(_orbData.id).name };
                this.view_.itemGetWindow.GetLabel.text = SysTextData.GetText( "equip_get_item", orbLv );
				this.view_.itemGetWindow.SetupIcon( _orbData.id, _orbData.level );
                this.view_.itemGetWindow.buttonObj01.SetActive( true );
                this.view_.itemGetWindow.buttonObj02.SetActive( false );
				this.Done();
				break;
			
			case 300:
                this.phase = 300;
                // Item name and a count string built from the present's id and val fill
                // item_get_dialog; param1 is passed as the icon level.
                string[] values01 = { SimItemUtil.GetItemName(_presentData.data.id), SimItemUtil.GetItemNum(_presentData.data.id, _presentData.data.val) };
                this.view_.itemGetWindow.GetLabel.text = SysTextData.GetText("item_get_dialog", values01 );
                this.view_.itemGetWindow.SetupIcon( _presentData.data.id ,_presentData.data.param1 );
                this.view_.itemGetWindow.buttonObj01.SetActive( true );
                this.view_.itemGetWindow.buttonObj02.SetActive( false );
                this.Done();
				break;
			case 100:
		        this.phase = 100;
		        // The count is the single argument here, and this block shows buttonObj02 instead
		        // of buttonObj01.
		        string[] values = { getItemCount_.ToString() };
                this.view_.itemGetWindow.GetLabel.text = SysTextData.GetText("equip_get_hunter_medal", values );
		        this.view_.itemGetWindow.SetupIcon( 10000003 );
                this.view_.itemGetWindow.buttonObj01.SetActive( false );
                this.view_.itemGetWindow.buttonObj02.SetActive( true );
                // If any menu limit entry has the medal-trade menu id, the exchange button is
                // disabled; the loop stops at the first match.
                foreach(SimJsonMenuLimitData d in SimParamManager.jsonHome.menuLimit) {
                    if (d.menuId == GameDef.RELEASE_MENU_MEDAL_TRADE) {
                        this.view_.itemGetWindow.ExchangeButton.isEnable = false;
                        break;
                    }
                }
				this.Done();
				break;
			case 400:
				this.phase = 400;
		    	string[] names = new string[2];
				
				// A reward with a nonzero item id supplies its own fields; otherwise the values
				// copied in the constructor are used.
				if( rewardData_.itemId != 0 ){
		    		names[0] = SimItemUtil.GetItemName( rewardData_.itemId ).ToString();
		    		names[1] = SimItemUtil.GetItemNum(  rewardData_.itemId,  rewardData_.num );
		            this.view_.itemGetWindow.buttonObj01.SetActive( true );
		            this.view_.itemGetWindow.buttonObj02.SetActive( false );
					this.view_.itemGetWindow.SetupIcon( rewardData_.itemId, rewardData_.itemParameter );
				} else {
		    		names[0] = SimItemUtil.GetItemName( itemId_ ).ToString();
		    		names[1] = SimItemUtil.GetItemNum(  itemId_,  num_ );
		            this.view_.itemGetWindow.buttonObj01.SetActive( true );
		            this.view_.itemGetWindow.buttonObj02.SetActive( false );
		        	this.view_.itemGetWindow.SetupIcon( itemId_, itemParameter_ );
				}
		        // NewFace swaps the get ribbon for the new-face marker and formats three
		        // arguments, so newFaceNum_ 2 gives {"2", name, count}; Reward formats the two
		        // names; BookReward falls through to msg_.
		        if(_windowType == WindowType.NewFace) {
		            this.view_.itemGetWindow.getRibbon.SetActive(false);
		            this.view_.itemGetWindow.newFace.SetActive(true);
		            this.view_.itemGetWindow.GetLabel.text = SysTextData.GetText("reward_newface_dialog", new string[] {
                        newFaceNum_.ToString(), names[0], names[1]
                    });
                }
		        else if(_windowType == WindowType.Reward)
		        {
                    this.view_.itemGetWindow.GetLabel.text = SysTextData.GetText("reward_get_dialog", names);
                }
		        else
                {
                    this.view_.itemGetWindow.GetLabel.text = msg_;
                }
		        this.Done();
				break;
			case 500:
				this.phase = 500;
		    	string[] names2 = new string[2];
		    	names2[0] = questTitle_; 
		    	names2[1] = getItemCount_.ToString();
		        this.view_.itemGetWindow.buttonObj01.SetActive( true );
		        this.view_.itemGetWindow.buttonObj02.SetActive( false );
	        	// The quest icon uses a fixed item id at level 1.
	        	this.view_.itemGetWindow.SetupIcon( 10000002, 1 );
				this.view_.itemGetWindow.GetLabel.text = SysTextData.GetText( "quest_get_dialog", names2 );
                this.Done();
				break;
				
			}
		}
		
        public override void cmdInput()
        {
            switch(phase)
            {
	            // Phase 0 hooks the callbacks and moves to phase 1.
	            case 0:
	                startInput_();
	                break;
	            // Phase 1 repeats on each call until something happens: a pending request is
	            // waited on first, otherwise a stored result unhooks the callbacks and ends the
	            // command with it.
	            case 1:
	                if(cmdRequest_ != null)
	                {
	                    waitRequest_();
	                    break;
	                }                
	
	                if(inputResult_ != null)
	                {
	                    removeCallback_();
	                    this.Done(inputResult_);
	                }
	                break;
	            case 100:
	                waitRequest_();
	                break;
	            // After the request finishes, a non-null result restarts input from phase 0, which
	            // also clears inputResult_.
	            case 101:
	                inputResult_ = cmdRequest_.result as SimWindowInputResult;
	                if( cmdRequest_.result != null ){
	                    startInput_();
	                    break;
	                }
	                if(inputResult_ != null)
	                {
	                    this.Done(inputResult_);
	                }
	                break;
			}
		}

		/// <summary>
		/// Clears both pending values before hooking the callbacks, so a result left from earlier
		/// cannot end the new wait; it leaves phase at 1.
		/// </summary>
		private void startInput_() {
			this.phase = 0;
			inputResult_ = null;
			cmdRequest_ = null;
			addCallback_();
			this.phase++;
		}

		/// <summary>
		/// Unhooks the callbacks before waiting, so presses during the request are not recorded,
		/// and leaves phase at 101 for cmdInput to read the result.
		/// </summary>
		private void waitRequest_() {
			this.phase = 100;
			removeCallback_();
			WaitRequest( cmdRequest_ );
			this.phase++;
		}

    	public override void cmdRelease() {
			DRAROTEC.SysUIPanelManager.PopRaycastPriority( DRAROTEC.SysUILayerId.Dialog );
    		this.Done();
	    }
		
		public override void Update() {
			// Escape acts like OK and stores a Close result, which takes effect the next time
			// cmdInput runs in phase 1.
			if (Input.GetKeyDown(KeyCode.Escape)) {
				this.OnPressOk( 1 );
			}

		}


    	//コールバック追加.
		private void addCallback_() {
        	// Each button is hooked here and unhooked in removeCallback_ with the same handler, so
        	// the two lists must stay matched or a handler stays attached.
        	view_.itemGetWindow.OkButtonSingle.onPressOn += this.OnPressOk;
        	view_.itemGetWindow.OkButton.onPressOn += this.OnPressOk;
        	view_.itemGetWindow.ExchangeButton.onPressOn += this.OnPressChange;
		}
		//コールバック破棄.
		private void removeCallback_() {
        	view_.itemGetWindow.OkButtonSingle.onPressOn -= this.OnPressOk;
        	view_.itemGetWindow.OkButton.onPressOn -= this.OnPressOk;
        	view_.itemGetWindow.ExchangeButton.onPressOn -= this.OnPressChange;
		}

		/// <summary>
		/// Every OK button closes the window, whatever its number.
		/// </summary>
		private void OnPressOk( int buttonNo ) {
			inputResult_ = new SimWindowInputResult(){ changeType = SimWindowChangeType.Close };
		}

		private void OnPressChange( int buttonNo ) {
			// Exchange goes back to the top with a SimGachaMedalExchangeWindow, built with 0, as
			// the next window and the Gacha menu selected.
			inputResult_ = new SimWindowInputResult(){ changeType = SimWindowChangeType.Top, nextWindow = new SimGachaMedalExchangeWindow(0), select = SimMenuButtonSelect.Gacha };
		}

	}
}
