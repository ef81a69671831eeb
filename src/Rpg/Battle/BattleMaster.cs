/*
 * Runs one multi-stage battle quest in a Unity scene, solo or networked. The constructor queues
 * coroutines that load the field, hunters and monsters, and builds the main stage sequence; the
 * caller then drives everything by calling Progress once per frame. Each frame steps that sequence
 * and, unless paused, the side tasks and InnerUpdate, which runs battler activities, states and
 * actions and drains the command queue after monsters and again after hunters. The Judge methods
 * compute outcomes on the client responsible for a battler and enqueue commands; in multiplayer,
 * queued commands are sent to the other clients, and received packets enqueue commands through
 * handlers registered per CommandId. Much state is shared through the BattleContext and
 * BattleRules singletons and through MonsterCommon, which holds one life pool for all monsters of
 * a stage.
 */
using UnityEngine;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using Dorbetor.BranetoDef;
using DRAROTEC;
using Simulation;
using Rpg.Battle;
using Rpg.Battle.Data;
using Rpg.Battle.Activity;
using Rpg.Battle.Command;
using Rpg.Battle.Widget;
using Rpg.Battle.Transition;
using Rpg.Battle.MicroThread;
using DalreNor;
using Vector3 = UnityEngine.Vector3;

namespace Rpg.Battle
{
	/// <summary>
	/// Besides owning the battlers, this class is itself the command queue: Enqueue creates
	/// commands, and DispatchCommandQueue pulls them back out with Dequeue.
	/// </summary>
	public class BattleMaster : CommandQueue, IDisposable, IBattleInfo
	{
		/// <summary>
		/// Stays Invalid until the main sequence ends. It becomes Win after the stage loop
		/// finishes, Lose on retire, abort or a disconnect dialog, and Skip when the first tutorial
		/// battle is skipped.
		/// </summary>
		public enum BattleResult
		{
			Invalid,
			Lose,
			Win,
			Skip
		}

		/// <summary>
		/// Each value is also the network data id for its command, and SetupCommandReceiver only
		/// registers a receiver when a class of the same name exists in Rpg.Battle.Command. Members
		/// after an explicit value count up from it, so MonsterDamage is 1001. Renaming, inserting
		/// or reordering members therefore changes the ids that every client must agree on.
		/// </summary>
		public enum CommandId
		{
			HunterDamage      = 1000,
			MonsterDamage,
			CaptureDamage,
			GearBurstDamage,
			HunterExtraDamage,
			MonsterExtraDamage,
			HunterCondition,
			MonsterCondition,
			HunterBuffStatus,
			MonsterBuffStatus,
			HunterClearCondition,
			MonsterClearCondition,
			HunterClearBuffStatus,
			MonsterClearBuffStatus,
			SubstituteMonsterDamage,
			SubstituteGearBurstDamage,
			QuestTimeControl,
			MonsterStayInfo,
			GearBurstAffect,
			HunterRebirth,
			MonsterMissDamage,

			HunterAttack       = 2000,
			HunterCounter,
			HunterGearBurst,
			HunterCombineGearBurstEntry,
			HunterCombineGearBurstClose,
			HunterGuard,
			HunterHolding,
			HunterRelease,
			HunterContinuousBegin,
			HunterContinuous,
			HunterContinuousEnd,
			HunterCapturedRequest,
			HunterCapturedResponse,

			MonsterAttack      = 3000,
			MonsterAffect,
			MonsterCapture,
			MonsterDownAttack,
			MonsterAngryBurst,

			ResetChainCombo	   = 4000,
			GearUp,

			StageClear         = 5000,
		}

		public RpgNegotiator Negotiator { get; private set; }
		public BattleJudgment Judgment { get; private set; }
		public BattleEffector Effector { get; private set; }
		public AffectDispatcher AffectDp { get; private set; }
		public BattleResult Result { get; private set;}
		public MonsterCommonStatus MonsterCommon { get; private set; }
		public Hunter[] HunterRankList { get; private set; }

		public IEnumerable<Battler> BattlerList { get { return _battlerDict.Values; } }

		public BattleFieldView FieldView { get; private set; }

		public Hunter MyOwnHunter { get; private set; }
		/// <summary>
		/// The rank is 1-based. It is 0 before any rank list exists, and also 0 when MyOwnHunter is
		/// missing from the list, because IndexOf then returns -1.
		/// </summary>
		public int MyOwnRank
		{
			get
			{
				return HunterRankList != null ? (Array.IndexOf(HunterRankList, MyOwnHunter) + 1) : 0;
			}
		}
		/// <summary>
		/// Setting the flag also switches the auto icon on the battle button, but only when that
		/// button exists.
		/// </summary>
		public bool isAutoBattle
		{
			get { return _isAutoBattle; }
			set
			{
				_isAutoBattle = value;

				var battleBtn = RpgUIManager.btlButton;
				if (battleBtn != null)
				{
					battleBtn.EnableAutoIcon(_isAutoBattle);
				}
			}
		}
		/// <summary>
		/// The first created monster stands in for the whole group: damage, buffs and the stage
		/// name are all read from or applied to it, while MonsterCommon keeps the shared life.
		/// </summary>
		public Monster LeaderMonster
		{
			get { return MonsterList.Length > 0 ? MonsterList[0] : null; }
		}

		public Transform FieldRoot
		{
			get { return FieldView != null ? FieldView.CachedTrans : null; }
		}

		/// <summary>
		/// The array cache is rebuilt only when its length differs from the list count. Hunters are
		/// only ever added, so a changed count is enough to notice new entries.
		/// </summary>
		public Hunter[] HunterList
		{
			get
			{
				if (hunters == null || hunters.Length != _hunterList.Count)
				{
					hunters = _hunterList.ToArray();
				}

				return hunters;
			}
		}

		/// <summary>
		/// This works the same way as HunterList. ClearMonsters sets the cache to null, which
		/// forces a rebuild even when the next stage has the same number of monsters as the last
		/// one.
		/// </summary>
		public Monster[] MonsterList
		{
			get
			{
				if (monsters == null || monsters.Length != _monsterList.Count)
				{
					monsters = _monsterList.ToArray();
				}

				return monsters;
			}
		}

		/// <summary>
		/// Besides sizing the lists, maxHunterCount is the offset for monster ids: EntryMonsterSet
		/// gives slot i the id maxHunterCount + i, so the first monster is id 4.
		/// </summary>
		const int maxHunterCount = 4;
		const int maxMonsterCount = 4;

		/// <summary>
		/// These are the sync keys handed to WaitForSync when a stage starts and when it ends, so
		/// all clients must use the same values.
		/// </summary>
		const int questStartKey = 1234;
		const int questEndKey = 5678;

		public string QuestName { get; private set; }
		public string Difficulty { get; private set; }

		/// <summary>
		/// While this is true, Progress does not advance NowQuestTime. It is true from
		/// construction, becomes false once a stage's fight begins, and is set back to true when
		/// the stage ends.
		/// </summary>
		public bool IsStoppedQuestTime { get; private set; }

		public bool IsPaused { get; private set; }
		public bool IsPlaying { get; private set; }
		public bool ShowTips { get; private set; }
		public bool IsAbort   { get; private set; }

		public bool IsRebirthSequence
		{
			get { return rebirthSeq != null; }
		}

		public bool IsContinueSequence
		{
			get { return continueSeq != null; }
		}

		/// <summary>
		/// Counts hunters whose status reports them alive; hunters still loading are not in
		/// HunterList, so they are not counted.
		/// </summary>
		public int AliveHunterNum
		{
			get
			{
				int count = 0;
				foreach (var hunter in HunterList)
				{
					if (hunter.Status.IsAlive)
					{
						count++;
					}
				}
				return count;
			}
		}

		public bool IsBackgroundDownLoad { get; set; }

		/// <summary>
		/// Holds one entry per stage, indexed by stage number minus one. It is allocated only when
		/// Context.isSendLog is set; while it is null, the metrics methods do nothing.
		/// </summary>
		BattleMaster.Metrics[]					metricses;

		/// <summary>
		/// Maps ids to both hunters and monsters. Dictionary.Add throws when an id is added twice,
		/// so hunter ids and monster ids must never overlap.
		/// </summary>
		Dictionary<int, Battler>				_battlerDict = new Dictionary<int, Battler>();
		List<Hunter>							_hunterList  = new List<Hunter>(maxHunterCount);
		List<Monster>							_monsterList = new List<Monster>(maxMonsterCount);
		Hunter[]								hunters;
		Monster[]								monsters;

		SimJsonTimeBonusData[]					timeBonusData;

		/// <summary>
		/// Built in the constructor and replaced by BuildAbortSequence when the connection fails.
		/// Progress sets it to null once it completes.
		/// </summary>
		IEnumerator                             mainSeq;
		/// <summary>
		/// taskList and questTaskList are both stepped on every unpaused frame; questTaskList is
		/// also emptied at the end of each stage. syncTaskList is stepped only by ProgressSyncTask,
		/// from inside the main sequence.
		/// </summary>
		List<IEnumerator>						taskList      = new List<IEnumerator>(20);
		List<IEnumerator>						questTaskList = new List<IEnumerator>(20);
		List<IEnumerator>						syncTaskList  = new List<IEnumerator>(8);
		RebirthSequence                         rebirthSeq;
		bool                                    isRetire;
		ContinueSequence                        continueSeq;

		/// <summary>
		/// Time in seconds over which the displayed chain combo counts up to its real value after
		/// an effect-triggering update.
		/// </summary>
		const float chainComboEffectTerm = 0.5f;
		GameObject 								indicator;
		int										chainComboTmpCount;
		float									chainComboEffectTime;

		/// <summary>
		/// Gates ExecActivity in InnerUpdate. It is off during stage intros and outros, so no new
		/// attacks are decided while a stage is not being fought.
		/// </summary>
		bool 									enableActivity;
		bool                                    _isAutoBattle;

		public BattleMaster(
			BattleJudgment judgment, Transform root,
			string questName, string difficulty, string bgTexture,
			SimJsonTimeBonusData[] timeBonusData
		)
		{
			if (Context.isSendLog)
			{
				this.metricses = new BattleMaster.Metrics[judgment.MaxStage];
			}

			// The iterator body does not run until the first MoveNext, which happens in Progress.
			// That is why building the sequence before the fields below are set is fine.
			this.mainSeq = BuildSequence(judgment);

			this.Result    = BattleResult.Invalid;
			this.ShowTips  = true;
			this.IsBackgroundDownLoad = false;

			this.Negotiator   = RpgNegotiator.instance;
			this.Judgment     = judgment;
			this.AffectDp     = new AffectDispatcher();
			this.QuestName    = questName;
			this.Difficulty   = difficulty;
			// A null argument becomes an empty array, so that later code can test Length and index
			// the array without null checks.
			this.timeBonusData = timeBonusData != null ? timeBonusData : new SimJsonTimeBonusData[0];

			// Whether the monster side is simulated on this client depends on whether this client
			// is the host.
			this.MonsterCommon = new MonsterCommonStatus(Negotiator.IsHostPlayer);

			{
				// Only the two settings below are made on the new fade; nothing here keeps a
				// reference to it.
				var simpleFade        = SimpleFade.Create();
				simpleFade.FadeOutTime = 0f;
				simpleFade.HoldPause   = true;
			}

			// Every CommandId is given a receive handler before the negotiator events are hooked
			// up, so packets that arrive early can already be turned into commands.
			SetupCommandReceiver(typeof(CommandId), "Rpg.Battle.Command");
			EntryNegotiatorHandler();

			BattleContext.Instance.Reset();

			RpgUIManager.resourceBar.Initialize();
			RpgUIManager.resourceBar.isLockBoard = true;
			IsStoppedQuestTime = true;

			// The field load is the first sync task. CreateHunter and CreateMonster poll
			// FieldView, so it does not matter in which order the sync tasks are stepped.
			this.syncTaskList.Add(CreateField(BattleResources.FieldModelPath(BattleRules.Instance.fieldName), root, bgTexture));
		}

		public IEnumerator CreateHUD(string assetPath)
		{
			var request = SysResourceLoader.Load(assetPath, true);
			while (request.isBusy)
				yield return null;

			if (request.prefab == null)
				yield break;
		}

		/// <summary>
		/// After the loader finishes, the prefab is instantiated under root. FieldView is taken
		/// from it, and the BattleEffector is added to the same object. If the prefab is null, the
		/// coroutine just ends and FieldView stays unset.
		/// </summary>
		public IEnumerator CreateField(string assetPath, Transform root, string bgTexture)
		{
			var request = SysResourceLoader.Load(assetPath, true);
			while (request.isBusy)
				yield return null;

			if (request.prefab == null)
				yield break;

			var go = request.prefab.InstantiateAsChild(root);
			this.FieldView = go.GetComponent<BattleFieldView>();
			this.FieldView.SetBGTexture(bgTexture);

			this.Effector  = go.AddComponent<BattleEffector>();
		}

		// Entry -------------------------------
		public void EntryHunter(int id, HunterProfile profile)
		{
			this.syncTaskList.Add(CreateHunter(id, profile));
		}

