/*
 * Drives the weapon tutorial menu window. Creation runs the view's create, then the talk
 * controller's create, then places the talk balloon at the view's marker and hides it. Input shows
 * the balloon, subscribes to every list cell and polls for a UI result. A cell click starts
 * cmdBattle as a parallel command. cmdBattle fetches tutorial battle parameters over HTTP, stores
 * battle and scene-call settings in SimParamManager, and finishes with an Exit result, which the
 * window passes on as its own result.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	public class SimOptionWeaponTutorialWindow : SimWindowBase
	{
		private SimOptionWeaponTutorialView view_;

		private SimCtrlTalk talk_;

		private SimWindowInputResult inputResult_;

		private SysCommandRequest cmdRequest_;

		public SimOptionWeaponTutorialWindow()
		{
		}

		public override SimViewBase OnInitialize()
		{
			this.menuTitle = SysTextData.GetText("title_weapon_tutorial", new string[0]);
			this.view_ = new SimOptionWeaponTutorialView();
			// The talk controller is created here but built in cmdCreate phase 1, after the view
			// exists.
			this.talk_ = new SimCtrlTalk(SysUIAnchorType.CenterScale);
			return this.view_;
		}

		public override void cmdCreate()
		{
			int num = this.phase;
			if (num != 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						return;
					}
					// Needs the view built in phase 0, since weaponTutorial is read from it.
					this.talk_.transform.localPosition = this.view_.weaponTutorial.transTalk.localPosition;
					this.talk_.balloon.balloonType = SimTalkBalloonType.Normal;
					this.talk_.balloon.message = SysTextData.GetText("option_weapon_tutorial", new string[0]);
					// The balloon and puppet stay hidden until beginInput_ shows them.
					this.talk_.balloon.gameObject.SetActive(false);
					this.talk_.puppet.isDisplay = false;
					base.Done(null);
				}
				else
				{
					base.WaitCommand(this.talk_, new Action(this.talk_.cmdCreate), new object[0]);
					this.phase++;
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
			SimUIManager.ticker.Setup(TickerDef.OPTION_TUTORIAL);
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
				// Set by OnClickCell; waiting moves the window to phase 101.
				if (this.cmdRequest_ != null)
				{
					this.waitRequest_();
					break;
				}
				if (this.inputResult_ == null)
				{
					this.inputResult_ = SimUIManager.inputResult;
					if (this.inputResult_ == null)
					{
						return;
					}
				}
				this.removeCallback_();
				SimUIManager.EndAcceptButtonPress();
				// The balloon is hidden on this exit path; beginInput_ shows it again on re-entry.
				this.talk_.balloon.gameObject.SetActive(false);
				base.Done(this.inputResult_);
				break;
			case 100:
				this.waitRequest_();
				break;
			case 101:
				// A cmdBattle that ended with an Exit result ends the window with that result. Any
				// other outcome gives null here and returns to input.
				this.inputResult_ = (this.cmdRequest_.result as SimWindowInputResult);
				if (this.inputResult_ != null)
				{
					base.Done(this.inputResult_);
					return;
				}
				this.beginInput_();
				break;
			}
		}

		private void beginInput_()
		{
			this.phase = 0;
			this.inputResult_ = null;
			this.cmdRequest_ = null;
			this.addCallback_();
			SimUIManager.BeginAcceptButtonPress();
			this.talk_.balloon.gameObject.SetActive(true);
			this.talk_.puppet.isDisplay = true;
			this.phase++;
		}

		private void waitRequest_()
		{
			this.phase = 100;
			this.removeCallback_();
			SimUIManager.EndAcceptButtonPress();
			base.WaitRequest(this.cmdRequest_);
			this.phase++;
		}

		public override void cmdRelease()
		{
			base.WaitCommand(this.talk_, new Action(this.talk_.cmdRelease), new object[0]);
			base.Done(null);
		}

		private void cmdBattle()
		{
			// The cell button number is zero-based, so cell 0 requests quest 1.
			int i = (int)this.args[0] + 1;
			int num = this.phase;
			if (num != 0)
			{
				if (num != 1)
				{
					return;
				}
				// When the response code equals 90004, the command ends with a null result and no
				// battle is set up.
				if (SimHttpUtil.GetResCode(this.lastRequest) == 90004)
				{
					base.Done(null);
					return;
				}
				string a_questName = string.Empty;
				string a_strDifficulty = string.Empty;
				switch (i)
				{
				// Quest 1 and any number outside 2 to 6 use the first name and also set difficulty
				// text; quests 2 to 6 leave difficulty empty.
				case 1:
				default:
					a_questName = SysTextData.GetText("option_battle_tutorial", new string[0]);
					a_strDifficulty = SysTextData.GetText("option_battle_tutorial_difficulty", new string[0]);
					break;
				case 2:
					a_questName = SysTextData.GetText("option_battle_tutorial02", new string[0]);
					break;
				case 3:
					a_questName = SysTextData.GetText("option_battle_tutorial03", new string[0]);
					break;
				case 4:
					a_questName = SysTextData.GetText("option_battle_tutorial04", new string[0]);
					break;
				case 5:
					a_questName = SysTextData.GetText("option_battle_tutorial05", new string[0]);
					break;
				case 6:
					a_questName = SysTextData.GetText("option_battle_tutorial06", new string[0]);
					break;
				}
				SimParamManager.battleParameter = new SimBattleParameter
				{
					battleData = ((SimJsonTutorialBattleParameter)this.lastRequest.result).battleParameter,
					questName = a_questName,
					strDifficulty = a_strDifficulty
				};
				SimParamManager.callOtherScene = new SimCallOtherScene
				{
					callFrom = SimCallFrom.TutorialBattle,
					questId = i
				};
				// Numbers outside 1 to 6 skip this switch and keep the monster data unchanged.
				switch (i)
				{
				case 1:
					// Quest 1 keeps its monster set count and only empties the first set.
					SimParamManager.battleParameter.battleData.battleMonsterSet[0].monster = new SimJsonBattleMonsterData[0];
					break;
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
				{
					// A single-set response gains an empty leading set, e.g. [A] becomes [new, A],
					// so the fetched set moves to index 1.
					if (SimParamManager.battleParameter.battleData.battleMonsterSet.Length == 1)
					{
						SimParamManager.battleParameter.battleData.battleMonsterSet = new SimJsonBattleMonsterSet[]
						{
							new SimJsonBattleMonsterSet(),
							SimParamManager.battleParameter.battleData.battleMonsterSet[0]
						};
					}
					SimJsonBattleMonsterSet simJsonBattleMonsterSet = SimParamManager.battleParameter.battleData.battleMonsterSet[0];
					SimJsonBattleMonsterData[] monster = new SimJsonBattleMonsterData[0];
					// For quests 2 to 6, set 0 always ends with no monsters.
					simJsonBattleMonsterSet.monster = monster;
					break;
				}
				}
				GAUtil.LogEvent(GAUtil.EventType.QUEST_ENTER, string.Empty, i.ToString(), 0L);
				base.Done(new SimWindowInputResult
				{
					changeType = SimWindowChangeType.Exit
				});
			}
			else
			{
				// Phase 0 sends the request; phase 1 handles the response after it completes.
				base.WaitSequence(new SimSeqHttpRequestTutorialBattleParameter
				{
					questId = i
				});
				this.phase++;
			}
		}

		private void addCallback_()
		{
			// Subscribes to every cell the view created. Locked cells are included but have
			// disabled buttons.
			using (List<SimUICellText>.Enumerator enumerator = this.view_.cells.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					SimUICellText current = enumerator.Current;
					current.button.onClick += new Action<int>(this.OnClickCell);
				}
			}
		}

		private void removeCallback_()
		{
			using (List<SimUICellText>.Enumerator enumerator = this.view_.cells.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					SimUICellText current = enumerator.Current;
					current.button.onClick -= new Action<int>(this.OnClickCell);
				}
			}
		}

		private void OnClickCell(int buttonNo)
		{
			// Only stores the parallel command's request; the phase-1 poll in cmdInput picks it up
			// and waits on it.
			this.cmdRequest_ = base.SelfCommandParallel(new Action(this.cmdBattle), new object[]
			{
				buttonNo
			});
		}
	}
}
