/*
 * Sends the finished battle's outcome to the server and then shows the result window. The three
 * constructor flags pick one of six request commands: ranking takes precedence over competition,
 * and multi or single picks the variant. Each command posts its request and resends it on failure,
 * except when a ranking request gets the deny code. On success it stores the returned quest
 * result, quest base data and any ranking result in fields and in SimParamManager, then logs a
 * level-up. Entry phase 1 reads those fields to build the capture metadata and, only for a win,
 * opens SimResultWindow behind a black fade before switching back to the background fade.
 */
using System.Linq;
using DRAROTEC;

namespace Simulation
{
	public class SimSeqResult : SysSequenceBase
	{
		/// <summary>
		/// Fixed at construction. Entry checks _isRanking before isCompe_, so a ranking battle
		/// ignores isCompe_, and isMulti_ also picks the solo or multi tag in the capture metadata.
		/// </summary>
		private bool								isMulti_;
		private bool								isCompe_;
		private bool								_isRanking;

		// 同期したデータを保持
		private SimJsonQuestResultData				questResult_		= null;
		private SimJsonQuestBaseData				questBaseData_;
		/// <summary>
		/// Stays null when the server denies a ranking result, and that null makes entry finish
		/// without opening the window.
		/// </summary>
		private SimJsonRankingResultData 			_rankingResult;
		/// <summary>
		/// Response code of the last failed ranking request; it is only compared against the deny
		/// code.
		/// </summary>
		private int									_resuldID;
		
		#region コンストラクタ
		public SimSeqResult( bool isMulti, bool isCompe, bool isRanking ) : base() { 
			isMulti_ = isMulti;
			isCompe_ = isCompe;
			_isRanking = isRanking;
		}
		#endregion

		#region デストラクタ
		protected override void OnDestroy() {
			base.OnDestroy(); 
		}
		#endregion


		#region コマンドエントリー
		/// <summary>
		/// Phase 0 resets the ranking result, starts the result BGM and hands off to exactly one
		/// battle command; case 1 then reads the fields that command fills.
		/// </summary>
		protected override void cmdEntry() {
			switch( phase ) {
				case 0:
					_rankingResult = null;
					SysAudioPlayer.PlayBGM( "bgm_battle_result" );
					if( isMulti_ ) {
						if( _isRanking ) {
							SelfCommand( cmdBattleRankingResultMulti );
						} else if( !isCompe_ ) {
							SelfCommand( cmdBattleResultMulti );
						} else {
							SelfCommand( cmdBattleCompeResultMulti );
						}
					}
					else {
						if( _isRanking ) {
							SelfCommand( cmdBattleRankingResultSingle );
						} else if( !isCompe_ ) {
							SelfCommand( cmdBattleResultSingle );
						} else {
							SelfCommand( cmdBattleCompeResultSingle );
						}
					}
					phase++;
					break;
					
				case 1:                  // 結果ウィンドウ
					// This check must come before getMeta_, because a denied ranking request
					// leaves questResult_ null and getMeta_ reads questResult_.isContinue on a
					// win.
					if( _isRanking && _rankingResult == null){
						SimLobiSetting.StopCapturing();
						Done();
						return;
					}
					// Metadata is set for losses too, before the loss exit below stops capturing.
					SimLobiSetting.meta = getMeta_();
					if( !SimParamManager.soloBattleResult.isWin ) {
						SimLobiSetting.StopCapturing();
						Done();
						return;
					}
					// Jumping to 100 and then incrementing leaves phase at 101, so the next pass
					// lands on the case that restores the background fade and finishes.
					phase = 100;
					SimUIManager.compositionType = SimWindowCompositionType.FadeBlack;
					WaitRequest( SimWindowManager.SetFirstWindow( new SimResultWindow( questResult_, questBaseData_, _rankingResult ), SimMenuButtonSelect.NotChange ) );
					phase++;
					break;
				case 101:
					SimUIManager.compositionType = SimWindowCompositionType.FadeBG;
					Done();
					break;
			}
		}
		#endregion
		