		public IEnumerator CreateHunter(int id, HunterProfile profile)
		{
			// Hunter positions come from FieldView, so this coroutine waits a frame at a time
			// until CreateField has set it.
			while (this.FieldView == null)
			{
				yield return null;
			}

			var isMale = profile.hunterData.gender == GameDef.GENDER_MALE;

			var asyncTask = ModelUtils.CreateHunterModelAsync(
				this.FieldView.GetHunterPos(profile.posId),
				profile.option.baseModel,
				ModelUtils.GetModelNameFromId(profile.hunterData.helmet.id, isMale),
				ModelUtils.GetModelNameFromId(profile.hunterData.armor.id, isMale),
				ModelUtils.GetModelNameFromId(profile.hunterData.gauntlet.id, isMale),
				ModelUtils.GetModelNameFromId(profile.hunterData.weapon.id),
				profile.hunterData.face,
				isMale);

			GameObject go = null;;
			// The model coroutine is stepped by hand, yielding one frame per step, until it yields
			// a GameObject. If it ends without yielding one, go stays null and only the assertion
			// below reports it.
			while (asyncTask.MoveNext())
			{
				go = asyncTask.Current as GameObject;
				if (go != null)
				{
					break;
				}

				yield return null;
			}

			if (go != null)
			{
				var status = new HunterStatus(profile);

				var view = go.AddComponent<HunterView>();
				view.SetupEffectNode(profile.option.effectNodes, view.EffectRoot);
				view.CachedTrans.localScale = BattleResources.Instance.hunterBaseScale * Vector3.one;

				var playerColors = BattleResources.Instance.playerColor;
				// The colour is picked from the palette by id modulo its length, so with four
				// colours id 5 gets colour index 1.
				view.MyColor     = playerColors[id % playerColors.Length];
				view.Prefix      = profile.option.animPrefix;
				view.Name        = profile.userName;

				var hunter = new Hunter(id, status, view);

				// Your own hunter gets the indicator and role 1. Any other hunter shows its
				// position number in multiplayer, or uses its position as its role in solo play.
				if (status.IsMyOwn)
				{
					view.CreateIndicator();
					view.Role = 1;
				}
				else
				{
					if (Negotiator.IsMultiPlay)
					{
						view.Number = profile.posId;
					}
					else
					{
						view.Role = profile.posId;
					}
				}

				// create info/target view
				if (status.IsMyOwn)
				{
					MyOwnHunter      = hunter;
					view.InfoScale   = 1.0f;
					view.IsEmphasis  = true;
				}
				else
				{
					view.InfoScale  = 0.8f;
					view.IsEmphasis = false;
				}

				// Only the client responsible for this hunter attaches activities that decide its
				// actions; on other clients it is moved only by received commands.
				if (status.IsResponsible)
				{
					SetupHunterActivity(hunter, status.Type);
				}

				hunter.AddExtraState();

				// gearburst icon
				foreach (GearType gearType in Enum.GetValues(typeof(GearType)))
				{
					var gbBaseData = profile.GetGearBaseData(gearType);
					var gbbBaseData = profile.GetGearBurstBaseData(gearType);

					if (gbBaseData != null && gbbBaseData != null)
					{
						var ie = view.SetupGearBurst(gearType, gbBaseData.gearBurstBattleName, gbBaseData.monsterId, gbBaseData.rarity);
						while (ie.MoveNext())
						{
							yield return null;
						}
					}
				}

				// The hunter is registered only after all of its setup is done, so half-built
				// hunters never appear in HunterList or GetBattler.
				this._battlerDict.Add(id, hunter);
				this._hunterList.Add(hunter);
			}

			SysDebug.Assert(go != null, string.Format("Cannot Create Hunter ID[{0}]", id));
		}

		public void EntryMonster(int id, int maxCount, MonsterProfile profile)
		{
			this.syncTaskList.Add(CreateMonster(id, maxCount, profile));
		}

		public IEnumerator CreateMonster(int id, int maxCount, MonsterProfile profile)
		{
			while (this.FieldView == null)
			{
				yield return null;
			}

			// Monsters are spaced evenly along the line between the field's two monster anchors.
			// With maxCount 3, posId 0 sits on the start anchor, posId 1 halfway and posId 2 on
			// the end anchor; a lone monster sits at the midpoint. The per-monster offset from its
			// data is added afterwards.
			var start = this.FieldView.GetMonsterPos(0);
			var end   = this.FieldView.GetMonsterPos(1);

			var parent = new GameObject() { name = "MonsterRoot" }.transform;
			parent.parent           = start;
			parent.localRotation    = Quaternion.identity;
			parent.localScale       = Vector3.one;
			if (maxCount > 1)
			{
				parent.position = start.position + (end.position - start.position) * ((float)profile.posId / (maxCount - 1));
			}
			else
			{
				parent.position = (start.position + end.position) * 0.5f;
			}

			var option      = profile.monsterData.option;
			parent.position += new Vector3(option.offsetX, option.offsetY, option.offsetZ);

			var asyncTask = ModelUtils.CreateMonsterModelAsync(parent, option.baseModel, option.model);

			GameObject go = null;;
			while (asyncTask.MoveNext())
			{
				go = asyncTask.Current as GameObject;
				if (go != null)
				{
					break;
				}

				yield return null;
			}

			if (go != null)
			{
				var status      = new MonsterStatus(profile, MonsterCommon);

				var view        = go.AddComponent<MonsterView>();
				view.SetupEffectNode(option.effectNodes, view.EffectRoot);
				view.SetupWeakNode(option.weakNodes, view.EffectRoot);

				var resources   = BattleResources.Instance;
				// A scale of zero or less in the data is treated as 1.
				var scale       = option.scale > 0f ? option.scale : 1f;
				view.CachedTrans.localScale = Vector3.one * (resources.monsterBaseScale * scale);
				view.Prefix     = option.animPrefix;

				var monster     = new Monster(id, status, view);

				// Only the client responsible for monsters, the host as set through MonsterCommon,
				// attaches the activity that decides monster actions.
				if (status.IsResponsible)
				{
					SetupMonsterActivity(monster);
				}

				monster.AddExtraState();

				_battlerDict.Add(id, monster);
				_monsterList.Add(monster);

				monster.SetState(this, "OnIdle");
			}

			SysDebug.Assert(go != null, string.Format("Cannot Create Monster ID[{0}]", profile.monsterData.monsterId));
		}

		// Manager -----------------------------
		public void ClearMonsters()
		{
			// Each monster's parent object is destroyed and its id is removed from the dictionary.
			// The list is cleared and the array cache is set to null so that MonsterList rebuilds
			// from the next stage's entries.
			foreach (var monster in _monsterList)
			{
				GameObject.Destroy(monster.View.ParentTrans.gameObject);
				this._battlerDict.Remove(monster.Id);
			}

			_monsterList.Clear();

			monsters = null;
		}

		public Battler GetBattler(int id)
		{
			Battler battler = null;

			// Returns null for an unknown id, so callers that cast the result must check for null.
			return _battlerDict.TryGetValue(id, out battler) ? battler : null;
		}

		public void ShowHunters(bool tf)
		{
			foreach (var hunter in HunterList)
			{
				hunter.View.Show(tf);
			}
		}

		public void Progress()
		{
			// The main sequence is stepped even while paused, which lets BuildSequence's own waits
			// on IsPaused and its dialogs keep moving.
			if (this.mainSeq != null && !this.mainSeq.MoveNext())
			{
				this.mainSeq = null;
			}

			if (!IsPaused)
			{
				// RemoveAll uses MoveNext as its predicate, so each task is stepped exactly once
				// per frame and is dropped on the step where it reports that it has finished.
				this.taskList.RemoveAll(q => !q.MoveNext());
				this.questTaskList.RemoveAll(q => !q.MoveNext());

				this.InnerUpdate();

				if (!IsStoppedQuestTime)
				{
					var context = BattleContext.Instance;
					// Time.deltaTime is scaled by Time.timeScale, so quest time also stands still
					// while Pause has the time scale at zero.
					context.NowQuestTime += Time.deltaTime;
				}
			}
		}

		public void Pause()
		{
			// Pausing is only allowed in solo play, because stopping time on one client would
			// break sync with the others.
			if (!Negotiator.IsMultiPlay)
			{
				if (!this.IsPaused)
				{
					Time.timeScale  = 0.0f;
					this.IsPaused = true;
				}
			}
		}

		public void Resume()
		{
			if (this.IsPaused)
			{
				// Resume always sets the time scale back to 1, not to whatever it was before the
				// pause.
				Time.timeScale  = 1.0f;
				this.IsPaused = false;
			}
		}

		public void Retire()
		{
			// Both flags are read by the stage loop in BuildSequence, which then leaves the stage.
			// In multiplayer, the round result is also sent to the other clients before
			// disconnecting.
			this.isRetire = true;
			this.IsAbort	= true;
			if ( this.Negotiator.IsMultiPlay )
			{
				BattleContext context = BattleContext.Instance;
				context.SetRoundResult( 4 );
				this.Negotiator.SendRoundResult( this.Judgment.NowStage,
												 4,
												 (int)context.RoundStartTime,
												 (int)context.NowQuestTime );
				this.Negotiator.Disconnect();
			}
		}

		public void AdjustQuestTime(float adjustTime)
		{
			var context = BattleContext.Instance;
			// This replaces the quest time outright; it does not add to it.
			context.NowQuestTime = adjustTime;
		}

		public void EntryTask(IEnumerator task)
		{
			this.taskList.Add(task);
		}

		public void EntryQuestTask(IEnumerator task)
		{
			this.questTaskList.Add(task);
		}

		public void ApplyHunterDamage(Monster monster, Hunter hunter, int life, int damage, bool isGuard = false, bool isJustGuard = false)
		{
			var context   = BattleContext.Instance;
			var myStatus = hunter.Status;

			// A just guard is applied as its own damage type. Guard statistics go up only when
			// isGuard is set, and a just guard is scored with scorePerJustGuard instead of
			// scorePerGuard.
			hunter.ApplyDamage(this, monster, life, damage, isJustGuard ? DamageType.JustGuard : DamageType.Normal);
			myStatus.DamageCount += damage;
			if (isGuard)
			{
				myStatus.TotalGuardNum += 1;

				var rule = BattleRules.Instance;
				myStatus.TotalGuard    += isJustGuard ? rule.scorePerJustGuard : rule.scorePerGuard;
			}

			// For your own hunter, each hit counts in exactly one bucket: just guard, then guard,
			// otherwise a failure, and only a failure fires the tutorial trigger.
			if (myStatus.IsMyOwn)
			{
				context.TotalTakeDamage += damage;

				if (isJustGuard)
				{
					context.JustGuardSuccessNum += 1;
				}
				else if (isGuard)
				{
					context.GuardSuccessNum += 1;
				}
				else
				{
					context.GuardFailureNum += 1;
					TutorialEventHandler.Trigger(TutorialEventTrigger.ApplyHunterDamage);
				}
			}
		}

		public void ApplyMonsterDamage(Hunter hunter, int life, int damage, int addStun, int addGb)
		{
			var context   = BattleContext.Instance;

			// All monsters share one damage total and one life pool. The hit is shown on the
			// leader, whichever monster was aimed at.
			MonsterCommon.DamageCount += damage;
			if (LeaderMonster != null)
			{
				LeaderMonster.ApplyDamage(this, life, damage, DamageType.Normal);
			}

			var myStatus = hunter.Status;
			myStatus.TotalDamage        += damage;	// for Result!
			myStatus.TotalStun          += addStun;
			++myStatus.TotalCombo;						// for Result!

			// The same gauge gain is added to each of the four gear types.
			myStatus.AddBurstGauge(GearType.Weapon, addGb);
			myStatus.AddBurstGauge(GearType.Helmet, addGb);
			myStatus.AddBurstGauge(GearType.Armor, addGb);
			myStatus.AddBurstGauge(GearType.Gauntlet, addGb);

			if (hunter.Status.IsMyOwn)
			{
				// Metrics, context totals and the tutorial trigger are updated only for your own
				// hunter, so each client records only its own player's damage.
				MetricsMonsterDamage(damage);

				context.TotalGiveDamage += damage;	// for Result!
				if (context.MaxApplyDamage < damage)
				{
					context.MaxApplyDamage = damage;	// for Result!
				}

				if (hunter.Status.ComboCount == 0)
				{
					TutorialEventHandler.Trigger(TutorialEventTrigger.ApplyMonsterDamage);
				}
			}
		}

