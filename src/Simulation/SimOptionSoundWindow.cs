/*
 * Runs the language-selection option screen as a phase-driven window. It creates its view, then
 * during input it subscribes to the language buttons and polls SimUIManager for a result. A
 * language button only records a pending choice. The Set button opens a Yes/No dialog, which the
 * input loop then waits on. Choosing Yes saves the new language and reloads the first scene;
 * choosing No restarts input.
 */
using System;
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimOptionSoundWindow : SimWindowBase
	{
		private SimOptionSoundView view_;

		private SimWindowInputResult inputResult_;

		private SysCommandRequest cmdRequest_;

		/// <summary>
		/// Pending language value chosen by the buttons. It is reset to the current language each
		/// time input begins, so pressing Set without a new choice does nothing.
		/// </summary>
		private int mLanguageBtnRequest;

		public SimOptionSoundWindow()
		{
		}

		public override SimViewBase OnInitialize()
		{
			this.menuTitle = SysTextData.GetText("title_option_sound", new string[0]);
			this.view_ = new SimOptionSoundView();
			return this.view_;
		}

		/// <summary>
		/// Phase 0 starts the view's own create command and waits for it; the next call (phase 1)
		/// completes.
		/// </summary>
		public override void cmdCreate()
		{
			int num = this.phase;
			if (num != 0)
			{
				if (num == 1)
				{
					base.Done(null);
				}
			}
			else
			{
				base.WaitCommand(this.view_, new Action(this.view_.cmdCreate), new object[0]);
				this.phase++;
			}
		}

		public override void cmdShow()
		{
			SimUIManager.ticker.Setup(TickerDef.OPTION_OPTION);
			// Forwards only args[0] to the base show, so callers must pass at least one argument.
			base.SelfCommand(new Action(base.cmdShow), new object[]
			{
				base.args[0]
			});
			base.Done(null);
		}

		public override void cmdInput()
		{
			int num = this.phase;
			switch (num)
			{
			case 0:
				this.beginInput_();
				break;
			case 1:
				// A non-null request means the Set button opened a dialog, so input is suspended
				// and the window waits on it (phase becomes 101).
				if (this.cmdRequest_ != null)
				{
					this.waitRequest_();
					break;
				}
				if (this.inputResult_ == null)
				{
					// Polled each call; while no UI result exists the window stays in phase 1.
					this.inputResult_ = SimUIManager.inputResult;
					if (this.inputResult_ == null)
					{
						return;
					}
				}
				this.removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				base.Done(this.inputResult_);
				break;
			case 100:
				this.waitRequest_();
				break;
			case 101:
			{
				this.inputResult_ = (this.cmdRequest_.result as SimWindowInputResult);
				// The dialog result is read as an int. A value other than Yes or No leaves phase
				// at 101, so the next call reads it again.
				int num2 = (int)this.cmdRequest_.result;
				if (num2 == SimDialogResult.Yes)
				{
					SysLanguageSetting.language = (SysLanguage)this.mLanguageBtnRequest;
					SysGlobalSaveData.SetString("Language", SysLanguageUtil.GetLanguageString(SysLanguageSetting.language));
					SysGlobalSaveData.Save();
					SimAssetBudleUtil.IsAssetBundleDeleteSend = true;
					// Unity's LoadLevel(0) loads the first scene in the build list, restarting the
					// game under the saved language.
					Application.LoadLevel(0);
				}
				else if (num2 == SimDialogResult.No)
				{
					this.beginInput_();
				}
				break;
			}
			}
		}

		private void beginInput_()
		{
			this.phase = 0;
			this.inputResult_ = null;
			this.cmdRequest_ = null;
			// Starting from the current language is what lets onLanguageSetBtn detect "no change".
			this.mLanguageBtnRequest = (int)SysLanguageSetting.language;
			this.addCallback_();
			SimUIManager.BeginAcceptButtonPress();
			// Phase ends at 1, which is the polling state in cmdInput.
			this.phase++;
		}

		private void waitRequest_()
		{
			// Callbacks are removed before waiting so that clicks during the dialog cannot alter
			// the pending choice, and so that the later beginInput_ does not subscribe a second
			// time.
			this.phase = 100;
			this.removeCallback_();
			SimUIManager.EndAcceptButtonPress();
			base.WaitRequest(this.cmdRequest_);
			// Ends at 101, where the dialog result is handled.
			this.phase++;
		}

		private void addCallback_()
		{
			this.view_.SoundOption.LanguageEnglishBtn.onClick += new Action<int>(this.onLanguageEnglishBtn);
			this.view_.SoundOption.LanguageFranchBtn.onClick += new Action<int>(this.onLanguageFrenchBtn);
			this.view_.SoundOption.LanguageSpanishBtn.onClick += new Action<int>(this.onLanguageSpanishBtn);
			this.view_.SoundOption.LanguageJapaneseBtn.onClick += new Action<int>(this.onLanguageJapaneseBtn);
			this.view_.SoundOption.LanguageSetBtn.onClick += new Action<int>(this.onLanguageSetBtn);
		}

		private void removeCallback_()
		{
			// Removal uses new delegates, which still match the ones added because C# delegate
			// equality compares target and method.
			this.view_.SoundOption.LanguageEnglishBtn.onClick -= new Action<int>(this.onLanguageEnglishBtn);
			this.view_.SoundOption.LanguageFranchBtn.onClick -= new Action<int>(this.onLanguageFrenchBtn);
			this.view_.SoundOption.LanguageSpanishBtn.onClick -= new Action<int>(this.onLanguageSpanishBtn);
			this.view_.SoundOption.LanguageJapaneseBtn.onClick -= new Action<int>(this.onLanguageJapaneseBtn);
			this.view_.SoundOption.LanguageSetBtn.onClick -= new Action<int>(this.onLanguageSetBtn);
		}

		private void onLanguageEnglishBtn(int btnNo)
		{
			this.mLanguageBtnRequest = 1;
		}

		private void onLanguageFrenchBtn(int btnNo)
		{
			this.mLanguageBtnRequest = 5;
		}

		private void onLanguageSpanishBtn(int btnNo)
		{
			this.mLanguageBtnRequest = 6;
		}

		private void onLanguageJapaneseBtn(int btnNo)
		{
			this.mLanguageBtnRequest = 0;
		}

		private void onLanguageSetBtn(int btnNo)
		{
			if ((int)SysLanguageSetting.language == this.mLanguageBtnRequest)
			{
				return;
			}
			// Only the request is kept; the next phase-1 poll in cmdInput sees it and switches to
			// waiting.
			this.cmdRequest_ = SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("option_option_change_langauge_dialog", new string[0]), SysUIPanelId.Dialog).request;
		}
	}
}