		#region シングル戦闘結果
		private void cmdBattleResultSingle() {
			switch( phase ) {
				case 0:
					// Lists are sent as comma-joined strings, e.g. drop item ids 3 and 7 become
					// "3,7", and the win and continue flags are sent as integer enum values.
					WaitSequence(new SimSeqHttpRequestResultQuestSoloBattle() { 
							result			= SimParamManager.soloBattleResult.isWin ? (int)SimDefine.BattleResultType.WIN : (int)SimDefine.BattleResultType.LOSE,
							score			= SimParamManager.soloBattleResult.score,
							clearTime		= SimParamManager.soloBattleResult.clearTime,
							items			= string.Join( ",", SimParamManager.soloBattleResult.dropItemIds.Select( p => p.ToString() ).ToArray() ),
							roundResult		= string.Join( ",", SimParamManager.soloBattleResult.roundResults.Select( p => p.ToString() ).ToArray() ),
							isContinue		= SimParamManager.soloBattleResult.isContinue ? (int)SimJsonFree.COMMON_FLAG.ON : (int)SimJsonFree.COMMON_FLAG.OFF,
						}
					);
					phase++;
					break;
				case 1:
					// Any failure resets phase to 0, so the same request is sent again on the next
					// pass, with no retry counter.
					if( SimHttpUtil.IsFail( lastRequest ) ) {
						phase = 0;
					} else {
						questResult_	= (lastRequest.result as SimJsonResultQuestSoloBattle).questResult;
						questBaseData_	= SimBaseDataUtil.GetQuestBaseData( questResult_.questId );
						SimParamManager.jsonQuestResultData = questResult_;
						// A zero id means no tutorial follow-up, so the login data keeps its
						// current value.
						if ((lastRequest.result as SimJsonResultQuestSoloBattle).nextTutorialId != 0){
							SimParamManager.jsonLoginData.nextTutorialId = (lastRequest.result as SimJsonResultQuestSoloBattle).nextTutorialId;
						}
						GALevelUpLog(questResult_);
						Done();
					}
					break;
			}
		}
		#endregion

		#region マルチ戦闘結果
		private void cmdBattleResultMulti() {
			switch( phase ) {
				case 0:
					WaitSequence(new SimSeqHttpRequestResultQuestMultiBattle());
					phase++;
					break;
				case 1:
					if( SimHttpUtil.IsFail( lastRequest ) ) {
						phase = 0;
					} else {
						questResult_	= (lastRequest.result as SimJsonResultQuestMultiBattle).questResult;
						questBaseData_	= SimBaseDataUtil.GetQuestBaseData( questResult_.questId );
						SimParamManager.jsonQuestResultData = questResult_;
						// The win flag comes from the response: quest id 0 counts as a loss and
						// any other id as a win, and entry phase 1 reads it.
						SimParamManager.soloBattleResult.isWin = ( questResult_.questId == 0 ? false : true );
						GALevelUpLog(questResult_);
						Done();
					}
					break;
			}
		}
		#endregion

		#region シングル戦闘結果 (コンペ用)
		private void cmdBattleCompeResultSingle() {
			switch( phase ) {
				case 0:
					// Competition solo results send only the outcome, score and clear time.
					WaitSequence(new SimSeqHttpRequestCompeSoloBattleResult() { 
							result			= SimParamManager.soloBattleResult.isWin ? (int)SimDefine.BattleResultType.WIN : (int)SimDefine.BattleResultType.LOSE,
							score			= SimParamManager.soloBattleResult.score,
							clearTime		= SimParamManager.soloBattleResult.clearTime,
						}
					);
					phase++;
					break;
				case 1:
					if( SimHttpUtil.IsFail( lastRequest ) ) {
						phase = 0;
					} else {
						questResult_	= (lastRequest.result as SimJsonCompeSoloBattleResult).questResult;
						// Uses the competition lookup for quest base data, while the other
						// commands use GetQuestBaseData.
						questBaseData_	= SimBaseDataUtil.GetCompeQuestBaseData( questResult_.questId );
						SimParamManager.jsonQuestResultData = questResult_;
						SimParamManager.jsonCompeResultData = (lastRequest.result as SimJsonCompeSoloBattleResult).compeResult;
						GALevelUpLog(questResult_);
						Done();
					}
					break;
			}
		}
		#endregion

		#region マルチ戦闘結果 (コンペ用)
		private void cmdBattleCompeResultMulti() {
			switch( phase ) {
				case 0:
					WaitSequence(new SimSeqHttpRequestCompeMultiBattleResult());
					phase++;
					break;
				case 1:
					if( SimHttpUtil.IsFail( lastRequest ) ) {
						phase = 0;
					} else {
						questResult_	= (lastRequest.result as SimJsonCompeMultiBattleResult).questResult;
						questBaseData_	= SimBaseDataUtil.GetQuestBaseData( questResult_.questId );
						SimParamManager.jsonQuestResultData = questResult_;
						SimParamManager.jsonCompeResultData = (lastRequest.result as SimJsonCompeMultiBattleResult).compeResult;
						GALevelUpLog(questResult_);
						Done();
					}
					break;
			}
		}
		#endregion