		public void ApplyMonsterGearBurstDamage(Hunter hunter, int life, int damage, int multiple, uint joinerIds)
		{
			var context   = BattleContext.Instance;

			MonsterCommon.DamageCount += damage;
			if (LeaderMonster != null)
			{
				LeaderMonster.ApplyDamage(this, life, damage, DamageType.Normal);
			}

			// For a combined burst, the damage credited to hunters is split into equal parts.
			// joinerIds holds one id plus one per byte, lowest byte first. For example, with
			// damage 900, multiple 3, attacker id 0 and joinerIds 0x0201, each part is 300: id 0
			// is credited 600 because it is the attacker, and id 1 is credited 300. Integer
			// division loses any remainder, so 1000 split three ways credits 999.
			if (multiple > 1)
			{
				int surviverDamage  = damage / multiple;
				for (int i = 0; i < multiple - 1; ++i)
				{
					// A zero byte gives id -1, for which GetBattler returns null, so no hunter is
					// credited for that byte.
					int id = (int)(joinerIds & 0xFF) - 1;

					if (joinerIds >= 0)
					{
						var targetHunter = GetBattler(id) as Hunter;
						if (targetHunter != null)
						{
							if (id == hunter.Id)
							{
								targetHunter.Status.TotalDamage += surviverDamage * 2;
							}
							else
							{
								targetHunter.Status.TotalDamage += surviverDamage;
							}
						}
					}
					// Shifting by eight bits brings the next joiner's byte into the low position
					// for the next pass.
					joinerIds >>= 8;
				}
			}
			else
			{
				hunter.Status.TotalDamage += damage;
			}

			if (hunter.Status.IsMyOwn)
			{
				context.TotalGiveDamage += damage;	// for Result!
				if (context.MaxApplyDamage < damage)
				{
					context.MaxApplyDamage = damage;	// for Result!
				}
			}
		}

		public void ApplySubstituteMonsterDamage(Hunter hunter, int damage)
		{
			var context   = BattleContext.Instance;
			MonsterCommon.DamageCount += damage;
			if (LeaderMonster != null)
			{
				// A substituted hit never reaches ApplyDamage; it is passed to the leader's
				// Substitute condition flag with the damage as a parameter.
				LeaderMonster.ConditionFlag.SendMessage(Monster.ConditionFlagFactor.Substitute, this, LeaderMonster, damage);
			}

			if (hunter.Status.IsMyOwn)
			{
				context.TotalGiveDamage += damage;	// for Result!
				if (context.MaxApplyDamage < damage)
				{
					context.MaxApplyDamage = damage;	// for Result!
				}
			}
		}

		public void UpdateChainCombo(int comboCount, bool withEffect = false)
		{
			// When the effect is requested and no count-up is running, the current count becomes
			// the starting point. The timer is restarted at chainComboEffectTerm either way, and
			// InnerUpdate then animates the number up to the real count.
			if (withEffect)
			{
				if (chainComboEffectTime <= 0f)
					chainComboTmpCount = Judgment.ChainComboCount;
				chainComboEffectTime = chainComboEffectTerm;
				Effector.ShowGearUpEffect();
			}

			// The client responsible for monsters already raised the count in JudgeHunterAttack.
			// Every other client takes the count it was sent.
			if ( !MonsterCommon.IsResponsible)
			{
				Judgment.ChainComboCount = comboCount;
			}
			Judgment.ChainComboGearCount = RpgComboTable.GetGearCount(Judgment.ChainComboCount);

			// While a count-up is running, InnerUpdate owns the combo display, so it is not set
			// here.
			if (chainComboEffectTime <= 0f)
				RpgUIManager.comboCtrl.SetCombo(Judgment.ChainComboCount, Judgment.ChainComboGearCount);
			BattleContext context = BattleContext.Instance;
			// The maximum is tracked from the count passed in, not from Judgment.ChainComboCount.
			if (context.MaxChainComboCount < comboCount)
			{
				context.MaxChainComboCount = comboCount;
			}
		}

		/// <summary>
		/// Besides zeroing the counts, this stops any running count-up animation and clears the
		/// display at once.
		/// </summary>
		public void ResetChainCombo()
		{
			Judgment.ChainComboCount     = 0;
			Judgment.ChainComboGearCount = 0;
			chainComboTmpCount = 0;
			chainComboEffectTime = 0;
			RpgUIManager.comboCtrl.SetCombo(0, 0);
		}

		/// <summary>
		/// This runs only on the client responsible for the target, and only while the target is
		/// alive. The damage is clamped to at least 1 and at most the cap, so 0 becomes 1. The life
		/// sent along is the predicted value after the hit, because hunter state is not synced
		/// separately. A null affecter is sent as id -1.
		/// </summary>
		public void JudgeHunterDamage(Battler affecter, Hunter target, DamageType damageType, int damage)
		{
			if (!target.Status.IsResponsible)
				return;

			if (target.Status.IsAlive)
			{
				var rule = BattleRules.Instance;
				int cap = rule.hunterDamageTakenCap;

				switch (damageType)
				{
				case DamageType.Poison:
					// The poison cap replaces the general cap only when it is set above zero.
					if (rule.hunterPoisonDamageMax > 0)
						cap = rule.hunterPoisonDamageMax;
					break;
				}

				var extraDamage = Enqueue<HunterExtraDamage>();

				extraDamage.AffecterId  = (affecter != null ? affecter.Id : -1);
				extraDamage.TargetId    = target.Id;
				damage = Mathf.Clamp(damage, 1, cap);
				extraDamage.Damage      = damage;
				extraDamage.Life        = Mathf.Max(0, target.Status.Life - damage);
				extraDamage.DamageType   = damageType;
				extraDamage.State     = -1;
				extraDamage.Execute(this);
			}
		}

		/// <summary>
		/// The sent life is capped at MaxLife: with life 80, max 100 and a heal of 50, 100 is sent.
		/// The heal amount itself is not clamped.
		/// </summary>
		public void JudgeHunterHeal(Battler affecter, Hunter target, int life)
		{
			if (!target.Status.IsResponsible)
				return;

			if (target.Status.IsAlive)
			{
				var extraDamage = Enqueue<HunterExtraDamage>();

				extraDamage.AffecterId  = (affecter != null ? affecter.Id : -1);
				extraDamage.TargetId    = target.Id;
				extraDamage.Damage      = life;
				extraDamage.Life        = Mathf.Min(target.Status.Life + life, target.Status.MaxLife);
				extraDamage.DamageType   = DamageType.Heal;
				extraDamage.State     = -1;
				extraDamage.Execute(this);
			}
		}

		/// <summary>
		/// This mirrors JudgeHunterDamage against the shared MonsterCommon pool, and has no target
		/// id because all monsters share one life.
		/// </summary>
		public void JudgeMonsterDamage(Battler affecter, DamageType damageType, int damage)
		{
			if (!MonsterCommon.IsResponsible)
				return;

			if (MonsterCommon.IsAlive)
			{
				var rule = BattleRules.Instance;
				int cap = rule.monsterDamageTakenCap;

				switch (damageType)
				{
				case DamageType.Poison:
					if (rule.monsterPoisonDamageMax > 0)
						cap = rule.monsterPoisonDamageMax;
					break;
				}

				var extraDamage = Enqueue<MonsterExtraDamage>();

				extraDamage.AffecterId  = (affecter != null ? affecter.Id : -1);

				// Monster의 상태는 별로도 동기화하지 않으므로 기대값으로 설정
				damage = Mathf.Clamp(damage, 1, cap);
				extraDamage.Damage      = damage;
				extraDamage.Life        = Mathf.Max(0, MonsterCommon.Life - damage);

				extraDamage.DamageType   = damageType;
				extraDamage.Execute(this);
			}
		}

		/// <summary>
		/// Like JudgeHunterHeal, the sent life is capped at MonsterCommon.MaxLife.
		/// </summary>
		public void JudgeMonsterHeal(Battler affecter, int life)
		{
			if (!MonsterCommon.IsResponsible)
				return;

			if (MonsterCommon.IsAlive)
			{
				var extraDamage = Enqueue<MonsterExtraDamage>();

				extraDamage.AffecterId  = (affecter != null ? affecter.Id : -1);

				// Monster의 상태는 별로도 동기화하지 않으므로 기대값으로 설정
				extraDamage.Damage      = life;
				extraDamage.Life        = Mathf.Min(MonsterCommon.Life + life, MonsterCommon.MaxLife);

				extraDamage.DamageType   = DamageType.Heal;
				extraDamage.Execute(this);
			}
		}

