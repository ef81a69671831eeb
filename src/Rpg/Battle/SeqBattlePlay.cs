/*
 * Runs one battle as a sequence in which cmdEntry switches on the phase field and each branch
 * either moves on or leaves the phase unchanged to wait for a later call. Phase 0 sets up UI,
 * input recognition and, through SetupBattle, the BattleMaster, its hunter profiles and a monster
 * asset preload iterator. Phase 1 steps that iterator until it ends. Phase 2 drives the battle
 * until a result exists, which is then sent in multiplay or written to the solo result. Phases 200
 * and 201 release UI, log analytics and call Done after any background download; phase 10 handles
 * a multiplayer battle whose session is already gone, while Update, the dialog methods and
 * OnDestroy manage menus, the Android exit dialog and cleanup around the running battle.
 */
namespace Rpg.Battle
{
    using System;
    using System.Collections;
    using DRAROTEC;
    using UnityEngine;
    public class SeqBattlePlay : SysSequenceBase
    {
#region declare
        /// <summary>
        /// Created in SetupBattle; phase 2 and the dialog callbacks use it, and OnDestroy disposes
        /// it.
        /// </summary>
        BattleMaster battleMaster;
        Transform rootNode;
        Rpg.Battle.Widget.OptionDialog optionDialog;
        Rpg.Battle.Widget.RetireDialog retireDialog;
        /// <summary>
        /// Only created in phase 0 when battleParameter is set.
        /// </summary>
        TutorialScenarioSequence scenario;
        /// <summary>
        /// Background download sequence, created at most once in phase 2 while nextTutorialId is 1
        /// and battleMaster reports IsBackgroundDownLoad.
        /// </summary>
        Simulation.SimSeqLoadingProgress bgdl;
        /// <summary>
        /// Non-null while the Android exit confirmation is shown; Update ignores the keys meanwhile
        /// and polls its request instead.
        /// </summary>
        Simulation.SimSeqMessageDialog exitDialog;
        /// <summary>
        /// Written only through BattleEnd; phases 200 and 201 read it for analytics and Done.
        /// </summary>
        BattleMaster.BattleResult btlResult;
        /// <summary>
        /// True only in multiplay with sp_delegation enabled in the home system info; see
        /// SetupBattle.
        /// </summary>
        bool enableHostDelegation;
        /// <summary>
        /// Row 0 is solo and row 1 multiplay, the column is the player index: in solo player 0 gets
        /// position 1 and player 1 position 0, while multiplay keeps the index. With four columns,
        /// a fifth player would index out of range.
        /// </summary>
        int[,] placeIdTable = new int[,]{
            { 1, 0, 2, 3, },
            { 0, 1, 2, 3, },
        };
#endregion
        /// <summary>
        /// rootNode is handed to the BattleMaster built in SetupBattle.
        /// </summary>
        public SeqBattlePlay(Transform rootNode) : base()
        {
            this.rootNode = rootNode;
        }
        /// <summary>
        /// True while either menu dialog reference is held; both are cleared as soon as their
        /// dialog is closed or cancelled.
        /// </summary>
        public bool IsOpenedDialog
        {
            get { return this.optionDialog != null || this.retireDialog != null; }
        }
#region Unity
        /// <summary>
        /// Only acts on Android: Home or Escape first closes an open menu dialog, otherwise opens a
        /// Yes/No exit dialog, and later frames poll that dialog and quit the application on Yes.
        /// </summary>
        public override void Update()
        {
            if(isDestroyed) {
                return;
            }
            // Androidオプションメニュー使用不可、例外対応を入れる
            if(Application.platform == RuntimePlatform.Android)
            {
                if(this.exitDialog == null)
                {
                    // Keys are read only while no exit dialog exists, so repeated presses cannot
                    // stack dialogs.
                    if(Input.GetKeyDown(KeyCode.Home) || Input.GetKeyDown(KeyCode.Escape))
                    {
                        if(IsOpenedDialog)
                        {
                            CloseMenuDialog();
                        }
                        else
                        {
                            this.exitDialog = Simulation.SimSeqMessageDialog.CreateYesNo(SysTextData.GetText("battle_confirm_exit_game"), SysUIPanelId.System);
                            this.exitDialog.onReadyDialog += (dialog) =>
                            {
                                //HACK: コールバックを登録解除
                                dialog.onUpdate = null;
							};
                        }
                    }
                }
                else if(this.exitDialog.request.isDone)
                {
                    // Any answer other than Yes only drops the reference, so the next key press
                    // can open a new dialog.
                    if(Simulation.SimDialogResult.Yes == (int)this.exitDialog.request.result)
                    {
                        Application.Quit();
                    }
                    this.exitDialog = null;
                }
            }
        }
#endregion
#region Dialog handling
        /// <summary>
        /// Pauses the battle and shows the option dialog. Ok leads to the retire dialog, Cancel
        /// resumes the battle when the option dialog closes, and after Ok the battle stays paused
        /// until the retire dialog closes, because only that dialog's close resumes it.
        /// </summary>
        public void OpenMenuDialog()
        {
            if(isDestroyed) {
                return;
            }
            this.battleMaster.Pause();
            this.optionDialog = Widget.OptionDialog.Open();
            this.optionDialog.onResponse += () =>
            {
                if(this.optionDialog.NowResponse == Widget.ConfirmDialog.Response.Ok)
                {
                    this.retireDialog = Widget.RetireDialog.Open();
                    this.retireDialog.onResponse += () =>
                    {
                        // The null check covers the battle having been disposed by OnDestroy while
                        // the dialog was open.
                        if(this.retireDialog.NowResponse == Widget.ConfirmDialog.Response.Ok && this.battleMaster != null)
                        {
                            this.battleMaster.Retire();
                            // Removing the handler stops the resource bar from reopening the menu
                            // after a retire.
                            RpgUIManager.resourceBar.onOpenMenu -= OpenMenuDialog;
                        }
                        // Resume is registered for every retire answer, Ok included, and before
                        // Close is called so the close can run it.
                        this.retireDialog.onClosed += () =>
                        {
                            if(this.battleMaster != null)
                            {
                                this.battleMaster.Resume();
                            }
                        };
                        // The reference is dropped right after Close, so IsOpenedDialog turns
                        // false before the close finishes.
                        this.retireDialog.Close(this.retireDialog.Dispose);
                        this.retireDialog = null;
                    };
                }
                else if(this.optionDialog.NowResponse == Widget.ConfirmDialog.Response.Cancel)
                {
                    // A response other than Ok or Cancel closes the option dialog without resuming
                    // the battle.
                    this.optionDialog.onClosed += () =>
                    {
                        if(this.battleMaster != null)
                        {
                            this.battleMaster.Resume();
                        }
                    };
                }
                this.optionDialog.Close(this.optionDialog.Dispose);
                this.optionDialog = null;
            };
        }
        /// <summary>
        /// Cancels whichever menu dialogs are open and drops the references; used for the Android
        /// back key and when the battle ends.
        /// </summary>
        public void CloseMenuDialog()
        {
            if(this.optionDialog != null)
            {
                this.optionDialog.Cancel();
                this.optionDialog = null;
            }
            if(this.retireDialog != null)
            {
                this.retireDialog.Cancel();
                this.retireDialog = null;
            }
        }
#endregion
        /// <summary>
        /// Resource bar callbacks are cleared first; each owned object is then disposed or
        /// destroyed only if still held, and its field nulled.
        /// </summary>
        protected override void OnDestroy()
        {
            //HACK: 後続のクリーンナップ中に参照されてしまうので、先にコールバックを解除しておく
            if(SysSingletonBase<RpgUIManager>.instance != null) {
                RpgUIManager.resourceBar.onOpenMenu = null;
            }
            if(SysSingletonBase<RpgUIManager>.instance != null) {
                RpgUIManager.resourceBar.onCloseMenu = null;
            }
            if(this.battleMaster != null)
            {
                this.battleMaster.Dispose();
                this.battleMaster = null;
            }
            if(this.scenario != null)
            {
                this.scenario.Destroy();
                this.scenario = null;
            }
            if(this.optionDialog != null)
            {
                this.optionDialog.Dispose();
                this.optionDialog = null;
            }
            if(this.retireDialog != null)
            {
                this.retireDialog.Dispose();
                this.retireDialog = null;
            }
            if(this.exitDialog != null)
            {
                this.exitDialog.Destroy();
                this.exitDialog = null;
            }
            if(this.bgdl != null)
            {
                this.bgdl.Destroy();
                this.bgdl = null;
            }
        }
#region coroutine
        /// <summary>
        /// True from the creation of bgdl until phase 201 sees its request done.
        /// </summary>
        private bool isBackgroundDL = false;
        /// <summary>
        /// Iterator from LoadMonsterAssetBundle, advanced by one MoveNext per phase-1 call.
        /// </summary>
        private IEnumerator preloadSeq = null;
        private bool isWaitExit = false;
        /// <summary>
        /// Phases 3 and 11 have no case, so after a multiplay result is sent or the disconnect
        /// dialog is opened, calls do nothing until a callback sets phase to 200.
        /// </summary>
        protected override void cmdEntry()
        {
            switch (phase) {
            case 0:
                // A multiplayer battle parameter without live multiplay in the negotiator means
                // the session is lost, so setup is skipped and case 10 shows the disconnect
                // dialog.
                if(Simulation.SimParamManager.battleParameter != null
                && Simulation.SimParamManager.battleParameter.isMulti
                && !SysSingletonBase<RpgNegotiator>.instance.IsMultiPlay) {
                    goto case 10;
                }
                // SetupBattle assigns resource bar callbacks, so the UI manager is set up before
                // it.
                RpgUIManager.Setup();
                RpgOperationRecognize.Setup();
                SetupBattle();
                if(Simulation.SimParamManager.battleParameter != null) {
                    this.scenario = new TutorialScenarioSequence(
                        battleMaster,
                        Simulation.SimParamManager.battleParameter.battleData.questId);
                }
                // 強制終了対応 - リザルトで結果を反映する前に落ちたときの対応
                Simulation.SimSoloBattleResult abortedResult = Simulation.SimParamManager.soloBattleResult;
                // These abort flags are overwritten with the real outcome in phase 2 when the
                // battle finishes.
                if(abortedResult != null) {
                    abortedResult.isWin = false;
                    abortedResult.isAbort = true;
                }
                ++phase;
                break;
            case 1:
                // A null iterator, or one whose MoveNext returns false, means every monster model
                // is ready; until then the phase stays at 1 and the next call tries again.
                if(this.preloadSeq == null || !this.preloadSeq.MoveNext()) {
                    WaitSequence(new SysSeqFadeClearImmediate());
                    ++phase;
                }
                break;
            case 2:
                // NeedAppPause is cleared whether or not the menu opened, so a request arriving in
                // multiplay or tutorial, while not playing, paused, showing tips, aborted, or in a
                // rebirth or continue sequence is dropped, not deferred.
                if(SysSingletonBase<RpgNegotiator>.instance.NeedAppPause)
                {
                    if(!SysSingletonBase<RpgNegotiator>.instance.IsMultiPlay
                    && battleMaster.IsPlaying
                    && !this.battleMaster.ShowTips
                    && !this.battleMaster.IsPaused
                    && !this.battleMaster.IsAbort
                    && !TutorialUtil.IsTutorial()
                    && !this.battleMaster.IsRebirthSequence
                    && !this.battleMaster.IsContinueSequence)
                    {
                        SysDebug.Log("Need App Pause!!");
                        OpenMenuDialog();
                    }
                    SysSingletonBase<RpgNegotiator>.instance.NeedAppPause = false;
                }
                // This check repeats on every phase-2 call while the metrics stay bad.
                if(this.enableHostDelegation && !SysSingletonBase<RpgNegotiator>.instance.EvalMetrics())
                {
                    SysDebug.Log("Connection quality is bad!");
                    SysSingletonBase<RpgNegotiator>.instance.TransferHost(false);
                }
                this.battleMaster.Progress();
                // battleMaster.IsBackgroundDownLoad is reset below so the download sequence is
                // created only once.
                if(Simulation.SimParamManager.jsonLoginData.nextTutorialId == 1 && this.battleMaster.IsBackgroundDownLoad)
                {
                    this.bgdl = new Simulation.SimSeqLoadingProgress(
                        Simulation.SimAssetBudleUtil.SimAssetFiles,
                        Simulation.SimAssetBudleUtil.SimSingleFiles,
                        Simulation.SimLoadingType.Background);
                    this.isBackgroundDL = true;
                    this.battleMaster.IsBackgroundDownLoad = false;
                }
                // Invalid means the battle is still running; any other result ends phase 2.
                if(this.battleMaster.Result != BattleMaster.BattleResult.Invalid)
                {
                    CloseMenuDialog();
                    // Score, time, drops, round results and coin come from BattleContext; solo
                    // stores them all, multiplay sends only score, clear time and the clear flag.
                    BattleContext context = BattleContext.Instance;
                    int score = context.Score;
                    int clearTime = context.ClearTime;
                    int[] dropItemIds = context.GetItems();
                    int[] resultIds = context.GetResults();
                    int hasCoinSum = context.HasCoinSum;
                    // Skip counts as a clear: Win or Skip sends 1 to SendResult, any other result
                    // sends 2.
                    bool isClear = this.battleMaster.Result == BattleMaster.BattleResult.Win
                                || this.battleMaster.Result == BattleMaster.BattleResult.Skip;
                    if(SysSingletonBase<RpgNegotiator>.instance.IsMultiPlay)//マルチなら結果を送る
                    {
                        // Phase becomes 3, which has no case; the SendResult callback later stores
                        // the result and sets phase 200.
                        SysSingletonBase<RpgNegotiator>.instance.SendResult(score, clearTime, isClear ? 1 : 2, () =>
                        {
                            BattleEnd(this.battleMaster.Result);
                            phase = 200;
                        });
                        ++phase;
                    }
                    else//シングル
                    {
                        isWaitExit = false;
                        Simulation.SimSoloBattleResult soloBattleResult = Simulation.SimParamManager.soloBattleResult;
                        // Without a solo result object the values are discarded, but the sequence
                        // still ends.
                        if(soloBattleResult != null) {
                            soloBattleResult.score = score;
                            soloBattleResult.clearTime = clearTime;
                            soloBattleResult.dropItemIds = dropItemIds;
                            soloBattleResult.roundResults = resultIds;
                            soloBattleResult.coin = hasCoinSum;
                            soloBattleResult.isWin = isClear;
                            soloBattleResult.isAbort = this.battleMaster.IsAbort;
                        }

                        //クエスト出撃でやめた場合はチュートリアルのスキップも行う
                        if(this.battleMaster.Result == BattleMaster.BattleResult.Skip && Simulation.SimParamManager.jsonLoginData.nextTutorialId == 1)
                        {
                            BattleEnd(this.battleMaster.Result);
                            // Case 100 reads this request's result through lastRequest to update
                            // nextTutorialId.
                            WaitSequence(new Simulation.SimSeqHttpRequestSkipTutorial());
                            phase = 100;
                            break;
                        }

                        // Other solo endings jump to case 200 within this same call.
                        BattleEnd(this.battleMaster.Result);
                        //HACK: cmdExitが来ない場合の不整合を回避。
                        goto case 200;
                    }
                }
                break;
            case 100:
                phase = 100;
                // Assumes lastRequest is the tutorial-skip request started in phase 2; its
                // nextTutorialId replaces the login data value.
                Simulation.SimParamManager.jsonLoginData.nextTutorialId = ((Simulation.SimJsonSkipTutorial)(lastRequest.result)).nextTutorialId;
                goto case 200;
            // Reached by goto from cases 2 and 100 with phase still 2 or 100, so phase is forced
            // to 200 here; otherwise the later ++phase would land on 3 or 101 instead of 201.
            case 200:
                //なんとなく次が食らってたので。
                phase = 200;
                //バックグラウンドダウンロードが残っていたら
                if(this.isBackgroundDL && !this.bgdl.request.isDone)
                {
                    //一旦戦闘を隠して、UIを廃棄してシーケンスは残す。
                    this.battleMaster.FieldRoot.transform.gameObject.SetActive(false);
                    // The field is hidden and input and UI released while the download continues;
                    // the sequence itself stays alive until case 201.
                    RpgOperationRecognize.Release();
                    RpgUIManager.Release();
                }
                int qid = BattleContext.Instance.QuestId;
                string param = qid.ToString();
                // Only Win and Lose are logged, with 1 and 2 as the value; Skip and other results
                // send no event.
                if (this.btlResult == BattleMaster.BattleResult.Win)
                {
                    GAUtil.LogEvent(GAUtil.EventType.QUEST_CLEAR, string.Empty, param, 1);
                }
                else if (this.btlResult == BattleMaster.BattleResult.Lose)
                {
                    GAUtil.LogEvent(GAUtil.EventType.QUEST_CLEAR, string.Empty, param, 2);
                }
                ++phase;
                break;
            case 201:
                //バックグラウンドダウンロードを待ちつつ表示ティプス変更
                if(this.isBackgroundDL) {
                    if(this.bgdl.request.isDone) {
                        this.isBackgroundDL = false;
                    } else {
                        this.bgdl.BackgroundDispActive(true);
                        break;
                    }
                }
                //終了
                Done(this.btlResult);
                break;
            case 10:
                {
                    // Case 10 is entered by goto with phase 0, so phase is set first; the ++phase
                    // below then parks the sequence at 11 until the dialog callback sets 200.
                    phase = 10;
                    // The normal loading path of phases 0 and 1 is skipped here, so the loading
                    // reference count is decremented and tips hidden before the dialog is shown
                    // over a shade screen.
                    --Simulation.SimLoading.refCount;
                    Simulation.SimLoading.HideTips();
                    var shade = Widget.WidgetUtils.CreateShadeScreen();
                    var dialog = Widget.DisconnectDialog.Open();
                    dialog.onResponse += () => {
                        // A None response is ignored; any other answer closes the dialog, removes
                        // the shade, marks the solo result as an aborted loss and moves to 200.
                        if(dialog.NowResponse != Widget.ConfirmDialog.Response.None) {
                            dialog.Close(() => {
                                dialog.Dispose();
                                UnityEngine.Object.Destroy(shade);
                                // abort settings
                                Simulation.SimSoloBattleResult soloBattleResult = Simulation.SimParamManager.soloBattleResult;
                                if(soloBattleResult != null) {
                                    soloBattleResult.isWin = false;
                                    soloBattleResult.isAbort = true;
                                }
                                BattleEnd(BattleMaster.BattleResult.Lose);
                                this.phase = 200;
                            });
                        }
                    };
                }
                ++phase;
                break;
            }
        }
        /// <summary>
        /// The only writer of btlResult.
        /// </summary>
        void BattleEnd(BattleMaster.BattleResult ret)
        {
            this.btlResult = ret;
        }
#endregion
#region Setup
        /// <summary>
        /// Copies server timing settings into the negotiator, fills BattleContext, creates the
        /// preload iterator and the BattleMaster, then builds and registers one HunterProfile per
        /// battle player before wiring the resource bar menu callbacks.
        /// </summary>
        void SetupBattle()
        {
            RpgNegotiator negotiator = SysSingletonBase<RpgNegotiator>.instance;
            //ネゴシエイター設定
            if(Simulation.SimParamManager.jsonHome != null)
            {
                var systemInfo = Simulation.SimParamManager.jsonHome.systemInfo;
                this.enableHostDelegation = negotiator.IsMultiPlay && systemInfo.sp_delegation;
                // Server values are scaled by 0.001, e.g. sp_frequency 500 gives an Interval of
                // 0.5.
                negotiator.Interval = systemInfo.sp_frequency * 0.001f;
                negotiator.OverTime = systemInfo.sp_threshold * 0.001f;
                negotiator.AllowOverCount = systemInfo.sp_range;
            }

            //プレイヤーの立ち位置依存処理
            int isMulti = negotiator.IsMultiPlay ? 1:0;
            BattleContext context = BattleContext.Instance;
            Simulation.SimBattleParameter parameter = Simulation.SimParamManager.battleParameter;
            // Later lines dereference parameter without further checks.
            SysDebug.Assert(parameter != null);
            context.QuestId = parameter.battleData.questId;
            Simulation.SimJsonQuestBaseData questBaseData = Simulation.SimBaseDataUtil.GetQuestBaseData(context.QuestId);
            // A quest without base data gets property 0.
            context.Property = questBaseData != null ? questBaseData.property : 0;
            Simulation.SimJsonBattleMonsterSet[] monsterSets = parameter.battleData.battleMonsterSet;

            //３D モデルプレロード
            this.preloadSeq = LoadMonsterAssetBundle(monsterSets);

            //BattleJudgment生成
            BattleJudgment btlJudge = new BattleJudgment(parameter.difficulty, monsterSets);
            // The iterator assigned above runs none of its body until phase 1 calls MoveNext, so
            // the BattleMaster exists before any download is requested.
            this.battleMaster = new BattleMaster(btlJudge, rootNode,
                                                 parameter.questName, parameter.strDifficulty,
                                                 parameter.battleData.bgTexture,
                                                 parameter.battleData.timeBonus);

            //ハンタープロフィール設定
            for(int i = 0; i != parameter.battleData.battlePlayer.Length; ++i)
            {
                Simulation.SimJsonBattlePlayerData data = parameter.battleData.battlePlayer[i];
                Data.HunterProfile profile = new Data.HunterProfile();
                profile.hunterData = data.hunter;
                profile.userName = data.name;
                profile.comment = data.battleComment;
                // Filled from another entry of the same user when this one lacks an spid;
                // isResponsible below compares it with negotiator.UserSPID, so in multiplay only
                // the local user's hunter is responsible, while in solo every hunter is.
                profile.userSpid = GetUserSpid(data, parameter.battleData.battlePlayer);
                profile.userId = data.userId;
                profile.posId = this.placeIdTable[isMulti, i];
                profile.isNpcGearBurst = data.isNpcGearBurst;
                //武器IDの拾得＆ソロの場合
                int weaponId = context.weaponId;
                // Without game base data the weapon type stays context.weaponId and no equipment
                // data is looked up.
                if(Simulation.SimParamManager.jsonGameBaseData != null)
                {
                    // The weapon type comes from the equipped weapon's gear base data, falling
                    // back to 111 when none is found.
                    Simulation.SimJsonGearBaseData gearBaseData = Simulation.SimBaseDataUtil.GetGearBaseData(data.hunter.weapon.id);
                    //ハンターの武器情報上書き
                    weaponId = gearBaseData != null ? gearBaseData.type : 111;
                    // For the first player in solo with the debug battle sequence flag, a
                    // differing type is replaced by context.weaponId and the equipped weapon id
                    // set to 0, so the weapon lookup below uses id 0.
                    if(i == 0 && !SysSingletonBase<RpgNegotiator>.instance.IsMultiPlay
                        && RpgDebugFlag.GetFlag(RpgDebugFlagType.DebugBattleSequence) && weaponId != context.weaponId)
                    {
                        weaponId = context.weaponId;
                        data.hunter.weapon.id = 0;
                    }

                    //各装備品データ取得
                    profile.weaponBaseData = Simulation.SimBaseDataUtil.GetGearBaseData(profile.hunterData.weapon.id);
                    // Gear burst and affect data are looked up only when the gear itself is found;
                    // only the weapon gets affect data.
                    if(profile.weaponBaseData != null) {
                        profile.weaponGBBaseData = Simulation.SimBaseDataUtil.GetGearBurstBaseData(profile.weaponBaseData.gearBurstId);
                        profile.weaponAffectBaseData = Simulation.SimBaseDataUtil.GetGearAffectBaseData(profile.weaponBaseData.affectId);
                    }

                    profile.helmetBaseData = Simulation.SimBaseDataUtil.GetGearBaseData(profile.hunterData.helmet.id);
                    if(profile.helmetBaseData != null) {
                        profile.helmetGBBaseData = Simulation.SimBaseDataUtil.GetGearBurstBaseData(profile.helmetBaseData.gearBurstId);
                    }

                    profile.armorBaseData = Simulation.SimBaseDataUtil.GetGearBaseData(profile.hunterData.armor.id);
                    if(profile.armorBaseData != null) {
                        profile.armorGBBaseData = Simulation.SimBaseDataUtil.GetGearBurstBaseData(profile.armorBaseData.gearBurstId);
                    }

                    profile.gauntletBaseData = Simulation.SimBaseDataUtil.GetGearBaseData(profile.hunterData.gauntlet.id);
                    if(profile.gauntletBaseData != null) {
                        profile.gauntletGBBaseData = Simulation.SimBaseDataUtil.GetGearBurstBaseData(profile.gauntletBaseData.gearBurstId);
                    }
                }

                //BiAttack、Option設定
                Data.HunterData.Profile baseProfile = Data.HunterData.Instance.GetProfile(weaponId);
                // Bi attack data and options come from the profile for the weapon type, not the
                // gear id.
                profile.biAttackData = baseProfile.biAttack;
                profile.option = baseProfile.option;

                //EffectTrigger設定
                profile.effectTrigger = Data.HunterBaseData.Instance.GetEffectTrigger(weaponId);
                // A missing trigger only logs a warning and the profile keeps null.
                if(profile.effectTrigger != null)
                {
                    profile.effectTrigger.UseDictionary(true);
                }
                else
                {
                    SysDebug.LogWarning(string.Format("Hunter Weapon ID {0} : effect trigger is null", weaponId));
                }

                //アクティビティー種別
                profile.type = (ActivityType)(data.isNpc ? 1 : 0);
                //権限の有無
                profile.isResponsible = !negotiator.IsMultiPlay || profile.userSpid == negotiator.UserSPID;
                //ハンター登録
                this.battleMaster.EntryHunter(i, profile);
            }
            // Assignment replaces any earlier handlers; the menu starts disabled, and the pause
            // flag and abort type are reset before the battle runs.
            RpgUIManager.resourceBar.onOpenMenu = this.OpenMenuDialog;
            RpgUIManager.resourceBar.onCloseMenu = this.CloseMenuDialog;
            RpgUIManager.resourceBar.IsEnableMenu = false;
            negotiator.NeedAppPause = false;
            negotiator.AbortType = RpgNegotiator.AbortTypeEnum.ABORT_NONE;
        }
        /// <summary>
        /// Returns the player's own non-zero spid, else the first list entry with the same userId
        /// and a non-zero spid, else 0; e.g. an entry with spid 0 and userId 7 takes the spid of
        /// another userId 7 entry.
        /// </summary>
        uint GetUserSpid(Simulation.SimJsonBattlePlayerData userData, Simulation.SimJsonBattlePlayerData[] otherDatas)
        {
            if(userData.userSpid != 0)
            {
                return (uint)userData.userSpid;
            }
            foreach(var otherData in otherDatas)
            {
                if(otherData.userSpid != 0 && otherData.userId == userData.userId) {
                    return (uint)otherData.userSpid;
                }
            }
            return 0;
        }
        /// <summary>
        /// Validates each monster and preloads its base model and model in one pass, without
        /// waiting for downloads.
        /// </summary>
        void PreloadMonsterModel(Simulation.SimJsonBattleMonsterSet[] monsterSets)
        {
            foreach(var monsterSet in monsterSets)
            {
                for(int i = 0; i < monsterSet.monster.Length; ++i)
                {
                    Simulation.SimJsonBattleMonsterData monsterData = monsterSet.monster[i];
                    Data.MonsterData.Instance.Validate(monsterData);
                    ModelUtils.PreloadMonsterModel(monsterData.option.baseModel, monsterData.option.model, true);
                }
            }
        }
        /// <summary>
        /// For each monster's base model and model, a path the downloader tracks but has not yet
        /// downloaded gets a download request, then the iterator yields null until it reaches
        /// Downloaded. Untracked paths and empty names pass without waiting.
        /// </summary>
        IEnumerator LoadMonsterAssetBundle(Simulation.SimJsonBattleMonsterSet[] monsterSets)
        {
            foreach(var monsterSet in monsterSets)
            {
                for(int i = 0; i < monsterSet.monster.Length; ++i) {
                    //監視対象のアセット情報を取得し
                    Simulation.SimJsonBattleMonsterData monsterData = monsterSet.monster[i];
                    Data.MonsterData.Instance.Validate(monsterData);
                    if(!string.IsNullOrEmpty(monsterData.option.baseModel))
                    {
                        string path = Data.BattleResources.MonsterModelPath(monsterData.option.baseModel);
                        SysContentsDownloadStatus status = SysSingletonBase<SysContentsDownloader>.instance.GetMatchInfo(path);
                        if(status != null)
                        {
                            //ダウンロードしてなかったら。
                            if(status.state < SysContentsDownloadStatus.State.Downloaded)
                            {
                                status.requestDownload = true;
                            }
                            // Relies on every state before Downloaded having a lower enum value;
                            // each yield resumes at the next MoveNext.
                            while(status.state < SysContentsDownloadStatus.State.Downloaded)
                            {
                                yield return null;
                            }
                        }
                    }
                    //監視対象のアセット情報を取得し
                    if(!string.IsNullOrEmpty(monsterData.option.model))
                    {
                        string path = Data.BattleResources.MonsterModelPath(monsterData.option.model);
                        SysContentsDownloadStatus status = SysSingletonBase<SysContentsDownloader>.instance.GetMatchInfo(path);
                        if(status != null) {
                            //ダウンロードしてなかったら。
                            if(status.state < SysContentsDownloadStatus.State.Downloaded) {
                                status.requestDownload = true;
                            }
                            while(status.state < SysContentsDownloadStatus.State.Downloaded) {
                                yield return null;
                            }
                        }
                    }
                }
            }
        }
#endregion
    }
}