		#region シングルランキング戦闘結果
		private void cmdBattleRankingResultSingle() {
			switch( phase ) {
				case 0:
					// Ranking requests also carry the battle's total damage dealt and taken, read
					// from the battle context.
					WaitSequence(new SimSeqHttpRequestResultRankingSoloBattle() { 
						      result			= SimParamManager.soloBattleResult.isWin ? (int)SimDefine.BattleResultType.WIN : (int)SimDefine.BattleResultType.LOSE,
							  clearTime			= SimParamManager.soloBattleResult.clearTime,
							  roundResult		= string.Join(",", SimParamManager.soloBattleResult.roundResults.Select( p => p.ToString() ).ToArray()),
							  isContinue		= SimParamManager.soloBattleResult.isContinue ? (int)SimJsonFree.COMMON_FLAG.ON : (int)SimJsonFree.COMMON_FLAG.OFF,
							  damageDealt		= Rpg.Battle.BattleContext.Instance.TotalGiveDamage,
							  damageReceived	= Rpg.Battle.BattleContext.Instance.TotalTakeDamage,
						}
					);
					phase++;
					break;
				case 1:
					if( SimHttpUtil.IsFail( lastRequest ) ) {
						// Only the deny code ends the command without data. It leaves
						// _rankingResult null, so entry exits without a window; any other failure
						// resends the request.
						_resuldID	= SimHttpUtil.GetResCode( lastRequest );
						if( _resuldID == (int)SimConstDefines.NETWORK_RES_CODE.RESULT_RANKING_SOLO_BATTLE_FAIL_DENY ) {
							_rankingResult = null;
							Done();
							return;
						}
						phase = 0;
					} else {
						_rankingResult	= (lastRequest.result as SimJsonResultRankingSoloBattle).rankingResult;
						questResult_	= (lastRequest.result as SimJsonResultRankingSoloBattle).questResult;
						questBaseData_	= SimBaseDataUtil.GetQuestBaseData( questResult_.questId );
						SimParamManager.jsonQuestResultData = questResult_;
						SimParamManager.jsonRankingResultData = _rankingResult;
						GALevelUpLog(questResult_);
						Done();
					}
					break;
			}
		}
		#endregion

		#region マルチランキング戦闘結果
		private void cmdBattleRankingResultMulti() {
			switch( phase ) {
				case 0:
					WaitSequence(new SimSeqHttpRequestResultRankingMultiBattle() { 
						      damageDealt		= Rpg.Battle.BattleContext.Instance.TotalGiveDamage,
							  damageReceived	= Rpg.Battle.BattleContext.Instance.TotalTakeDamage,
						}
					);
					phase++;
					break;
				case 1:
					if( SimHttpUtil.IsFail( lastRequest ) ) {
						_resuldID	= SimHttpUtil.GetResCode( lastRequest );
						// Checks the same deny code as the single ranking command.
						if( _resuldID == (int)SimConstDefines.NETWORK_RES_CODE.RESULT_RANKING_SOLO_BATTLE_FAIL_DENY ) {
							_rankingResult = null;
							Done();
							return;
						}
						phase = 0;
					} else {
						_rankingResult	= (lastRequest.result as SimJsonResultRankingMultiBattle).rankingResult;
						questResult_	= (lastRequest.result as SimJsonResultRankingMultiBattle).questResult;
						questBaseData_	= SimBaseDataUtil.GetQuestBaseData( questResult_.questId );
						SimParamManager.jsonQuestResultData = questResult_;
						SimParamManager.jsonRankingResultData = _rankingResult;
						// Same derivation as the multi command: quest id 0 is a loss, any other id
						// a win.
						SimParamManager.soloBattleResult.isWin = ( questResult_.questId == 0 ? false : true );
						GALevelUpLog(questResult_);
						Done();
					}
					break;
			}
		}
		#endregion
		
		/// <summary>
		/// Builds the capture metadata as a JSON object of tag texts. The quest comes from the
		/// battle parameters, not the server result. Clear is added only on a win, and Continue
		/// only on a win whose result reports no continue. Boss is left out when the monster lookup
		/// returns null.
		/// </summary>
		private string getMeta_() {
			SysJsonData value = new SysJsonData();
			SimJsonQuestBaseData questBase = SimBaseDataUtil.GetQuestBaseData(SimParamManager.battleParameter.battleData.questId);
			
			value["QuestName"] = SimQuestUtil.GetQuestTitleOneLine(questBase);
			if( SimParamManager.soloBattleResult.isWin ) {
				value["Clear"]		 = SysTextData.GetText("lobi_tag_clear");
				if( ! questResult_.isContinue ) {
					value["Continue"]	 = SysTextData.GetText( "lobi_tag_no_continue" );
				}
			}
			value["Play"]		 = isMulti_ ? SysTextData.GetText( "lobi_tag_multi" ) : SysTextData.GetText( "lobi_tag_solo" );
			value["Weapon"]		 = SimItemUtil.GetGearType(SimParamManager.jsonPlayerData.hunter.weapon.id);
			SimJsonMonsterBaseData boss = SimBaseDataUtil.GetMonsterBaseData(questBase.boss);
			if(boss != null) {
				value["Boss"]	 = boss.name;
			}
			return value.ToString(jIndent: false, ignore: true);
		}
		
		/// <summary>
		/// Logs a level-up event carrying the new level. For example, before 12 and after 13 logs
		/// 13, while equal levels or null data log nothing.
		/// </summary>
		private void GALevelUpLog(SimJsonQuestResultData data)
		{
			if (data == null)
			{
				return;
			}
			
			int before = data.beforeLevel;
			int after  = data.afterLevel;
			
			//差があったらログを吐く
			if(after > before)
			{
				GAUtil.LogEvent(GAUtil.EventType.LEVEL_UP, string.Empty, string.Empty, after);
			}
		}
	}
}