		/// <summary>
		/// This runs only on the client that simulates monsters, and only while the monster pool is
		/// alive and a leader exists. It rolls blind misses and criticals, computes damage, stun
		/// and anger, and splits counter hearts. It then enqueues either a substitute hit or a full
		/// MonsterDamage command. Status ailment abilities are attempted at the end for every hit
		/// that got past the early returns.
		/// </summary>
		public void JudgeHunterAttack(Hunter hunter, BiAttackData.HitInfo hitInfo, int damageRate, int addStun, int addAngry, int addGb, int heartNum, int heartInfo, int criticalRate, bool isSpAttack, bool isMaxGrade)
		{
			if (!MonsterCommon.IsResponsible || !MonsterCommon.IsAlive)
				return;

			var monster = LeaderMonster;
			if (monster == null)
				return;

			var rule       = BattleRules.Instance;
			var context    = BattleContext.Instance;
			var myStatus  = hunter.Status;

			// While the Substitute flag is set, the hit lands on the substitute, so the checks for
			// invincibility, hittability and being on the ground are skipped.
			var isCounter = monster.ConditionFlag.Check(Monster.ConditionFlagFactor.Substitute);
			if (!isCounter)
			{
				if (monster.Status.IsInvincible || !monster.Status.IsHitAttack || !monster.Status.IsGround)
					return;
			}

			var attrDmg     = AttrDamageType.None;
			var humPower    = Judgment.GetPower4MonsterAttribute(hunter, monster.Attribute, out attrDmg);

			int tmpDamage   = 0;
			var isCritical      = false;
			var isReduceAura    = false;

			// A blind hunter misses when the roulette roll passes the blind effect value. A miss
			// is marked with damage -1 and skips every damage step below.
			if (hunter.Condition.Check(Hunter.ConditionFactor.Blind) &&
				Judgment.DecideWithRoulette(Judgment.PlayRoulette(), hunter.Condition.GetEffectValue(Hunter.ConditionFactor.Blind)))
			{
				tmpDamage = -1;
			}
			else
			{
				criticalRate += hunter.Ability.Affect(this, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_CRITICAL_UP, AbilityConditionDef.ABILITY_COND_GIVE_DAMAGE, criticalRate);
				// Special attacks never crit. The crit rate already includes any ability bonus
				// added on the line before.
				isCritical  = !isSpAttack &&
					          Judgment.DecideWithRoulette(Judgment.PlayRoulette(), criticalRate);
				// The hit-info rate is scaled by damageRate as a percentage, so rate 120 with
				// damageRate 50 gives 60.
				tmpDamage   = Judgment.CalcMonsterDamage(hunter, monster, humPower, hitInfo.rate * damageRate / 100, isCritical);
				isReduceAura = DispatchMonsterAura(monster, hunter, ref tmpDamage);
				// The ability's extra-damage value is applied as a percentage on top of the damage
				// after the aura, and the result is then clamped to between 1 and the monster cap.
				tmpDamage   = tmpDamage * (100 + hunter.Ability.Affect(this, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_EXTRA, AbilityConditionDef.ABILITY_COND_GIVE_DAMAGE, tmpDamage)) / 100;
				tmpDamage   = Mathf.Clamp(tmpDamage, 1, rule.monsterDamageTakenCap);
			}

			if (isCounter)
			{
				// Unlike the MonsterDamage branch, this command is only enqueued here and is
				// carried out later by DispatchCommandQueue.
				var damageCommand = Enqueue<SubstituteMonsterDamage>();

				damageCommand.AttackerId  = hunter.Id;
				damageCommand.Damage      = tmpDamage;
			}
			else
			{
				var damageCommand = Enqueue<MonsterDamage>();

				damageCommand.AttackerId = hunter.Id;
				damageCommand.Damage     = tmpDamage;
				damageCommand.Life       = Mathf.Max(0, MonsterCommon.Life - tmpDamage);	// Monster의 상태는 별로도 동기화하지 않으므로 미리 감소
				damageCommand.AttrDamage = attrDmg;
				damageCommand.IsCritical = isCritical;
				damageCommand.IsReduceAura = isReduceAura;
				damageCommand.ComboCount = myStatus.ComboCount;
				damageCommand.IsSpAttack   = isSpAttack;
				damageCommand.IsArmor    = monster.Status.IsArmor || monster.Condition.Check(Monster.ConditionFactor.Armor);
				damageCommand.IsMaxGrade   = isMaxGrade;
				damageCommand.State   = Judgment.SelectWithRoulette(new [] { hitInfo.downRate, hitInfo.shrinkRate });

				// Stun is first raised by the ability's enhance percentage and then reduced by the
				// monster's tolerance, but never below 1. For example, 20 with +50% gives 30, and
				// a tolerance of 40 then gives 18. Anger uses the same tolerance formula with its
				// own tolerance.
				addStun  = addStun  * (100 + hunter.Ability.Affect(this, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_ENHANCE, AbilityConditionDef.ABILITY_COND_GIVE_STUNRATE, addStun)) / 100;
				addStun  = Mathf.Max(1, addStun * (100 - monster.StunTolerance) / 100);
				addAngry = Mathf.Max(1, addAngry * (100 - monster.AngryTolerance) / 100);

				damageCommand.AddStun = addStun;
				damageCommand.AddGb   = addGb;

				// The anger gauge drains at reduceAngryGaugePer per second, counted from
				// ReduceAngryStartTime. For example, with an estimate of 30, a rate of 2 and 10
				// seconds elapsed, 20 has drained; adding 5 makes the estimate 35, and 15 is sent.
				// Once the drain reaches the estimate, counting restarts now from just this hit's
				// anger.
				var tmp       = context.NowQuestTime - MonsterCommon.ReduceAngryStartTime;
				var reduceAngry = (int)(rule.reduceAngryGaugePer * tmp);
				if (reduceAngry >= MonsterCommon.EstimateAngryRate)
				{
					// no reduce
					MonsterCommon.ReduceAngryStartTime = context.NowQuestTime;
					MonsterCommon.EstimateAngryRate = addAngry;
					damageCommand.AngryRate  = addAngry;
				}
				else
				{
					MonsterCommon.EstimateAngryRate += addAngry;
					damageCommand.AngryRate  = MonsterCommon.EstimateAngryRate - reduceAngry;
				}
				damageCommand.StunRate   = MonsterCommon.StunRate + addStun;		// Monster의 상태는 별로도 동기화하지 않으므로 미리 증가
				// ヒットストップ 중에 다운 상태가 끝나서 ProceedTime()에서 스턴 계산이 되는 경우
				// 몬스터가 처음으로 얻은 스턴은 스턴 상태가 되지 않지만 두번째 이후는 스턴이 적용됨.
				// 이 불일치를 해결함
				damageCommand.IsStun  = monster.Condition.IsInactive(Monster.ConditionFactor.Stun) &&
									 !(MonsterCommon.StunRate < rule.stunGaugeMax);

				// A hit counts as weak-point damage while the monster is in either weak-point
				// sub-action.
				var isWeakDamage = (monster.Status.SubAction == MonsterActionDef.MONSTER_SUBACTION_WEAKPOINT ||
								   monster.Status.SubAction == MonsterActionDef.MONSTER_SUBACTION_WEAKPOINT_CHANCE);
				damageCommand.IsWeakDamage = isWeakDamage;

				if (damageCommand.Damage >= 0)
				{
					// ミスはコンボ数に含めない
					Judgment.ChainComboCount++;
				}
				damageCommand.ChainComboCount = Judgment.ChainComboCount;

				var orderAtkId      = monster.Status.OrderAttackId;
				var atkCount        = monster.Status.OrderAttackCount;
				var actOrder  = monster.Status.OrderAttackData.GetActionOrderParam(orderAtkId, atkCount);

				// While the monster is in any of these disabling conditions, its sub-action is
				// sent as none, unless the hit is weak-point damage. An action type is sent only
				// with a real sub-action and a matching order parameter.
				if ((monster.Condition.Check(Monster.ConditionFactor.Struggle) || monster.Condition.Check(Monster.ConditionFactor.StruggleOut) ||
					monster.Condition.Check(Monster.ConditionFactor.Stun) ||
					monster.Condition.Check(Monster.ConditionFactor.Sleep) ||
					monster.Condition.Check(Monster.ConditionFactor.Flames) ||
					monster.Condition.Check(Monster.ConditionFactor.Freeze) ||
					monster.Condition.Check(Monster.ConditionFactor.Bind) ||
					monster.Condition.Check(Monster.ConditionFactor.Shock)) &&
					!isWeakDamage)
				{
					damageCommand.SubAction = MonsterActionDef.MONSTER_SUBACTION_NONE;
				}
				else
				{
					damageCommand.SubAction = monster.Status.SubAction;
				}

				if (damageCommand.SubAction != MonsterActionDef.MONSTER_SUBACTION_NONE && actOrder != null)
				{
					damageCommand.ActionType = actOrder.actionType;
				}
				else
				{
					damageCommand.ActionType = 0;
				}

				damageCommand.Roulette = Judgment.PlayRoulette();

				damageCommand.ClearHeartNum();
				if (heartNum > 0)
				{
					// 大ダメージのカウンターを喰らったらいろいろと怖い……
					TutorialEventHandler.Trigger(TutorialEventTrigger.CounterAttack);
					// The heart count is raised by the ability only if that yields more than the
					// original. The count is then split among living hunters: walking from the
					// last one down to index 1, each takes a random share from 0 up to one less
					// than what remains, and index 0 takes the rest. For example, 5 hearts and
					// three hunters might split 2, 1, 2, and the shares always add up to heartNum.
					heartNum            = Mathf.Max(hunter.Ability.Affect(this, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_MORE_HEART_NUM, AbilityConditionDef.ABILITY_COND_COUNTER_HIT, heartNum), heartNum);
					List<Hunter> _aliveHunterList = new List<Hunter>(HunterList.Length);
					foreach (var _hunter in HunterList)
					{
						if (_hunter.Status.IsAlive)
							_aliveHunterList.Add(_hunter);
					}
					if (_aliveHunterList.Count > 0)
					{
						int i = _aliveHunterList.Count - 1;
						for (; i > 0; i--)
						{
							int killCapacity = UnityEngine.Random.Range(0, heartNum);
							heartNum -= killCapacity;
							damageCommand.SetHeartNum(_aliveHunterList[i].Id, killCapacity);
						}
						damageCommand.SetHeartNum(_aliveHunterList[i].Id, heartNum);
					}
				}
				BiAttackData.ComboInfo comboData = myStatus.BiAttackData.GetCombo(myStatus.BiAttackIndex);
				BiAttackData.OptionInfo option = myStatus.BiAttackData.GetOption(myStatus.FirstComboCount);
				if (comboData != null && option != null)
				{
					if (isWeakDamage && heartInfo > 0)
					{
						// Weak-point hearts are the combo's addHeart scaled by the option's
						// percentage.
						var mstHeart = comboData.addHeart * option.addHeartRate / 100;
						damageCommand.SetWeakHeartNum(mstHeart);
					}
					bool isWeaponAffect = false;
					if (tmpDamage > 0)	// ミスの時は[WeaponAffect]失効
					{
						SimJsonGearAffectBaseData affect = myStatus.Profile.weaponAffectBaseData;
						if (affect != null)
						{
							var param = myStatus.BiAttackData.GetParam(comboData.actionType);
							if (param != null && param.specialType == BiAttackData.SpecialType.Affect)
							{
								var _affect            = new SimJsonAffectParamData();
								_affect.affectId       = affect.parameter.affectId;
								// Rate and value are scaled by the option as percentages, for
								// example 40 * 50 / 100 = 20. Time is multiplied by the option
								// directly, without dividing.
								_affect.affectRate     = affect.parameter.affectRate  * option.affectRate / 100;
								_affect.affectTime     = affect.parameter.affectTime  * option.affectTime;
								_affect.affectValue    = affect.parameter.affectValue * option.affectValue / 100;
								SysDebug.Log("Weapon Affect ID :" + _affect.affectId);
								SysDebug.Log(string.Format("Weapon Affect Rate {0} = {1} * {2} / 100", _affect.affectRate, affect.parameter.affectRate, option.affectRate));
								SysDebug.Log(string.Format("Weapon Affect Time {0} = {1} * {2}", _affect.affectTime, affect.parameter.affectTime, option.affectTime));
								SysDebug.Log(string.Format("Weapon Affect Value {0} = {1} * {2} / 100", _affect.affectValue, affect.parameter.affectValue, option.affectValue));
								AffectDp.Dispatch(this, hunter, monster, Judgment.PlayRoulette(), _affect);
								isWeaponAffect = true;
							}
						}
					}
					damageCommand.IsAffect = isWeaponAffect;
				}
				else
				{
					damageCommand.IsAffect = false;
				}

				damageCommand.Execute(this);
			}

			// Each status-ailment ability gets its own chance. This happens for substitute hits
			// and blind misses too, as long as the attack passed the early returns.
			hunter.Ability.Affect(this, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_POISON, AbilityConditionDef.ABILITY_COND_GIVE_DAMAGE);
			hunter.Ability.Affect(this, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_BLIND, AbilityConditionDef.ABILITY_COND_GIVE_DAMAGE);
			hunter.Ability.Affect(this, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_WEAK, AbilityConditionDef.ABILITY_COND_GIVE_DAMAGE);
			hunter.Ability.Affect(this, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_STUN, AbilityConditionDef.ABILITY_COND_GIVE_DAMAGE);
			hunter.Ability.Affect(this, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_FLAMES, AbilityConditionDef.ABILITY_COND_GIVE_DAMAGE);
			hunter.Ability.Affect(this, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_FREEZE, AbilityConditionDef.ABILITY_COND_GIVE_DAMAGE);
			hunter.Ability.Affect(this, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_BIND, AbilityConditionDef.ABILITY_COND_GIVE_DAMAGE);
			hunter.Ability.Affect(this, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_SLEEP, AbilityConditionDef.ABILITY_COND_GIVE_DAMAGE);
			hunter.Ability.Affect(this, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_SHOCK, AbilityConditionDef.ABILITY_COND_GIVE_DAMAGE);

			// チュートリアル用
			if (hunter.Status.IsMyOwn)
			{
				if (!isSpAttack && hunter.Status.ComboCount == 2)
				{
					TutorialEventHandler.Trigger(TutorialEventTrigger.Attack3Times);
				}
				if (!isSpAttack && hunter.Status.ComboCount == 4)
				{
					TutorialEventHandler.Trigger(TutorialEventTrigger.Attack5Times);
				}

				if (isSpAttack)
				{
					if (hunter.Status.ComboCount >= 1)
					{
						TutorialEventHandler.Trigger(TutorialEventTrigger.ApplyRengekiSpAttack);
					}
					if (hunter.Status.ComboCount == 0)
					{
						TutorialEventHandler.Trigger(TutorialEventTrigger.ApplySpAttack);
					}
				}
			}
		}

		/// <summary>
		/// The gear burst is resolved on the client that simulates monsters. It needs gear burst
		/// data for this gear type and, for damage, a living, hittable leader or an active
		/// Substitute flag. Status effects can apply even without damage, when a condition flag in
		/// the data allows it.
		/// </summary>
		public void JudgeGearBurst(Hunter hunter, GearType gearType, int multiple, uint joinerIds)
		{
			var gbBaseData = hunter.Status.Profile.GetGearBurstBaseData(gearType);
			if (gbBaseData == null)
				return;

			if (!MonsterCommon.IsResponsible)
				return;

			var rule = BattleRules.Instance;

			int _damageTotal    = 0;
			var _isDamaged      = false;

			if (MonsterCommon.IsAlive)
			{
				var monster = LeaderMonster;
				if (monster == null)
					return;

				var isCounter = monster.ConditionFlag.Check(Monster.ConditionFlagFactor.Substitute);
				if (isCounter || !monster.Status.IsInvincible && monster.Status.IsGround && monster.Status.IsHitAttack)
				{
					_isDamaged = true;
				}

				if (_isDamaged)
				{
					var isReduceAura    = false;
					// A damage expression of NONE sends -1, the miss marker. Otherwise
					// CalcDamageExp gives a base value and two flags. If the first flag is false,
					// the total stays 0 and the burst counts as not having damaged.
					if (gbBaseData.damageExp != DamageExpDef.DAMAGE_EXP_NONE)	// Special と Heal は Skip
					{
						bool _isCrt, _isHeal;

						var _tmpDamage  = Judgment.CalcDamageExp(out _isCrt, out _isHeal, hunter, monster, gbBaseData.damageExp, gbBaseData.param1, gbBaseData.param2, gbBaseData.param3, gbBaseData.param4, multiple > 1);
						if (_isCrt)
						{
							// A monster with the Article property flag always takes exactly 1 from
							// a burst.
							if ((monster.Status.Profile.monsterData.option.propertyFlag & (uint)Data.MonsterData.PropertyFlag.Article) != 0)
							{
								_damageTotal = 1;
							}
							else
							{
								// The base value is multiplied by the number of joiners. A heal
								// result is used as is; otherwise it goes through the attribute
								// and aura calculations before the ability bonus and the clamp.
								_tmpDamage *= multiple;
								if (_isHeal)
								{
									_damageTotal = _tmpDamage;
								}
								else
								{
									var attrDmg = Judgment.GetAttributeAffinity(gbBaseData.property, monster.Attribute);

									_damageTotal = Judgment.CalcGearBurstDamage(hunter, monster, _tmpDamage, attrDmg);
									isReduceAura = DispatchMonsterAura(monster, hunter, ref _damageTotal);
								}
								// 攻撃力補正は全てのダメージが計算し終わってから補正する
								_damageTotal = _damageTotal * (100 + hunter.Ability.Affect(this, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_EXTRA, AbilityConditionDef.ABILITY_COND_GIVE_DAMAGE, _damageTotal)) / 100;
								// ギアバーストのダメージ上限はフィールドで変える可能性がある
								var cap = gbBaseData.damageMax > 0 ? gbBaseData.damageMax : rule.monsterDamageTakenCap;
								_damageTotal = Mathf.Clamp(_damageTotal, 1, cap);
							}
						}

						if (_damageTotal == 0)
						{
							_isDamaged = false;
						}
					}
					else
					{
						_damageTotal = -1;	//for Miss
					}

					if (isCounter)
					{
						// A substitute burst is only enqueued. Clearing _isDamaged means that only
						// the condition flags can still cause the affect command below.
						var substitute = Enqueue<SubstituteGearBurstDamage>();
						substitute.GearBurstId = gbBaseData.id;
						substitute.AttackerId  = hunter.Id;
						substitute.Damage      = _damageTotal;

						_isDamaged = false;
					}
					else
					{
						var gbDmg = Enqueue<GearBurstDamage>();
						gbDmg.GearBurstId = gbBaseData.id;
						gbDmg.AttackerId  = hunter.Id;
						gbDmg.Damage      = _damageTotal;
						gbDmg.Life        = Mathf.Max(0, MonsterCommon.Life - _damageTotal);
						gbDmg.Multiple    = multiple;
						gbDmg.JoinerIds   = joinerIds;
						gbDmg.IsReduceAura  = isReduceAura;
						// The consumption is computed from the same expression and parameters as
						// the damage and sent along with it.
						gbDmg.Consumption = Judgment.CalcConsumption(hunter, monster, gbBaseData.damageExp, gbBaseData.param1, gbBaseData.param2, gbBaseData.param3, gbBaseData.param4);
						gbDmg.Execute(this);

						SysDebug.Log(string.Format("Combine GearBurst : {0} Multi", multiple));
					}
				}
			}

			// Affect is enqueued when either affect slot is set and the burst either damaged or
			// has a condition flag. The roulette is drawn from 1 to 9999, because the int form of
			// Random.Range never returns its upper bound.
			if (gbBaseData.affect1.affectId != 0 || gbBaseData.affect2.affectId != 0)
			{
				if (_isDamaged || gbBaseData.condFlag1 > 0 || gbBaseData.condFlag2 > 0)
				{
					var affect = Enqueue<GearBurstAffect>();
					affect.GearBurstId = gbBaseData.id;
					affect.AttackerId  = hunter.Id;
					affect.Roulette    = UnityEngine.Random.Range(1, 10000);
					affect.IsDamaged   = _isDamaged;
				}
			}
		}

