/*
 * Drives the guild donation screen. Gold and medal amounts each have a text input and a slider
 * that are kept in sync and clamped to the player's holdings. Pressing a donate button starts a
 * parallel command that asks for confirmation, sends the donation over HTTP, then adjusts the
 * local player and guild totals and refreshes the screen. The view must be created before Setup
 * runs, because Setup reads the view's widgets.
 */
using System;
using DRAROTEC;

namespace Simulation
{
	public class SimGuildDonationWindow : SimWindowBase
	{
		private SimGuildDonationView mView = null;
        private SimWindowInputResult inputResult_ = null;
        private SysCommandRequest cmdRequest_ = null;

        /// <summary>
        /// These flags stop the input and slider from echoing each other. Before one side writes
        /// the other, it sets its own flag; when the other side's onChange fires, it sees that
        /// flag, clears both flags and returns without writing back.
        /// </summary>
        private bool mIsSlider;
        private bool mIsInput;

        public override SimViewBase OnInitialize() 
		{
			menuTitle = SysTextData.GetText("guild_donate_title");

			SimUIManager.menuTitle.ButtonEnable();
			mView = new SimGuildDonationView();
			return mView;
		}

		public override void cmdCreate() 
		{
			switch (phase) 
			{
			case 0:
				// Phase 0 only advances; the view is built in phase 1, and Setup runs in phase 2
				// once the view's widgets exist.
				phase++;
				break;
			case 1:
				WaitCommand(mView, mView.cmdCreate);
				phase++;
				break;
			case 2:
                Setup();
				Done();
				break;
			}
		}

		public override void cmdShow() 
		{
			switch (phase) 
			{
			case 0:
				phase++;
				break;
			case 1:
				SimUIManager.ticker.Setup(10022);
				// args[0] holds the window change type and is forwarded unchanged to the view's
				// cmdShow.
				WaitCommand(mView, mView.cmdShow, args[0]);

				switch((SimWindowChangeType)(int)args[0])
				{
					case SimWindowChangeType.Back: {
						break;
					}
                    case SimWindowChangeType.Close: {
						break;
					}
					default:{
                        break;
					}
				}

				SimUIManager.compositionType = SimWindowCompositionType.FadeAlpha;
				phase++;
				break;
			case 2:
				Done();
                break;
			}
		}

        public override void cmdRelease()
		{
            WaitCommand(mView, mView.cmdRelease);
            Done();
        }

