/*
 * Runs the confirmation dialog for selling orbs, driven by the shared
 * SimParamManager.deliveryParameter. cmdCreate builds the delivery view and fills the gold and
 * medal labels from that parameter. cmdInput polls for input. OK sends a sell request built from
 * the parameter, and when it returns a result, a fresh equipment-data request follows. After that
 * request completes, gold is added, the cached equipment data is replaced and the dialog closes.
 * Cancel resets the parameter and closes. Button handlers are added on entering input and removed
 * before Done, so the dialog does not keep listening after it finishes.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimOrbSellDialogWindow : SimWindowBase
	{
        // ダイアログ ビュー.
        private SimDeliveryDialogView	view_;

        // 入力結果.
        private SimWindowInputResult	inputResult_;

        // リクエスト.
        private SysCommandRequest		cmdRequest_;

        /// <summary>
        /// Non-null only between a successful sell and the completion of the follow-up equipment
        /// fetch.
        /// </summary>
        private SimSeqHttpRequestGetEquipData equipData_;

		//-------------------------------------------------------------------------
        /** コンストラクタ.
        */
        public SimOrbSellDialogWindow()
		{
		}

		// 初期化.
		public override SimViewBase OnInitialize()
		{
            view_	= new SimDeliveryDialogView(SimDeliveryDialogView.WindowType.Normal);
			return view_;
		}
	
        // 生成時コマンド.
        public override void cmdCreate()
		{
            switch( phase )
            {
            case 0:
                phase++;
                break;
                
			case 1:
                WaitCommand( view_, view_.cmdCreate );
                phase++;
                break;

            case 2:
                view_.deliveryWindow.Setup(DeliveryWindowType.Orb);
                view_.deliveryWindow.gainGoldLabel.text		 = SimParamManager.deliveryParameter.gainGold.ToString();
                view_.deliveryWindow.gainHunterMedalLabel.text = SimParamManager.deliveryParameter.gainMedal.ToString();
                view_.deliveryWindow.warningLabel.gameObject.SetActive(IsDeliveryRarityWarning());

                // UI適応.
                SimUserParamUtil.ApplyToUI();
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
                inputResult_	= null;
                cmdRequest_		= null;
                addCallback_();
                phase++;
                break;
			
			// 入力判定はここで.
            case 1:
                // OnPressOk sets cmdRequest_, so this check wins over any pending UI input and
                // moves straight to the network-wait phase.
                if( cmdRequest_ != null ) goto case ( 0 + 100 );
				
		        if( inputResult_ == null )
		        {
                    inputResult_ = SimUIManager.inputResult;
		            if( inputResult_ == null ) break;
				}

				// 入力.
                removeCallback_();
				Done( inputResult_ );
				return;
			
			// 通信待ち.
			case ( 0 + 100 ):
                // The phase is set explicitly because this case is entered by goto from phase 1 as
                // well as by the normal phase counter.
                phase = 0 + 100;
                removeCallback_();
                WaitRequest( cmdRequest_ );
				phase++;
				break;
				
			case ( 0 + 101 ):
                // A result that is not a SimWindowInputResult leaves inputResult_ null here.
                inputResult_ = cmdRequest_.result as SimWindowInputResult;

                // 売却成功後処理.
                if(cmdRequest_.result != null)
                {
                    equipData_ = new SimSeqHttpRequestGetEquipData();
                }
                else
                {
                    // With no result yet the phase stays at 101, so the same check repeats on the
                    // next pass.
                    break;
                }
                
                goto case ( 0 + 102 );

			case ( 0 + 102 ):
				phase = 0 + 102;

                if(equipData_ != null)
                {
                    // The phase stays at 102 and this poll repeats until the equipment request
                    // reports isDone.
                    if( !equipData_.request.isDone ) break;

                    GoldUpdate();

                    // UI適応.
                    SimUserParamUtil.ApplyToUI();
                    // Replacing the cache lets the orb list reflect the sold orbs when the sell
                    // window rebuilds it.
                    SimParamManager.jsonEquipDatas = equipData_.jsonResult;
                    equipData_ = null;

                    inputResult_ = new SimWindowInputResult();
                    inputResult_.changeType = SimWindowChangeType.Close;
                }
				
                // Without a follow-up fetch, the value cast from the sell result at phase 101
                // decides whether the dialog finishes.
                if (inputResult_ != null)
                {
                    Done(inputResult_);
                    return;
                }

				break;
			}
		}
	
        //-------------------------------------------------------------------------
        /** 解放時コマンド.
        */
        public override void cmdRelease()
        {
            // 入力を有効にするパネルを読み込む元に戻す.
            SysUIPanelManager.PopRaycastPriority(SysUILayerId.Dialog);

            Done();
        }

		// コールバック.
		void addCallback_()
		{
			view_.deliveryWindow.OkButton.onPressOn += OnPressOk;
			view_.deliveryWindow.NoButton.onPressOn += OnPressCansel;
        }
		
		// コールバック.
		void removeCallback_()
		{
			view_.deliveryWindow.OkButton.onPressOn -= OnPressOk;
			view_.deliveryWindow.NoButton.onPressOn -= OnPressCansel;
        }

        // OKボタン押下.
        void OnPressOk(int buttonNo)
		{
            // Ignores repeated OK presses once a sell request is pending, so only one request is
            // sent.
            if( cmdRequest_ != null ) return;
			
			// リクエスト送信.
            requestSell();
		}

        // Cansel押下.
        void OnPressCansel(int buttonNo)
		{
			// ウィンドウから離脱.
			inputResult_ = new SimWindowInputResult();
            inputResult_.changeType = SimWindowChangeType.Close;
            // A fresh parameter clears isDelivery, so the sell window will not apply medals or
            // refresh the list after a cancel.
            SimParamManager.deliveryParameter = new SimDeliveryParameter();
        }

        /// <summary>
        /// レアリティ警告を表示するか.
        /// </summary>
        /// <returns>The delivery rarity warning.</returns>
        bool IsDeliveryRarityWarning()
        {                
            // Returns a constant, so the warning label is always shown.
            return true;
        }

        // 売却リクエスト.
        void requestSell()
		{
            SimSeqHttpRequestOrbSell request = null;
            
            request = new SimSeqHttpRequestOrbSell()
            {
                orbId = SimParamManager.deliveryParameter.deliveryOrbId,
                level = SimParamManager.deliveryParameter.deliveryOrbLevel,
                num = SimParamManager.deliveryParameter.deliveryOrbNum
            };
            
            // SimOrbSellWindow reads this flag when input resumes, to grant medals and rebuild the
            // list.
            SimParamManager.deliveryParameter.isDelivery = true;

            // Storing the request is what makes cmdInput phase 1 jump to the wait phase on its
            // next pass.
            cmdRequest_ = request.request;
		}

        /// <summary>
        /// ゴールド更新
        /// </summary>
        void GoldUpdate()
        {
            // Gold is only added after the equipment re-fetch completes, using the amount shown in
            // the dialog.
            SimParamManager.jsonHome.userParam.gold += SimParamManager.deliveryParameter.gainGold;

            inputResult_ = new SimWindowInputResult();
            inputResult_.changeType = SimWindowChangeType.Close;
        }
    }
}