		/// <summary>
		/// This runs only on the client responsible for the hunter. It returns the damage that was
		/// sent, which can be 0 when nothing landed and -1 on a blind miss.
		/// </summary>
		public int JudgeMonsterAttack(Monster monster, Hunter hunter, SimJsonMonsterAttackHitInfo hitInfo, int roulette, int attackNo = 0, bool isForce = false)
		{
			var myStatus = hunter.Status;

			if (!myStatus.IsResponsible || !myStatus.IsAlive)
				return 0;

			var rule = BattleRules.Instance;

			// コンバート先
			var isCounter = String.Equals (hunter.NowState, "OnCounter");
			var damageCommand = Enqueue<HunterDamage>();
			damageCommand.AttackNo = attackNo;
			// A hit always lands when forced or while the hunter is in its counter state;
			// otherwise it lands only when the hunter is not invincible. A rate of 0 cancels the
			// hit entirely, and only real hits on your own hunter are counted.
			damageCommand.IsDamaged = (isForce || isCounter || !myStatus.IsInvincible);
			if (hitInfo.rate == 0)
			{
				damageCommand.IsDamaged = false;
			}
			else if (hunter.Status.IsMyOwn)
			{
				BattleContext.Instance.MonsterAttackedNum++;
			}
			damageCommand.AttackerId   = monster.Id;
			damageCommand.TargetId = hunter.Id;
			damageCommand.IsArmor  = myStatus.IsArmor || hunter.Condition.Check(Hunter.ConditionFactor.Armor);
			damageCommand.CounterIndex = (isCounter ? myStatus.BiAttackIndex : Tuple<int, int>.Nil);
			damageCommand.AffectRef    = (hitInfo.affectTarget == AffectDef.AFFECT_TARGET_HUNTER || hitInfo.affectTarget == AffectDef.AFFECT_TARGET_HUNTER_ALL) ? hitInfo.affectRef : -1;
			damageCommand.Roulette     = roulette;

			if (myStatus.IsGuard)
			{
				damageCommand.IsGuard     = true;

				// A guard counts as a just guard when it started less than justGuardAcceptTime
				// ago. An AI hunter can also be given a just guard through its own flag.
				var justGuard = myStatus.GuardTime < rule.justGuardAcceptTime;
				if (myStatus.IsAI)
				{
					justGuard |= myStatus.IsJustGuard;
				}
				damageCommand.IsJustGuard = justGuard;
			}
			else
			{
				damageCommand.IsGuard     = false;
				damageCommand.IsJustGuard = false;

				// With no active guard, the ability found with the arguments 37 and 90 can roll a
				// guard by its affect rate, and it makes a just guard when its param1 is 2.
				if (hunter.Ability.HasAbility(monster, 37, 90))
				{
					var ability = hunter.Ability.GetAbilityData(monster, 37, 90);
					if (ability != null)
					{
						var result = Judgment.DecideWithRoulette(Judgment.PlayRoulette(), ability.affectRate);
						if (result)
						{
							damageCommand.IsGuard = true;
							if (ability.param1 == 2)
							{
								damageCommand.IsJustGuard = true;
							}
						}
					}
				}
			}

			// 状態異常(炎,混乱,拘束,気絶,麻痺,地震,石化)の時はジャスト判定を無効
			if (hunter.Condition.Check(Hunter.ConditionFactor.Flames) ||
				hunter.Condition.Check(Hunter.ConditionFactor.Freeze) ||
				hunter.Condition.Check(Hunter.ConditionFactor.Bind)   ||
				hunter.Condition.Check(Hunter.ConditionFactor.Sleep)  ||
				hunter.Condition.Check(Hunter.ConditionFactor.Shock)  ||
				hunter.Condition.Check(Hunter.ConditionFactor.Quake)  ||
				hunter.Condition.Check(Hunter.ConditionFactor.Petrify))
			{
				damageCommand.IsGuard		= false;
				damageCommand.IsJustGuard	= false;
			}
			// ステータスを見て判定
			if (hitInfo.guard == 2 || (hitInfo.guard == 1 && !damageCommand.IsJustGuard))
			{
				damageCommand.IsGuard     = false;
				damageCommand.IsJustGuard = false;
			}

			if (damageCommand.IsDamaged)
			{
				damageCommand.State   = Judgment.SelectWithRoulette(new [] { hitInfo.downRate, hitInfo.shrinkRate });

				bool isCritical      = false;

				// A blind monster can miss unless the attack is forced. A miss sends the current
				// life unchanged and damage -1.
				if (!isForce && monster.Condition.Check(Monster.ConditionFactor.Blind) &&
					Judgment.DecideWithRoulette(Judgment.PlayRoulette(), monster.Condition.GetEffectValue(Monster.ConditionFactor.Blind)))
				{
					damageCommand.Life    = myStatus.Life;
					damageCommand.Damage  = -1;
				}
				else
				{
					isCritical          = Judgment.DecideWithRoulette(Judgment.PlayRoulette(), monster.Critical);
					int tmpDamage       = Judgment.CalcHunterDamage(monster, hunter, hitInfo.attribute, hitInfo.rate, isCritical);

					// guard increase rate
					int guardRedu       = damageCommand.IsGuard ? hunter.DmgRedu(monster) : 0;
					int damageRedu      = guardRedu + hunter.Ability.Affect(this, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_DAMAGE_REDUCE, AbilityConditionDef.ABILITY_COND_RECEIVE_DAMAGE, guardRedu);
					if (hunter.Status.Life == hunter.Status.MaxLife)
					{
						damageRedu          = damageRedu + hunter.Ability.Affect(this, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_DAMAGE_REDUCE, AbilityConditionDef.ABILITY_COND_RECEIVE_DAMAGE_ON_HP_MAX, guardRedu);
					}
					damageRedu          = Mathf.Min(damageRedu, 100);
					tmpDamage           = tmpDamage * (100 - damageRedu) / 100;
					tmpDamage           = damageCommand.IsJustGuard ? 0 : Mathf.Max(1, tmpDamage);
					tmpDamage           = Mathf.Min(tmpDamage, rule.hunterDamageTakenCap);

					damageCommand.Damage    = tmpDamage;
					damageCommand.Life      = Mathf.Max(0, myStatus.Life - tmpDamage);	// Hunterの状態は別途同期しないので事前に減らす
				}

				damageCommand.IsCritical = isCritical;
			}
			else
			{
				// A hit that did not land sends state 0, unchanged life and zero damage.
				damageCommand.State    = 0;	// Down
				damageCommand.Life         = myStatus.Life;
				damageCommand.Damage       = 0;
				damageCommand.IsCritical   = false;
			}

			damageCommand.Execute(this);

			return damageCommand.Damage;
		}

		/// <summary>
		/// Only effects aimed at monsters are handled here; hunter-targeted effects travel as
		/// AffectRef on HunterDamage. The command is only enqueued.
		/// </summary>
		public void JudgeMonsterAffect(Monster monster, SimJsonMonsterAttackHitInfo hitInfo)
		{
			if (!monster.Status.IsResponsible)
				return;

			// TargetはMonster以外なら無視
			if (hitInfo.affectTarget != AffectDef.AFFECT_TARGET_MONSTER && hitInfo.affectTarget != AffectDef.AFFECT_TARGET_MONSTER_ALL)
				return;

			var affect        = Enqueue<MonsterAffect>();
			affect.AffecterId = monster.Id;
			affect.AffectRef  = hitInfo.affectRef;
			affect.TargetType   = hitInfo.affectTarget;
			affect.Roulette   = Judgment.PlayRoulette();
		}

		/// <summary>
		/// An invincible or guarding hunter, or a miss, marks the capture as guarded. A just guard
		/// is not checked separately.
		/// </summary>
		public void JudgeMonsterCapture(Monster monster, Hunter hunter, bool isMiss = false)
		{
			var myStatus = hunter.Status;

			if (!myStatus.IsResponsible || !myStatus.IsAlive)
				return;

			var capture = Enqueue<HunterCapturedRequest>();
			capture.AttackerId   = monster.Id;
			capture.TargetId = hunter.Id;
			// JusGuardは捕獲攻撃キャンセルしない
			capture.IsGuard  = myStatus.IsInvincible || myStatus.IsGuard || isMiss;
		}

		/// <summary>
		/// Capture damage is computed with attribute 0, clamped between 1 and the hunter cap, and
		/// comes with the predicted life.
		/// </summary>
		public void JudgeCaptureDamage(Monster monster, Hunter hunter, int damageRate)
		{
			var rule       = BattleRules.Instance;
			var myStatus  = hunter.Status;

			if (!myStatus.IsResponsible || !myStatus.IsAlive)
				return;

			var subActon       = Enqueue<CaptureDamage>();
			subActon.AttackerId    = monster.Id;
			subActon.TargetId  = hunter.Id;

			// Damage Malus
			var isCritical          = Judgment.DecideWithRoulette(Judgment.PlayRoulette(), monster.Critical);
			int tmpDamage           = Mathf.Clamp(Judgment.CalcHunterDamage(monster, hunter, 0, damageRate, isCritical), 1, rule.hunterDamageTakenCap);

			subActon.Damage     = tmpDamage;
			subActon.Life       = Mathf.Max(0, myStatus.Life - tmpDamage);

			subActon.Execute(this);
		}

		public bool SendData(int id, object data, int dataSize)
		{
			// Returns false without sending when there is no client. Otherwise the data goes to
			// every other member of the room, not back to the sender.
			if (Negotiator.SpClient == null)
				return false;

			return
				Negotiator.SpClient.SendDataInRoom(
					Negotiator.DataChannel,
					id, data, dataSize,
					SPE_MULTICAST_MODE.SPE_MULTICAST_OTHERS,
					null
				);
		}

		/// <summary>
		/// The sequences, the sync indicator, the negotiator handlers and the loading tips are
		/// released here. Dispose must be called so that the negotiator stops calling back into
		/// this object.
		/// </summary>
		public void Dispose()
		{
			SceneTransition.DestroyAll();

			if (this.continueSeq != null)
			{
				this.continueSeq.Dispose();
				this.continueSeq = null;
			}
			if (this.rebirthSeq != null)
			{
				this.rebirthSeq.Dispose();
				this.rebirthSeq = null;
			}
			if (indicator != null)
			{
				GameObject.Destroy(indicator);
				indicator = null;
			}

			ReleaseNegotiatorHandler();

			HideTips();
		}