        public override void cmdInput()
        {
            switch (phase)
            {
            // Case 0 leads through 500 to 501, which resets pending state and subscribes the
            // buttons; 502 then polls on every call.
            case 0:
                phase = 0;
                goto case 500;
            case 500:
                phase = 500;
                phase++;
                break;
            case 501:
                phase = 501;
                inputResult_ = null;
                cmdRequest_ = null;

                addCallback_();
                SimUIManager.BeginAcceptButtonPress();

                phase++;
							
                break;
            case 502:
                phase = 502;

                // A pending donation command takes priority over a window result; the buttons are
                // unsubscribed while it runs.
                if (cmdRequest_ != null)
                {
                    goto case 600;
                }
                else
                {
                    if (inputResult_ == null)
                    {
                        inputResult_ = SimUIManager.inputResult;
                        if (inputResult_ == null)
                        {
                            break;
                        }
                    }
                    removeCallback_();
                    SimUIManager.EndAcceptButtonPress();
                    Done(inputResult_);
                }
                break;
            case 600:
                phase = 600;
                removeCallback_();
                SimUIManager.EndAcceptButtonPress();
                WaitRequest(cmdRequest_);
                phase++;
                break;
            case 601:
                phase = 601;
                // When the finished command leaves no SimWindowInputResult, as after a donation,
                // input restarts at phase 0 and subscribes the buttons again.
                inputResult_ = lastRequest.result as SimWindowInputResult;
                if (inputResult_ != null)
                {
                    Done(inputResult_);
                }
                else
                {
                    goto case 0;
                }
                break;
            }
        }
        /// <summary>
        /// args[0] is the gold amount. The command shows a yes/no dialog, sends the donation on Yes
        /// and retries the send until it succeeds. It then applies the amount locally and shows a
        /// success message. Any answer other than Yes ends the command at 1000.
        /// </summary>
        private void cmdDonationGold()
        {
            switch(phase)
            {
                case 0:
                    goto case 100;

                case 100:
                    phase = 100;
                    string gold1 = SysTextData.GetText("guild_office_guild_detail_gold", new string[] { ((int)args[0]).ToString() });
                    string gold2 = SysTextData.GetText("item_gold");
                    string gold3 = SimParamManager.jsonHome.userParam.gold.ToString();
                    // The dialog shows the holding before and after; for example, with 500 gold
                    // and a donation of 200 it shows 500 and 300.
                    string gold4 = (SimParamManager.jsonHome.userParam.gold - (int)args[0]).ToString();

                    WaitSequence(SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("guild_donate_confirm", new string[]{gold1, gold2, gold3, gold4}), SysUIPanelId.Dialog));
                    ++phase;
                    break;
                case 101:
                    phase = 101;
                    if((int)lastRequest.result == SimDialogResult.Yes)
                    {
                        phase++;
                    }
                    else
                    {
                        goto case 1000;
                    }
                    break;
                case 102:
                    phase = 102;
                    WaitSequence(new SimSeqHttpRequestGuildDonation(){
                        guildId = SimParamManager.guildManager.guildData.guildId, donation = (int)args[0]
                    });
                    phase++;
                    break;
                case 103:
                    // A failed send sets phase back to 102, so the next call sends the same amount
                    // again; there is no retry count.
                    if(SimHttpUtil.IsFail(lastRequest))
                    {
                        phase = 102;
                    }
                    else
                    {
                        phase++;
                    }
                    break;
                case 104:
                    // The local totals are changed by the donated amount rather than reloaded from
                    // the server, and UpdateUI then redraws the screen from them.
                    SimParamManager.jsonHome.userParam.gold -= (int)args[0];
                    SimParamManager.guildManager.guildData.guildGold += (int)args[0];
                    SimUserParamUtil.ApplyToUI();
                    UpdateUI();

                    WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("guild_donate_confirm_success", new string[] { 
                           SysTextData.GetText("guild_office_guild_detail_gold", new string[] { ((int)args[0]).ToString() })
                    }), SysUIPanelId.Dialog));
                    // Jumping straight to 1000 means the success dialog is waited on before Done.
                    phase = 1000;
                    break;
                case 1000:
                    phase = 1000;
                    Done();
                    break;
            }
        }

        /// <summary>
        /// Follows the same flow as cmdDonationGold, but for medals: it uses userParam.coin and the
        /// guild's guildMedal.
        /// </summary>
        private void cmdDonationMedal()
        {
            switch(phase)
            {
                case 0:
                    goto case 100;

                case 100:
                    phase = 100;
                    string medal1 = SysTextData.GetText("guild_office_guild_detail_medal", new string[] { ((int)args[0]).ToString() });
                    string medal2 = SysTextData.GetText("item_hunter_medal");
                    string medal3 = SimParamManager.jsonHome.userParam.coin.ToString();
                    string medal4 = (SimParamManager.jsonHome.userParam.coin - (int)args[0]).ToString();

                    WaitSequence(SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("guild_donate_confirm", new string[]{medal1, medal2, medal3, medal4}), SysUIPanelId.Dialog));
                    ++phase;
                    break;
                case 101:
                    phase = 101;
                    if((int)lastRequest.result == SimDialogResult.Yes)
                    {
                        phase++;
                    }
                    else
                    {
                        goto case 1000;
                    }
                    break;
                case 102:
                    phase = 102;
                    WaitSequence(new SimSeqHttpRequestGuildDonation(){
                        guildId = SimParamManager.guildManager.guildData.guildId, donation = (int)args[0]
                    });
                    phase++;
                    break;
                case 103:
                    if(SimHttpUtil.IsFail(lastRequest))
                    {
                        phase = 102;
                    }
                    else
                    {
                        phase++;
                    }
                    break;
                case 104:
                    SimParamManager.jsonHome.userParam.coin -= (int)args[0];
                    SimParamManager.guildManager.guildData.guildMedal += (int)args[0];
                    SimUserParamUtil.ApplyToUI();
                    UpdateUI();

                    WaitSequence(SimSeqMessageDialog.CreateConfirm(SysTextData.GetText("guild_donate_confirm_success", new string[] { 
                           SysTextData.GetText("guild_office_guild_detail_medal", new string[] { ((int)args[0]).ToString() })
                    }), SysUIPanelId.Dialog));
                    phase = 1000;
                    break;
                case 1000:
                    phase = 1000;
                    Done();
                    break;
            }
        }

        /// <summary>
        /// 寄付情報のセットアップ
        /// </summary>
        private void Setup()
        {
            // Fills the guild-total and holding labels, zeroes both inputs and sliders, and
            // attaches the four onChange handlers that keep each input and slider pair in step.
            mView.donation.goldLabelText.text = SysTextData.GetText("guild_office_guild_detail_gold", new string[]{SimParamManager.guildManager.guildData.guildGold.ToString()});
            mView.donation.medalLabelText.text = SysTextData.GetText("guild_office_guild_detail_medal", new string[]{SimParamManager.guildManager.guildData.guildMedal.ToString()});
            mView.donation.haveGoldLabelText.text = SimParamManager.jsonHome.userParam.gold.ToString();
            mView.donation.haveMedalLabelText.text = SimParamManager.jsonHome.userParam.coin.ToString();
            mView.donation.inputMedal.value = "0";

            EventDelegate.Add(mView.donation.inputMedal.onChange, delegate ()
            {
                if(mIsSlider){
                    mIsSlider = false;
                    mIsInput = false;
                    return;
                }else{
                    mIsInput = true;
                }

                // An empty field is reset to "0" so that int.Parse gets a number. With 50 coins,
                // typing 80 is clamped to 50 and the slider set to 1.0; typing 10 sets it to 0.2.
                if (mView.donation.inputMedal.value.IsNullOrEmpty()) {
                    mView.donation.inputMedal.value = "0";
                }

                int coin = SimParamManager.jsonHome.userParam.coin;
                int medal = int.Parse(mView.donation.inputMedal.value);
                if(coin < medal) {
                    medal = coin;
                }
                mView.donation.inputMedal.value = medal.ToString();
                // With no coins, the slider is set to 0 directly instead of computing 0/0, which
                // would give NaN.
                if(coin == 0) {
                    mView.donation.sliderMedal.value = 0f;
                } else {
                    mView.donation.sliderMedal.value = medal / (float)coin;
                }
            });

            mView.donation.inputGold.value = "0";

            // Mirrors the medal input handler, using the player's gold.
            EventDelegate.Add(mView.donation.inputGold.onChange, delegate ()
            {
                if(mIsSlider){
                    mIsSlider = false;
                    mIsInput = false;
                    return;
                }else{
                    mIsInput = true;
                }

                if (mView.donation.inputGold.value.IsNullOrEmpty()) {
                    mView.donation.inputGold.value = "0";
                }
                int gold = SimParamManager.jsonHome.userParam.gold;
                int glod = int.Parse(mView.donation.inputGold.value);

                if(gold < glod) {
                    glod = gold;
                }
                mView.donation.inputGold.value = glod.ToString();
                if(gold == 0) {
                    mView.donation.sliderGold.value = 0f;
                } else {
                    mView.donation.sliderGold.value = glod / (float)gold;
                }
            });

            mView.donation.sliderMedal.value = 0f;
            EventDelegate.Add(mView.donation.sliderMedal.onChange, delegate ()
            {
                if(mIsInput){
                    mIsSlider = false;
                    mIsInput = false;
                    return;
                }else{
                    mIsSlider = true;
                }
                int coin = SimParamManager.jsonHome.userParam.coin;
                // The value is truncated, so with 100 coins a slider at 0.337 gives 33. mIsSlider
                // was set so that the input's resulting onChange returns at once.
                int medal = (int)(mView.donation.sliderMedal.value * coin);
                mView.donation.inputMedal.value = medal.ToString();
            });

            mView.donation.sliderGold.value = 0f;
            EventDelegate.Add(mView.donation.sliderGold.onChange, delegate ()
            {
                if(mIsInput){
                    mIsSlider = false;
                    mIsInput = false;
                    return;
                }else{
                    mIsSlider = true;
                }
                int gold = SimParamManager.jsonHome.userParam.gold;
                int glod = (int)(mView.donation.sliderGold.value * gold);
                mView.donation.inputGold.value = glod.ToString();

            });

            // The flags are cleared after the initial writes. A donate button is disabled when the
            // holding is zero; only UpdateUI turns it back on.
            mIsInput = false;
            mIsSlider = false;
            if(SimParamManager.jsonHome.userParam.gold == 0) {
                mView.donation.buttonGold.isEnable = false;
            }
            if(SimParamManager.jsonHome.userParam.coin == 0) {
                mView.donation.buttonMedal.isEnable = false;
            }
        }

        /// <summary>
        /// Runs after a donation: it redraws the totals and holdings, resets both inputs and
        /// sliders to zero, and sets each button's enabled state either way.
        /// </summary>
        private void UpdateUI() 
        {
            mView.donation.goldLabelText.text = SysTextData.GetText("guild_office_guild_detail_gold", new string[]{SimParamManager.guildManager.guildData.guildGold.ToString()});
            mView.donation.medalLabelText.text = SysTextData.GetText("guild_office_guild_detail_medal", new string[]{SimParamManager.guildManager.guildData.guildMedal.ToString()});
            mView.donation.haveGoldLabelText.text = SimParamManager.jsonHome.userParam.gold.ToString();
            mView.donation.haveMedalLabelText.text = SimParamManager.jsonHome.userParam.coin.ToString();
            mView.donation.inputMedal.value = "0";
            mView.donation.inputGold.value = "0";
            mView.donation.sliderMedal.value = 0f;
            mView.donation.sliderGold.value = 0f;
            mIsInput = false;
            mIsSlider = false;
            if(SimParamManager.jsonHome.userParam.gold == 0) {
                mView.donation.buttonGold.isEnable = false;
            } else {
                mView.donation.buttonGold.isEnable = true;
            }
            if(SimParamManager.jsonHome.userParam.coin == 0) {
                mView.donation.buttonMedal.isEnable = false;
            } else {
                mView.donation.buttonMedal.isEnable = true;
            }
        }

        private void addCallback_()
        {
            mView.donation.buttonMedal.onClick += OnClickMedal;
            mView.donation.buttonGold.onClick += OnClickGold;
        }

        private void removeCallback_()
        {
            mView.donation.buttonMedal.onClick -= OnClickMedal;
            mView.donation.buttonGold.onClick -= OnClickGold;
        }

        private void OnClickMedal(int buttonNo)
        {
            // The text was already clamped to the coin holding by the input's onChange handler.
            int cnt = System.Convert.ToInt32(mView.donation.inputMedal.value);

            cmdRequest_ = SelfCommandParallel(cmdDonationMedal, cnt);
        }

        private void OnClickGold(int buttonNo)
        {
            int cnt = System.Convert.ToInt32(mView.donation.inputGold.value);
            cmdRequest_ = SelfCommandParallel(cmdDonationGold, cnt);
        }
	}
}