		/// <summary>
		/// A JSON-like text is built by hand, with one object per stage and commas only between
		/// entries, so two stages give {..},{..}. Nothing is sent while metrics are off.
		/// </summary>
		public void SendMetrics()
		{
			if (metricses == null)
				return;

			var builder = new StringBuilder();
			builder.Append("{");
			builder.Append(string.Format("\"room_id\":0x{0:X8},", Negotiator.RoomSPID));
			builder.Append(string.Format("\"user_id\":0x{0:X8},", Negotiator.UserSPID));
			builder.Append(string.Format("\"quest_name\":\"{0}\",", QuestName));
			builder.Append("\"metrics\":[");
			for (int i = 0; i < metricses.Length; ++i)
			{
				builder.Append("{");
				builder.Append(string.Format("\"attack_count\":{0},", metricses[i].attackCount));
				builder.Append(string.Format("\"max_damage\":{0},", metricses[i].maxDamage));
				builder.Append(string.Format("\"local_clear_time\":{0:F2},", metricses[i].localClearTime));
				builder.Append(string.Format("\"sync_clear_time\":{0:F2}", metricses[i].syncClearTime));
				builder.Append("}");
				if (i + 1 < metricses.Length)
					builder.Append(",");
			}
			builder.Append("]");
			builder.Append("}");

			DalreNor.Utils.SendLog(builder.ToString());
		}

		/// <summary>
		/// Stage 1 writes to index 0. A stage number outside the array is ignored.
		/// </summary>
		void MetricsMonsterDamage(int damage)
		{
			var index = Judgment.NowStage - 1;

			if (metricses == null || index < 0 || index >= metricses.Length)
				return;

			metricses[index].attackCount++;
			if (metricses[index].maxDamage < damage)
				metricses[index].maxDamage = damage;
		}

		void MetricsClearTime(float localClearTime, float syncClearTime)
		{
			var index = Judgment.NowStage - 1;

			if (metricses == null || index < 0 || index >= metricses.Length)
				return;

			metricses[index].localClearTime = localClearTime;
			metricses[index].syncClearTime  = syncClearTime;
		}

		/// <summary>
		/// Array elements are changed in place through their index; a copy taken into a local
		/// variable would not update the array.
		/// </summary>
		struct Metrics
		{
			public int attackCount;
			public int maxDamage;
			public float localClearTime;
			public float syncClearTime;
		}

		// for InnerUpdate. should not be called from other classes.
		bool DispatchMonsterAura(Monster monster, Hunter hunter, ref int damage)
		{
			var ret  = false;
			var rule = BattleRules.Instance;

			// Aura
			if (monster.Condition.Check(Monster.ConditionFactor.AuraDamage))
			{
				var aura = Enqueue<HunterExtraDamage>();
				aura.AffecterId = monster.Id;
				aura.TargetId   = hunter.Id;
				aura.DamageType  = DamageType.Normal;
				aura.State    = (int)DownConditionFactor.Aura;

				var tmpDamage   = monster.Condition.GetEffectValue(Monster.ConditionFactor.AuraDamage);
				var tmpPer      = Mathf.Min(hunter.Ability.Affect(this, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_DOWN_AURA, AbilityConditionDef.ABILITY_COND_AURA_DAMAGE, tmpDamage), 1000);
				ret             = tmpPer != 0;	// Aura: Reduceable 

				tmpDamage       = tmpDamage * (1000 - tmpPer) / 1000;
				tmpDamage       = Mathf.Clamp((damage * tmpDamage / 100), 0, rule.hunterDamageTakenCap);
				aura.Damage     = tmpDamage;
				aura.Life       = Mathf.Max(0, hunter.Status.Life - tmpDamage);

				aura.Execute(this);
			}

			// Barrier
			if (monster.Condition.Check(Monster.ConditionFactor.AuraBarrier))
			{
				var tmpDamage   = monster.Condition.GetEffectValue(Monster.ConditionFactor.AuraBarrier);
				var tmpPer      = Mathf.Min(hunter.Ability.Affect(this, hunter, monster, AbilityAffectDef.ABILITY_AFFECT_DOWN_AURA, AbilityConditionDef.ABILITY_COND_AURA_BARRIER, tmpDamage), 1000);
				ret             = tmpPer != 0;	// Aura: Reduceable 

				tmpDamage       = tmpDamage * (1000 - tmpPer) / 1000;
				damage          = damage * (100 - tmpDamage) / 100;
			}

			return ret;
		}

		void DispatchCommandQueue()
		{
			// CommandをQueueから取り出し 'Apply' して、初めて処理が確定。
			// ここでSend/Receive共に処理すればシンプルになるのだが、
			// 処理は同じくアクティビティの最後に持ってくるので、
			// Sendの処理は事前に済ましておき、
			// Receiveのみここで処理することでSend/Receiveを統一
			while (true)
			{
				// The queue is drained until Dequeue returns null, which also takes in commands
				// that Apply enqueues. Entries that are not IBattleCommand are dropped without any
				// action.
				var command = Dequeue();
				if (command == null)
					break;

				var behavior = command as IBattleCommand;
				if (behavior != null)
				{
					if (!command.IsApplied)
					{
						behavior.Apply(this);
					}

					// In multiplayer, every command that is not marked dirty is sent on, both ones
					// created locally and ones already applied.
					if (Negotiator.IsMultiPlay)
					{
						if (!command.IsDirty)
						{
							behavior.SendPacket(this);
						}
					}
				}
			}
		}

		void InnerUpdate()
		{
			// Activities only decide new actions while enableActivity is set. States, updates and
			// actions below run every frame regardless.
			if (this.enableActivity)
			{
				foreach (Monster monster in this.MonsterList)
				{
					monster.ExecActivity(this);
				}

				foreach (Hunter hunter in this.HunterList)
				{
					hunter.ExecActivity(this);
				}
			}

			// The stage HUD is refreshed before states change, so it shows the values from before
			// this frame's commands.
			UpdateMonsterCommonStatus();

			// モンスターはHunterのアクティビティにおけるダメージ要請により状態が決まるため
			// 先にStateを解決する(特にOnDown状態への移行)
			foreach (Monster monster in MonsterList)
			{
				monster.ExecState(this);	// CommandQueueの処理
				monster.Update(this);
				monster.IssueAction(this);	// ExecState対象であればCommandQueueに入る
			}
			DispatchCommandQueue();

			foreach (Hunter hunter in HunterList)
			{
				hunter.ExecState(this);	// CommandQueueの処理
				hunter.Update(this);
				hunter.IssueAction(this);	// ExecState対象であればCommandQueueに入る
			}
			DispatchCommandQueue();

			if (chainComboEffectTime > 0f)
			{
				// The count-up moves a share of the remaining gap equal to deltaTime over the time
				// left. For example, from 10 towards 30 with 0.5 s left and a 0.1 s frame, it
				// moves 20 * 0.2 = 4, to 14. A frame at least as long as the time left closes the
				// gap and ends the animation.
				float deltaTime = Time.deltaTime;
				float per = deltaTime / chainComboEffectTime;
				chainComboTmpCount += (int)((Judgment.ChainComboCount - chainComboTmpCount) * per);
				if (chainComboTmpCount < Judgment.ChainComboCount)
				{
					int gearCount = RpgComboTable.GetGearCount(chainComboTmpCount);
					RpgUIManager.comboCtrl.SetCombo(chainComboTmpCount, gearCount);
					chainComboEffectTime -= deltaTime;

				}
				else
				{
					RpgUIManager.comboCtrl.SetCombo(Judgment.ChainComboCount, Judgment.ChainComboGearCount);
					chainComboEffectTime = 0f;
				}
			}

			// 表示用
			var context = BattleContext.Instance;
			// Quest time is shown in milliseconds. The resource bar only takes values larger than
			// the last stored ClearTime, while ClearTime itself is always overwritten.
			var passTime = (int)(context.NowQuestTime * 1000);
			//!! early結果用のタイム計測で引っかかるので暫定的にカウンタガードしておく
			if (passTime > context.ClearTime)
			{
				RpgUIManager.resourceBar.passTime = passTime;
			}
			context.ClearTime = passTime;
			RpgUIManager.battleInfo.SetStayTime((int)MonsterCommon.StayTime, false);
			RpgUIManager.battleInfo.SetQuestTime(timeBonusData, passTime, false);
		}

		// Sequence -------------------------
		IEnumerator BuildSequence(BattleJudgment judgment)
		{
			var rules   = BattleRules.Instance;
			var context = BattleContext.Instance;

			while (ProgressSyncTask())
			{
				yield return null;
			}
			// This needs MyOwnHunter, so it has to run after the hunter sync tasks have finished.
			SetupGearBurstIcons();

			// ハンターの回復Heで必要となるハンターのMaxLifeの合計を計算
			int maxHuntersLife = 0;
			var initList       = new List<Hunter>(HunterList.Length);
			foreach (var hunter in HunterList)
			{
				maxHuntersLife += hunter.Status.MaxLife;

				if (hunter.Status.IsMyOwn)
				{
					// Until the first stage is scored, your own hunter comes first and the others
					// keep their list order.
					initList.Insert(0, hunter);
				}
				else
				{
					initList.Add(hunter);
				}
			}
			// The average max life is taken with integer division, then scaled and rounded. For
			// example, 1000 over 4 hunters is 250, and with alpha 0.1 that gives 25.5, which
			// rounds to 26.
			context.RecoverLifePerHeart = (int)(maxHuntersLife / HunterList.Length * rules.heartParamAlpha + 0.5f);

			HunterRankList = initList.ToArray();

			IsPlaying   = true;
			enableActivity = false;

			SlideFade slideFade = null;

			foreach (var stageSpec in judgment.GetStageSpecs())
			{
				RpgUIManager.resourceBar.numBattles = string.Format("{0}/{1}", judgment.NowStage, judgment.MaxStage);
				Effector.AllowPurgeCount = 10;
				Effector.IsNeedPurge = true;

				// The previous stage's monsters and shared status are cleared before the new set
				// is queued. The new set finishes loading in the wait below.
				ClearMonsters();
				MonsterCommon.Clear();

				int totalLife = EntryMonsterSet(stageSpec.monsterSet);
				while (ProgressSyncTask())
				{
					yield return null;
				}

				SysDebug.Log("Monster HP : " + totalLife);

				// IMPROTANT: generate after enter
				if (LeaderMonster != null)
				{
					var monsterData     = LeaderMonster.Status.Profile;

					// Initialization needs the leader's id and the final monster count, so it can
					// only happen once all monsters are created.
					MonsterCommon.Initialize(LeaderMonster.Id, totalLife, MonsterList.Length, monsterData.monsterData.stayTime);

					RpgUIManager.stageInfo.MonsterName = monsterData.baseData.name;
					RpgUIManager.stageInfo.AttrIcon = monsterData.baseData.property;

					SysDebug.Log("Monster Name : " + LeaderMonster.Status.Profile.baseData.name);
					SysDebug.Log("Monster Life : " + LeaderMonster.Status.MaxLife);
					SysDebug.Log("Monster Power : " + LeaderMonster.Power);
					SysDebug.Log("Monster Defence : " + LeaderMonster.Defence);
					SysDebug.Log("Monster Critical : " + LeaderMonster.Critical);
				}

				// Timer
				BattleInfoView.InfoType infoFlag = 0;
				if (MonsterCommon.NowEscapePhase != MonsterCommonStatus.EscapePhase.Stay)
				{
					infoFlag |= BattleInfoView.InfoType.MonsterStay;
				}
				var nowQuestTime = (int)(context.NowQuestTime * 1000);
				// The time bonus panel is shown only while the quest time is still below the first
				// bonus threshold.
				if (timeBonusData.Length > 0 && nowQuestTime < timeBonusData[0].time)
				{
					infoFlag |= BattleInfoView.InfoType.TimeBonus;
				}
				RpgUIManager.battleInfo.Setup(infoFlag);
				RpgUIManager.battleInfo.SetStayTime((int)MonsterCommon.StayTime, true);
				RpgUIManager.battleInfo.SetQuestTime(timeBonusData, nowQuestTime, true);
				RpgUIManager.battleInfo.IsShow = true;

				// Rebirth
				foreach (var hunter in HunterList)
				{
					// A hunter that died in an earlier stage comes back with hunterRecoverHPRate
					// percent of its max life, for example 150 of 500 at a rate of 30. A balloon
					// message is hooked to its prepare event.
					if ( hunter.Status.IsAlive == false ) {
						hunter.Status.Life =  hunter.Status.MaxLife * rules.hunterRecoverHPRate / 100;
						hunter.onPrepareBattle += (_hunter) => { var text=DRAROTEC.SysTextData.GetText( "battle_rebirth" ); _hunter.View.BalloonMsg( text + "!", 1 ); };
					}
					hunter.View.HideInfo(false);
					hunter.View.ShowInfo(false);
				}

				HidePotato();

				// Every client must reach this point before the stage intro plays.
				var iter = WaitForSync(questStartKey, 1.0f);
				while (iter.MoveNext())
				{
					yield return null;
				}

				// チュートリアル中はここで非表示
				HideTips();

				Simulation.SimLobiSetting.StartReservedCapturing();

				// The slide fade held at the end of the previous stage is released only now, after
				// the start sync.
				if (slideFade != null)
				{
					slideFade.HoldPause = false;
					slideFade = null;
				}

				MicroThread.MicroThread startSeq = new StartStageSequence(this, stageSpec.stageType);
				while (startSeq != null && startSeq.Execute())
				{
					yield return null;
				}

				if(Simulation.SimParamManager.jsonLoginData.nextTutorialId == 1 && judgment.NowStage == 1)
				{
					var tfbSkipSeq = new TutorialFarstBattleSkipSequence(this);
					while (tfbSkipSeq.Execute())
					{
						yield return null;
					}
					if (tfbSkipSeq.IsBattleSkip)
					{
						// Skipping records round result 1 once, and then once more for each stage
						// spec.
						Result = BattleResult.Skip;
						context.SetRoundResult(1);

						// チュートリアル最終ステージをスキップ時、ステージが次に進まないため全ステージ分セットする
						foreach(var spec in judgment.GetStageSpecs())
                        {
							context.SetRoundResult(1);
						}						
						yield return null;
					}
					else
					{
						// チュートリアルスキップしないときは次ステージのDLを開始
						IsBackgroundDownLoad = true;
						yield return null;
					}
				}
				
				TutorialEventHandler.Trigger(TutorialEventTrigger.FinishStartStage);
				// チュートリアル用に直前にジャッジ
				enableActivity		  = true;
				context.RoundStartTime = context.NowQuestTime;				//.このタイムで UpdateでSOLOのゲームタイムを更新する
				IsStoppedQuestTime = false;
				this.MonsterCommon.ReduceAngryStartTime = context.NowQuestTime;		// ReduceAngry開始時間の調整

				UpdateChainCombo(Judgment.ChainComboCount, false);
				// Each pass of this loop is one frame of the fight. It ends when the monster pool
				// dies, the monster escapes, or an abort or retire leaves the coroutine.
				while (MonsterCommon.IsAlive)
				{
					// ハンターの死亡チェック
					bool isHunterAlive = false;
					foreach (var hunter in HunterList)
					{
						if (!hunter.IsDie)
						{
							isHunterAlive = true;
						}
					}
					if (!isHunterAlive)
					{
						// 強制リバースシーケンス開始
						if (rebirthSeq != null)
						{
							rebirthSeq.Dispose();
							rebirthSeq = null;
						}

						// When every hunter is down, the continue sequence runs to completion
						// first. A running rebirth is dropped beforehand, because the continue
						// sequence replaces it.
						continueSeq = new ContinueSequence(this);
						while (continueSeq.Execute())
						{
							yield return null;
						}
						continueSeq.Dispose();
						continueSeq = null;

						if (Negotiator.IsAbortContinue)
						{
							// 誰かが切断した？
							// BuildSequence() を抜ければOK
						}
						else if (!IsAbort && !Negotiator.IsInvokeContinue)
						{
							// contuineしない
							context.SetRoundResult(2);
							Negotiator.SendRoundResult(Judgment.NowStage, 2,
														(int)context.RoundStartTime,
														(int)context.NowQuestTime);
							isRetire = true;
						}
					}
					// モンスターが怯んでいる時は他の選出メンババーをリバイブさせない。
					else if (MonsterCommon.NowEscapePhase <= MonsterCommonStatus.EscapePhase.Stay)
					{
						// マイハンターのみチェック
						if (MyOwnHunter.IsDie)
						{
							// リバースシーケンス開始
							if (rebirthSeq == null)
							{
								rebirthSeq = new RebirthSequence(this);
							}

							if (!rebirthSeq.Execute())
							{
								rebirthSeq.Dispose();
								rebirthSeq = null;
							}

							if (Negotiator.IsAbortContinue)
							{
								// 誰かが切断した？
								// BuildSequence() を抜ければOK
							}
						}
					}
					else
					{
						// Once the escape phase is past Stay, any rebirth is cancelled. When the
						// monster has fully escaped, the board is shown and the loop is left with
						// the monster still alive, which leads to round result 3 below.
						if (rebirthSeq != null)
						{
							rebirthSeq.Dispose();
							rebirthSeq = null;
						}

						// 逃走
						if (MonsterCommon.NowEscapePhase == MonsterCommonStatus.EscapePhase.Escaped)
						{
							var board   = SignBoard.Create("EscapeMessage", SysUIPanelId.Main, SysUIAnchorType.Center);
							if (board != null)
							{
								board.Show();
								while (board.IsShow)
								{
									yield return null;
								}
								board.Dispose();
							}
							
							break;
						}
					}

					if (Negotiator.IsAbortContinue)
					{
						// ここで離脱
						Retire();
						Result = BattleResult.Lose;
						IsPlaying = false;
						RpgUIManager.resourceBar.IsEnableMenu = false;
						yield break;
					}
					if (isRetire)
					{
						IsPlaying = false;
						// リバイヴシーケンスで待ち合わせている他クライアントは、次のRoundへ移行
						if (rebirthSeq != null)
						{
							rebirthSeq.Dispose();
							rebirthSeq = null;
						}
						RpgUIManager.resourceBar.IsEnableMenu = false;
						if(!TutorialUtil.IsTutorial())
                        {
							var resultFailureSeq = new ResultFailureSequence(this);
							while (resultFailureSeq.Execute())
							{
								yield return null;
							}
							var tipsSeq = new TipsSequence(this);
							while (tipsSeq.Execute())
							{
								yield return null;
							}
                        }
	

						Result = BattleResult.Lose;
						yield break;
					}

					// ContinueInvoke
					if (Negotiator.IsInvokeContinue)
					{
						// ダウン中に切断 => リバイヴ待ち合わせ => 失敗 => 新たにリバイヴ
						// 既に新たにリバイヴしているはずのため
						if (rebirthSeq != null)
						{
							rebirthSeq.Dispose();
							rebirthSeq = null;
						}

						// Each client applies the continue, but only the client that started it
						// spends one of its remaining continues.
						if (Negotiator.InvokeContinueSPID == Negotiator.UserSPID)
						{
							--context.RemainContinueNum;
						}

						Negotiator.IsInvokeContinue = false;
						ApplyContinue();
					}

					yield return null;
				}

				RpgUIManager.resourceBar.IsEnableMenu = false;

				// Only the host announces the stage clear, and only when the monsters were
				// actually killed, not when they escaped.
				if (Negotiator.IsHostPlayer && !MonsterCommon.IsAlive)
				{
					var clear = Enqueue<StageClear>();
					clear.StageNo = Judgment.NowStage;
				}

				enableActivity      = false;
				IsStoppedQuestTime = true;
				if (rebirthSeq != null)
				{
					rebirthSeq.Dispose();
					rebirthSeq = null;
				}

				// 順位付け処理
				var newRankList = new List<Tuple<Hunter, int>>(HunterList.Length);

				foreach (var hunter in HunterList)
				{
					var score = Judgment.CalcHunterScore(hunter);
					if (hunter.Status.IsMyOwn)
					{
						context.Score = score;
					}

					var info = new Tuple<Hunter, int>(hunter, score);

					int i;
					for (i = 0; i < newRankList.Count; ++i)
					{
						if (info.Value2 > newRankList[i].Value2)
							break;
					}

					newRankList.Insert(i, info);
				}

				HunterRankList = (newRankList.Select(p => p.Value1)).ToArray();
				context.MyOwnRank = MyOwnRank;

				RpgUIManager.HideOut(true);
				// Quest tasks end with the stage; tasks entered with EntryTask keep running.
				questTaskList.Clear();
				foreach (var hunter in HunterList)
				{
					if (hunter.Status.IsAlive)
					{
						// 隙ができるので、ステージ終了時に異常がないようにする
						hunter.ImmediateResetCondition(this);
						hunter.ConditionFlag.Activate(Hunter.ConditionFlagFactor.ConditionShield, 0);
					}
					// 念のためReset
					hunter.SendMessage("ResetAction", this, hunter);
					hunter.SendMessage("OnAbortCombineGearBurst", this, hunter);
					hunter.View.HideInfo(true);
				}

				if (!MonsterCommon.IsAlive)
				{
					var deathThroesSeq = new DeathThroesSequence(this);
					while (deathThroesSeq.Execute())
					{
						yield return null;
					}
				}

				TutorialEventHandler.Trigger(TutorialEventTrigger.StageEnd);
				yield return null;
				// The end sync waits while the player is paused, so the local clear time excludes
				// the pause.
				while (IsPaused)
					yield return null;

				var localClearTime = context.NowQuestTime;

				iter = WaitForSync(questEndKey, context.NowQuestTime);
				while (iter.MoveNext())
				{
					yield return null;
				}

				// After the end sync, every client takes the negotiated value as the quest time,
				// while metrics keep both the local and the synced times.
				context.NowQuestTime = Negotiator.SyncValue;
				MetricsClearTime(localClearTime, context.NowQuestTime);

				foreach (var hunter in this.HunterList)
				{
					if (hunter.Status.IsAlive)
					{
						// ブレーカーなどを残したままステージを移動するので、隙ができるのを防ぐ。
						hunter.ImmediateResetCondition(this);
					}
				}
		
				this.Effector.CancelDelayAction("GearBurst");
				this.Effector.ClearWithTag(this.Effector.CachedTrans, 2);

				MicroThread.MicroThread dropItemSeq = null;

				// Killing the monsters reports result 1 and starts the drop-item sequence. An
				// escape reports result 3 with no drops.
				if (!MonsterCommon.IsAlive)
				{
					context.SetRoundResult(1);
					Negotiator.SendRoundResult(judgment.NowStage, 1,
												(int)context.RoundStartTime,
												(int)context.NowQuestTime);
					dropItemSeq = new DropItemSequence(this);
				}
				else
				{
					context.SetRoundResult(3);
					Negotiator.SendRoundResult(judgment.NowStage, 3,
												(int)context.RoundStartTime,
												(int)context.NowQuestTime);
				}

				if (judgment.NowStage < judgment.MaxStage)
				{
					// Drops are stepped alongside the stage move. A new slide fade is then held
					// until the next stage's start sync releases it, and any remaining drops
					// finish while the fade is held.
					MicroThread.MicroThread endSeq = new MoveStageSequence(this);
					while (endSeq.Execute())
					{
						if (dropItemSeq != null)
						{
							dropItemSeq.Execute();
						}

						yield return null;
					}

					slideFade           = SlideFade.Create();
					slideFade.HoldPause  = true;

					while (slideFade.CurrentState != SceneTransition.State.Hold)
					{
						yield return null;
					}

					if (dropItemSeq != null)
					{
						while (dropItemSeq.Execute())
						{
							yield return null;
						}
					}
				}
				else
				{
					// hide board
					RpgUIManager.resourceBar.IsShowMenu = false;
					// On the last stage, the boards are hidden and drops finish. The success
					// sequence is skipped during the tutorial.
					RpgUIManager.battleInfo.IsShow = false;
					if (dropItemSeq != null)
					{
						while (dropItemSeq.Execute())
						{
							yield return null;
						}
					}

					IsPlaying	   = false;
					if(!TutorialUtil.IsTutorial())
                    {
						MicroThread.MicroThread endSeq = new ResultSuccessSequence(this);
						while (endSeq.Execute())
						{
							yield return null;
						}
					}
				}
			}

			// Reached after all stage specs, including stages that ended by escape or by the
			// tutorial skip, since neither leaves the loop early.
			Result  = BattleResult.Win;
		}

		/// <summary>
		/// Every task is stepped once per call, and a task that already finished just returns false
		/// again. The list is emptied only once all tasks report finished. The result is true while
		/// any task is still running, which is what the wait loops in BuildSequence test.
		/// </summary>
		bool ProgressSyncTask()
		{
			bool isFinish = true;

			foreach (var task in syncTaskList)
			{
				if (task.MoveNext())
				{
					isFinish = false;
				}
			}

			if (isFinish)
			{
				syncTaskList.Clear();
			}

			return !isFinish;
		}

		void OnDismissHost()
		{
			// When the host role is dropped, this client stops being responsible for the monsters.
			MonsterCommon.SetResponsibility(false);
			SysDebug.Log("Dismiss Host!");
		}

		void EntryNegotiatorHandler()
		{
			// Handlers are attached only in multiplayer, and ReleaseNegotiatorHandler checks the
			// same condition, so the two always match.
			if (Negotiator.IsMultiPlay)
			{
				Negotiator.onDismissHost            += OnDismissHost;
				Negotiator.onTransferHost           += OnTransferHost;
				Negotiator.onTransferResponsibility += OnTransferResponsibility;
				Negotiator.onError                  += OnAbortConnection;
			}
		}

		void ReleaseNegotiatorHandler()
		{
			if (Negotiator.IsMultiPlay)
			{
				Negotiator.onDismissHost -= OnDismissHost;
				Negotiator.onTransferHost -= OnTransferHost;
				Negotiator.onTransferResponsibility -= OnTransferResponsibility;
				Negotiator.onError -= OnAbortConnection;
			}
		}

		void OnTransferHost(uint prevHost, uint newHost)
		{
			// Only the new host takes over the monsters. During play it also attaches a monster
			// activity to each monster it is now responsible for, and starts its control action.
			if (Negotiator.UserSPID == newHost)
			{
				MonsterCommon.SetResponsibility(true);
				SysDebug.Log(string.Format("New Host! {0:X8} < {1:X8}", newHost, prevHost));

				if (IsPlaying)
				{
					foreach (var monster in MonsterList)
					{
						if (monster.Status.IsResponsible)
						{
							SetupMonsterActivity(monster);
							monster.SetActivity(this, "ControlAction");
						}
					}
				}
			}
		}

		void OnTransferResponsibility(uint leaveUser, uint transUser)
		{
			foreach (var hunter in HunterList)
			{
				var profile     = hunter.Status.Profile;

				// Hunters of the leaving user are handed to transUser and switched to AI. Only the
				// client that now owns them attaches an AI activity and starts it, and a notice is
				// shown if the hunter had been player-controlled.
				if (profile.userSpid == leaveUser)
				{
					var wasPlayer       = hunter.Status.IsPlayer;

					profile.userSpid       = transUser;
					profile.isResponsible   = transUser == Negotiator.UserSPID;
					profile.type            = ActivityType.AI;

					if (IsPlaying)
					{
						if (wasPlayer)
						{
							var message = DRAROTEC.SysTextData.GetText( "battle_msg_switch_to_ai", new string[]{ profile.userName } );
							Effector.EntryNoticeMessage(message);
						}

						if (profile.isResponsible)
						{
							SetupHunterActivity(hunter, ActivityType.AI);
							hunter.SetActivity(this, "ControlAction");
						}
					}
				}
			}
		}

		void OnAbortConnection(int errCode, int resCode)
		{
			// IsAbortは抜けた時に Retireとみなす
			// この IsAbortは クラッシュなどで抜けた際に Retireとみなさない為に必要
			IsAbort = true;
			Negotiator.Disconnect();

			if (this.continueSeq != null)
			{
				this.continueSeq.Dispose();
				this.continueSeq = null;
			}
			if (this.rebirthSeq != null)
			{
				this.rebirthSeq.Dispose();
				this.rebirthSeq = null;
			}

			this.mainSeq = BuildAbortSequence();
		}

		void ApplyContinue()
		{
			// A continue frees every living, non-invincible monster from its disabling conditions
			// and forces it into OnDown. Each client then enqueues rebirth only for the hunters it
			// is responsible for.
			foreach (var monster in MonsterList)
			{
				// ActionTypeの指示のもとモンスターが動くのでActionは特に止めなくてよい。
				if (monster.Status.IsAlive && !monster.Status.IsInvincible)
				{
					monster.Condition.Deactivate(Monster.ConditionFactor.Struggle);
					monster.Condition.Deactivate(Monster.ConditionFactor.StruggleOut);
					monster.Condition.Deactivate(Monster.ConditionFactor.Stun);
					monster.Condition.Deactivate(Monster.ConditionFactor.Sleep);
					monster.Condition.Deactivate(Monster.ConditionFactor.Flames);
					monster.Condition.Deactivate(Monster.ConditionFactor.Freeze);
					monster.Condition.Deactivate(Monster.ConditionFactor.Bind);
					monster.Condition.Deactivate(Monster.ConditionFactor.Shock);
					monster.SetState(this, "OnDown");
				}
			}

			foreach (var hunter in HunterList)
			{
				if (hunter.Status.IsResponsible)
				{
					var acquire      = Enqueue<HunterRebirth>();
					acquire.Id = hunter.Id;
				}
			}

			DRAROTEC.SysAudioPlayer.PlaySE("se_hp_recover02");
		}

		void UpdateMonsterCommonStatus()
		{
			var stageInfo = RpgUIManager.stageInfo;

			// The gauges are shown as fractions, for example life 300 of 1200 as 0.25. A zero
			// maximum shows 0 instead of dividing by zero.
			stageInfo.Life  = (MonsterCommon.MaxLife != 0) ?
				(float)MonsterCommon.Life / MonsterCommon.MaxLife : 0f;

			stageInfo.Stun  = (BattleRules.Instance.stunGaugeMax != 0) ?
				(float)MonsterCommon.StunRate / BattleRules.Instance.stunGaugeMax : 0f;

			if (LeaderMonster != null)
			{
				stageInfo.IsStatusUp   = LeaderMonster.BuffStatus.IsStatusUp;
				stageInfo.IsStatusDown = LeaderMonster.BuffStatus.IsStatusDown;

				// The icons are rebuilt each frame: one per buff factor with a non-zero value,
				// marked as up when the value is positive.
				stageInfo.ClearStatusIcons();

				var n = LeaderMonster.BuffStatus.GetStatus(Monster.BuffStatusFactor.Power);
				if (n != 0)
				{
					stageInfo.AddStatusIcon(BattleStageInfoView.Status.Power, n > 0);
				}

				n = LeaderMonster.BuffStatus.GetStatus(Monster.BuffStatusFactor.Speed);
				if (n != 0)
				{
					stageInfo.AddStatusIcon(BattleStageInfoView.Status.Speed, n > 0);
				}

				n = LeaderMonster.BuffStatus.GetStatus(Monster.BuffStatusFactor.Defence);
				if (n != 0)
				{
					stageInfo.AddStatusIcon(BattleStageInfoView.Status.Defence, n > 0);
				}

				n = LeaderMonster.BuffStatus.GetStatus(Monster.BuffStatusFactor.Critical);
				if (n != 0)
				{
					stageInfo.AddStatusIcon(BattleStageInfoView.Status.Critical, n > 0);
				}
			}
		}

		void HidePotato()
		{
			// The loading screen is told to stop only while tips are still being shown, and only
			// once.
			if (ShowTips && !SimLoading.ignoreLoading)
			{
				SimLoading.ignoreLoading = true;
			}
		}

		void HideTips()
		{
			// Loading and tips are hidden only the first time; ShowTips then stays false for the
			// rest of the battle.
			if (ShowTips)
			{
				SimLoading.Hide();
				SimLoading.HideTips();

				ShowTips = false;
			}
		}

		/// <summary>
		/// Steps the negotiator's sync wait one frame at a time. After delayAlertTime seconds of
		/// waiting, 3 by default, a waiting indicator appears once. It is destroyed when the wait
		/// ends, or in Dispose if the battle is torn down first.
		/// </summary>
		IEnumerator WaitForSync(int keyCode, float value, float delayAlertTime = 3f)
		{
			var  waitTime = 0f;
			var  iter = Negotiator.WaitForSync(keyCode, value);

			while(iter.MoveNext())
			{
				if (indicator == null)
				{
					waitTime += Time.deltaTime;
					if (waitTime > delayAlertTime)
					{
						var res = BattleResources.Instance.GetPrefab(BattleResources.CommonModelPath("WaitForSync"));
						if (res != null)
						{
							indicator = SysUIPanelManager.Instantiate2d(SysUIPanelId.System, SysUIAnchorType.BottomLeft, res);
						}
					}
				}

				yield return null;
			}

			if (indicator != null)
			{
				GameObject.Destroy(indicator);
				indicator = null;
			}
		}

		/// <summary>
		/// All battlers are forced idle and the menu is disabled before the dialog opens. The
		/// coroutine ends as soon as Close is called, and Result only becomes Lose when the close
		/// callback runs.
		/// </summary>
		IEnumerator BuildAbortSequence()
		{
			// Activities/States を止める
			foreach (var battler in BattlerList)
			{
				battler.SetActivity(this, "IdleAction");
				battler.SetState(this, "OnIdle");
			}

			RpgUIManager.resourceBar.IsEnableMenu = false;	// 通信アウト後はメニュー禁止にする
			IsPlaying = false;

			var shadeScreen = WidgetUtils.CreateShadeScreen();
			var dialog      = DisconnectDialog.Open();

			// Input.anyKeyにしない理由
			// 一方のクライアントでボタンが押されて、サーバーからの通知を受けたクライアントでもボタンが押されていた場合に
			// 自動的に2回ボタンが押される（touchForceBeginEventにて）。そのため、anyKeyとするとリタイアすると通信が切断されない。
			while (dialog.NowResponse == DisconnectDialog.Response.None)
			{
				yield return null;
			}

			dialog.Close(
				delegate
				{
					dialog.Dispose();
					GameObject.Destroy(shadeScreen);

					Result = BattleResult.Lose;
				}
			);
		}

		void SetupHunterActivity(Hunter hunter, ActivityType type)
		{
			// Player and AI types get their matching activity. Every hunter also gets a
			// ConfusionActivity, whatever its type.
			switch (type)
			{
			case ActivityType.Player:
				hunter.AddComponent(new HunterActivity());
				break;

			case ActivityType.AI:
				hunter.AddComponent(new NPCHunterActivity());
				break;
			}

			hunter.AddComponent(new ConfusionActivity());
		}

		void SetupMonsterActivity(Monster monster)
		{
			monster.AddComponent(new MonsterActivity());
		}

		int EntryMonsterSet(SimJsonBattleMonsterSet monsterSet)
		{
			var totalLife = 0;
			var jsonGameBaseData = SimParamManager.jsonGameBaseData;
			if (jsonGameBaseData != null)
			{
				// Each entry in the monster set gets a validated profile, a slot-based position
				// and the id maxHunterCount + i. totalLife sums the data HP of every entry, and
				// that sum becomes the shared pool in MonsterCommon.
				for (int i = 0, iend = monsterSet.monster.Length; i < iend; ++i)
				{
					var data = monsterSet.monster[i];

					MonsterData.Instance.Validate(data);

					var profile               = new MonsterProfile();
					profile.posId             = i;
					profile.monsterData       = data;
					profile.baseData          = SimBaseDataUtil.GetMonsterBaseData(data.monsterId);
					profile.effectTrigger     = MonsterBaseData.Instance.GetEffectTrigger(data.monsterId);
					if (profile.effectTrigger != null)
					{
						profile.effectTrigger.UseDictionary(true);
					}
					else
					{
						SysDebug.LogWarning(string.Format("Monster ID {0} : effect trigger is null", data.monsterId));
					}
					profile.orderAttackData   = new OrderAttackData(data.actionParams, data.actionJudges, data.actionOrders);
					EntryMonster(maxHunterCount + i, iend, profile);
					totalLife += profile.monsterData.hp;
				}
			}
			else
			{
				// Without game base data, a single default monster is created at slot 0 from local
				// data, with empty base data.
				var data = new SimJsonBattleMonsterData();
				var monsterId = BattleResources.Instance.defaultMonsterId;
				var newProfile = MonsterData.Instance.GetNewProfile(monsterId);
				data.monsterId = newProfile.option.monsterId;
				data.actionParams = newProfile.actionParams;
				data.actionOrders = newProfile.actionOrders;
				data.actionJudges = newProfile.actionJudges;
				data.option = newProfile.option;

				var profile               = new MonsterProfile();
				profile.posId             = 0;
				profile.monsterData       = data;
				profile.baseData          = new SimJsonMonsterBaseData();
				profile.effectTrigger     = MonsterBaseData.Instance.GetEffectTrigger(data.monsterId);
				if (profile.effectTrigger != null)
				{
					profile.effectTrigger.UseDictionary(true);
				}
				else
				{
					SysDebug.LogWarning(string.Format("Monster ID {0} : effect trigger is null", data.monsterId));
				}
				profile.orderAttackData   = new OrderAttackData(data.actionParams, data.actionJudges, data.actionOrders);
				EntryMonster(maxHunterCount, 1, profile);
				totalLife = 100;	// 100固定
			}

			return totalLife;
		}

		void SetupGearBurstIcons()
		{
			var btlButton = RpgUIManager.btlButton;
			if (btlButton != null)
			{
				// This reads MyOwnHunter, so it must only run once your own hunter has been
				// created.
				var my = MyOwnHunter.Status;
				foreach (GearType gearType in Enum.GetValues(typeof(GearType)))
				{
					var gbBaseData = my.Profile.GetGearBaseData(gearType);
					if (gbBaseData != null)
					{
						btlButton.SetupGBIcon(gearType, gbBaseData.id, gbBaseData.rarity);
					}
				}

				btlButton.SetupWeaponIcon(my.Profile.option.weaponType);
			}
		}

		// Misc ---------------
		void SetupCommandReceiver(Type enumType, string nameSpace = "")
		{
			// enum 名前が クラス名と同じと仮定
			var memberInfo = typeof(BattleMaster).GetMethod("Enqueue");
			if (memberInfo != null)
			{
				foreach (int value in Enum.GetValues(enumType))
				{
					var name     = Enum.GetName(enumType, value);
					var recvType = Type.GetType(string.Format("{0}.{1}", nameSpace, name));
					if (recvType != null)
					{
						var genericInfo = memberInfo.MakeGenericMethod(new[] { recvType });
						if (genericInfo != null)
						{
							Negotiator.SpClient.SetDataResponse(value,
								delegate(int dataSize, ref IntPtr dataPtr)
							{
								var command = genericInfo.Invoke(this, null) as IBattleCommand;
								if (command != null)
								{
									command.OnReceive(dataSize, ref dataPtr);
								}
							}
							);
						}
					}
				}
			}
		}
	}
}
