/*
 * Creates and schedules the visual side of a battle: pooled particle effects and flying motions
 * built from spec data, screen overlays, damage numbers, a combo cut-in and a notice board.
 * CreateEffect and CreateFly load a prefab through the resources singleton and resolve target
 * transforms from the spec's parent and node values. They then take nodes from pools reached
 * through BattlePoolFactory and configure them. Deferred creation is stored as delay actions in
 * lists keyed by a cancel key, and Update runs and removes each one once its time is reached. A
 * memory warning only sets flags, and Update then clears all delay actions, purges the pool
 * factories under this object and unloads unused assets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;
using Rpg.Battle.Data;

namespace Rpg.Battle
{
	/// <summary>
	/// バトルエフェクター.
	/// </summary>
	public class BattleEffector : MonoBehaviour
	{
		#region Constant Constructor

		/// <summary>
		/// Seconds of real time that must pass between two accepted memory warnings; compared
		/// against Time.realtimeSinceStartup in OnReceiveMemoryWarning.
		/// </summary>
		private const float minPurgeInterval = 1.0f; // パージの最短間隔

		/// <summary>
		/// Bucket used whenever a caller passes a null or empty cancel key, so all such actions can
		/// be cancelled together by CancelDelayAction with no argument.
		/// </summary>
		private const string defaultCancelKey = "_default";

		#endregion // Constant Constructor
		#region Attribute

		/// <summary>
		/// 遅延アクション.
		/// </summary>
		public struct DelayAction
		{
			/// <summary>
			/// Absolute game time (Time.time) at which the action becomes due, not a relative
			/// delay; AddDelayAction adds the current time before storing it.
			/// </summary>
			public float delayTime;
			public Action action;
		}

		/// <summary>
		/// Scheduled actions grouped by cancel key. A list is created the first time its key is
		/// used and is kept even after it is emptied, so the same list is reused by later calls
		/// with that key.
		/// </summary>
		private Dictionary<string, List<DelayAction>> delayActionDict = new Dictionary<string, List<DelayAction>>();
		private BattleResources resources;
		/// <summary>
		/// Created on the first ShowGearUpEffect call, hidden by Update once its particles stop,
		/// and reactivated by later calls instead of being instantiated again.
		/// </summary>
		private ScalableParticle gearUpEffect;
		private BattleDamageEffect damageEffect;
		private CombineGearBurstNameView cutinNameView;
		private NoticeBoardView noticeBoard;
		/// <summary>
		/// Real time of the last accepted memory warning. It starts at zero, so the first warning
		/// is accepted only once more than one second has passed since startup.
		/// </summary>
		private float lastPurgeTime;
		/// <summary>
		/// Counter stamped on every effect and fly node created here, so nodes carry numbers that
		/// increase in creation order.
		/// </summary>
		private int serialId;

		#endregion // Attribute

		#region Interface

		/// <summary>
		/// キャッシュされているTransform.
		/// </summary>
		/// <value>The cached trans.</value>
		public Transform CachedTrans { get; private set; }

		/// <summary>
		/// 同時に存在できるパーティクルの最大数.
		/// </summary>
		/// <value>The max particle num.</value>
		public int MaxParticleNum { get; set; }
		
		/// <summary>
		/// パージの許可回数.
		/// </summary>
		/// <value>The allow purge count.</value>
		public int AllowPurgeCount { get; set; }

		/// <summary>
		/// パージの要求があるか.
		/// </summary>
		/// <value><c>true</c> if this instance is need purge; otherwise, <c>false</c>.</value>
		public bool IsNeedPurge { get; set; }

		/// <summary>
		/// アセットアンロードの要求があるか.
		/// </summary>
		/// <value><c>true</c> if this instance is need unload; otherwise, <c>false</c>.</value>
		public bool IsNeedUnload { get; set; }

		//-------------------------------------------
		// MonoBehaviourから継承.
		//-------------------------------------------

		/// <summary>
		/// インスタンス化された時に呼び出されます.
		/// </summary>
		void Awake()
		{
			CachedTrans = transform;
			// The particle cap is passed to each node's controller through SetParameter; it is
			// read from the rules once here, but the public setter lets it change later and affect
			// nodes created after that.
			MaxParticleNum = BattleRules.Instance.maxParticleNum;
			IsNeedPurge = false;
			IsNeedUnload = false;
			resources = BattleResources.Instance;
			// The damage, cut-in and notice views are built once here on UI panels and destroyed
			// in OnDestroy; the display methods below call them with no null checks, so they rely
			// on Awake having run.
			damageEffect = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.Center,
			                                               resources.GetPrefab(BattleResources.CommonModelPath("DamageEffect"))).GetComponent<BattleDamageEffect>();
			cutinNameView = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.Center,
																		resources.GetPrefab(BattleResources.CommonModelPath("CombineGearBurstName"))).GetComponent<CombineGearBurstNameView>();
			noticeBoard = SysUIPanelManager.Instantiate2d(RpgUIManager.GetPanelId(RpgUIPanelId.Above), SysUIAnchorType.Top,
																		resources.GetPrefab(BattleResources.CommonModelPath("NoticeBoard"))).GetComponent<NoticeBoardView>();
			// Allows one memory-warning purge; further warnings are ignored unless a caller raises
			// this count.
			AllowPurgeCount = 1;
			// Removed again in OnDestroy so the static event keeps no reference to a destroyed
			// component.
			SysNativePlugin.didReceiveMemoryWarning += OnReceiveMemoryWarning;
		}
		
		/// <summary>
		/// 実行中に呼び出されます.
		/// </summary>
		void Update()
		{
			// Purge work runs here, in the main loop, because the warning handler only sets flags.
			// Delay actions are dropped before purging, so none of them runs afterwards and
			// creates effects from pools that were just emptied.
			if (IsNeedPurge) {
				ClearDelayAction();
				
				// Only factories in this object's own hierarchy are purged. That hierarchy holds
				// the pools of target-following effects and of every fly, since both use
				// CachedTrans as the pool parent.
				foreach (BattlePoolFactory factory in GetComponentsInChildren<BattlePoolFactory>()) {
					factory.Purge();
				}
				
				IsNeedPurge = false;
			}
			
			if (IsNeedUnload) {
				// When both flags are set, as a memory warning does, this unload runs after the
				// purge in the same frame.
				Resources.UnloadUnusedAssets();
				IsNeedUnload = false;
			}
			
			// The gear-up effect is hidden rather than destroyed once its particles stop, so
			// ShowGearUpEffect can show the same instance again.
			if (gearUpEffect != null && gearUpEffect.gameObject.activeSelf) {
				if (!gearUpEffect.IsPlaying) {
					gearUpEffect.gameObject.SetActive(false);
				}
			}
			
			// Time is read once per frame, and an action is due when its stored time is at or
			// before it. Example: an action added at 10.0 with a delay of 0.5 stores 10.5 and runs
			// on the first frame whose time is 10.5 or later.
			float now = Time.time;
			foreach (List<DelayAction> actions in delayActionDict.Values) {
				// Walking backwards lets RemoveAt drop the fired entry without shifting the
				// indices still to be visited; actions due in the same frame under one key
				// therefore run newest first.
				for (int i = actions.Count - 1; i >= 0; --i) {
					DelayAction action = actions[i];
					if (action.delayTime <= now) {
						action.action();
						actions.RemoveAt(i);
					}
				}
			}
		}
		
		/// <summary>
		/// 破棄される時に呼び出されます.
		/// </summary>
		void OnDestroy()
		{
			// Each object this component created is destroyed and its field cleared; the damage,
			// cut-in and notice views were placed on UI panels rather than under this object.
			if (gearUpEffect != null) {
				Destroy(gearUpEffect.gameObject);
				gearUpEffect = null;
			}
			if (damageEffect != null) {
				Destroy(damageEffect.gameObject);
				damageEffect = null;
			}
			if (cutinNameView != null) {
				Destroy(cutinNameView.gameObject);
				cutinNameView = null;
			}
			if (noticeBoard != null) {
				Destroy(noticeBoard.gameObject);
				noticeBoard = null;
			}
			SysNativePlugin.didReceiveMemoryWarning -= OnReceiveMemoryWarning;
		}


		//-------------------------------------------
		// Resourceの事前読み込み API.
		//-------------------------------------------

		/// <summary>
		/// エフェクトリソースを事前に読み込みます.
		/// </summary>
		/// <param name="isAsync">If set to <c>true</c> is async.</param>
		public void PreloadResources(bool isAsync)
		{
			// Preloads the prefab of every effect in every hunter effect pack; missing specs are
			// skipped, and PreloadPrefab loads only EffectModel assets.
			EffectBaseData effectBase = EffectBaseData.Instance;
			foreach (EffectPack effectPack in HunterBaseData.Instance.effectPacks) {
				foreach (int id in effectPack.effects) {
					EffectSpec spec = effectBase.GetEffectSpec(BattlerType.Hunter, id);
					if (spec != null) {
						PreloadPrefab(spec.assetType, spec.asset, isAsync);
					}
				}
			}
		}
		


		//-------------------------------------------
		// BattleEffector API.
		//-------------------------------------------

		/// <summary>
		/// エフェクトを生成します.
		/// </summary>
		/// <returns>生成したエフェクト.</returns>
		/// <param name="battleInfo">バトル情報.</param>
		/// <param name="battler">バトラー(エフェクトの親前提).</param>
		/// <param name="spec">エフェクト仕様.</param>
		/// <param name="autoPurge">重要度の低い順に自動でパージするか.</param>
		public BattleEffectNode[] CreateEffect(IBattleInfo battleInfo, Battler battler, EffectSpec spec, bool autoPurge = true)
		{
			// Returns null when the spec or its prefab is missing, or when the parent case below
			// creates nothing.
			if (spec == null) {
				SysDebug.Log("Effect Spec is Null");
				return null;
			}
			
			GameObject prefab = GetPrefab(spec.assetType, spec.asset);
			if (prefab == null) {
				SysDebug.Log("Effect Prefab is Null");
				return null;
			}
			
			BattleEffectNode[] effects = null;
			// Opponent picks the other side: a hunter gets one effect per living monster, a
			// monster one per living hunter. An empty roster gives an empty array, not null. A
			// Self case whose battler is neither type, or an unlisted parent, leaves effects null.
			switch (spec.parent) {
			case TargetObject.Self:
				if (battler is Hunter) {
					effects = new BattleEffectNode[] { CreateEffect(prefab, GetEffectNode((Hunter)battler, spec.node), spec, autoPurge) };
				} else if (battler is Monster) {
					effects = new BattleEffectNode[] { CreateEffect(prefab, GetEffectNode((Monster)battler, spec.node), spec, autoPurge) };
				}
				break;
			case TargetObject.Opponent:
				if (battler is Hunter) {
					effects = CreateEffectMonsterAll(battleInfo, prefab, spec, autoPurge).ToArray();
				} else if (battler is Monster) {
					effects = CreateEffectHunterAll(battleInfo, prefab, spec, autoPurge).ToArray();
				}
				break;
			case TargetObject.HunterAll:
				effects = CreateEffectHunterAll(battleInfo, prefab, spec, autoPurge).ToArray();
				break;
			case TargetObject.HunterAllWithoutSelf:
				effects = CreateEffectHunterAll(battleInfo, prefab, spec, autoPurge,
				                                battler is Hunter ? battler.Id : -1).ToArray();
				break;
			case TargetObject.MonsterAll:
				effects = CreateEffectMonsterAll(battleInfo, prefab, spec, autoPurge).ToArray();
				break;
			case TargetObject.MonsterAllWithoutSelf:
				effects = CreateEffectMonsterAll(battleInfo, prefab, spec, autoPurge,
				                                 battler is Monster ? battler.Id : -1).ToArray();
				break;
			case TargetObject.Field:
				// Field effects are pooled under the battle's field root instead of a battler.
				effects = new BattleEffectNode[] { CreateEffect(prefab, battleInfo.FieldRoot, spec, autoPurge) };
				break;
			}
			
			if (effects == null) {
				SysDebug.Log("Effects is Null");
			}
			return effects;
		}
		
		/// <summary>
		/// 指定時間後にエフェクトを生成します.
		/// </summary>
		/// <param name="battleInfo">バトル情報.</param>
		/// <param name="battler">バトラー(エフェクトの親前提).</param>
		/// <param name="spec">エフェクト仕様.</param>
		/// <param name="modifyAction">生成後の補正用処理.</param>
		public void CreateEffectAtStartTime(IBattleInfo battleInfo, Battler battler, EffectSpec spec, Action<BattleEffectNode[]> modifyAction = null)
		{
			CreateEffectAtStartTimeWithCancelKey(battleInfo, battler, spec, defaultCancelKey, modifyAction);
		}
		
		/// <summary>
		/// キャンセルキーを指定して指定時間後にエフェクトを生成します.
		/// </summary>
		/// <param name="battleInfo">バトル情報.</param>
		/// <param name="battler">バトラー(エフェクトの親前提).</param>
		/// <param name="spec">エフェクト仕様.</param>
		/// <param name="cancelKey">キャンセルキー.</param>
		/// <param name="modifyAction">生成後の補正用処理.</param>
		public void CreateEffectAtStartTimeWithCancelKey(IBattleInfo battleInfo, Battler battler, EffectSpec spec, string cancelKey, Action<BattleEffectNode[]> modifyAction = null)
		{
			// A positive start time defers creation through a delay action, and a zero or negative
			// one creates in this call. The asynchronous preload starts loading at scheduling
			// time, during the delay.
			if (spec.startTime > 0.0f) {
				PreloadPrefab(spec.assetType, spec.asset, true);
				// The closure creates with autoPurge left at true, and modifyAction receives
				// whatever CreateEffect returns, including null. Cancelling the key before the
				// time comes drops both the creation and modifyAction.
				AddDelayAction(spec.startTime, () => {
					BattleEffectNode[] effects = CreateEffect(battleInfo, battler, spec);
					if (modifyAction != null) {
						modifyAction(effects);
					}
				}, cancelKey);	
			} else {
				// The immediate path also hands a possibly null array to modifyAction.
				BattleEffectNode[] effects = CreateEffect(battleInfo, battler, spec);
				if (modifyAction != null) {
					modifyAction(effects);
				}
			}
		}

		/// <summary>
		/// 飛翔モーションを生成します.
		/// </summary>
		/// <returns>生成した飛翔モーション.</returns>
		/// <param name="battleInfo">バトル情報.</param>
		/// <param name="battler">バトラー(飛翔モーションの親).</param>
		/// <param name="spec">飛翔モーション仕様.</param>
		public BattleFlyNode[] CreateFly(IBattleInfo battleInfo, Battler battler, FlySpec spec)
		{
			if (spec == null) {
				SysDebug.Log("Fly Spec is Null");
				return null;
			}
			
			GameObject prefab = GetPrefab(spec.assetType, spec.asset);
			if (prefab == null) {
				SysDebug.Log("Fly Prefab is Null");
				return null;
			}
			
			// Only Self and Field produce flies here. Any other parent, or Self with a battler of
			// neither type, ends at the null log below.
			switch (spec.parent) {
			case TargetObject.Self:
				if (battler is Hunter) {
					Hunter hunter = battler.Cast<Hunter>();
					// spec.node chooses the starting transform; the list overload then resolves
					// spec.target_parent to decide where each fly heads.
					return CreateFly(battleInfo, battler, prefab, GetEffectNode(hunter, spec.node), spec).ToArray();
				}
				if (battler is Monster) {
					Monster monster = battler.Cast<Monster>();
					return CreateFly(battleInfo, battler, prefab, GetEffectNode(monster, spec.node), spec).ToArray();
				}
				break;
			case TargetObject.Field:
				return CreateFly(battleInfo, battler, prefab, battleInfo.FieldRoot, spec).ToArray();
			}
			
			SysDebug.Log("Fly is Null");
			return null;
		}
		
		/// <summary>
		/// 指定時間後に飛翔モーションを生成します.
		/// </summary>
		/// <param name="battleInfo">バトル情報.</param>
		/// <param name="battler">バトラー(飛翔モーションの親).</param>
		/// <param name="spec">飛翔モーション仕様.</param>
		/// <param name="modifyAction">生成後の補正用処理.</param>
		public void CreateFlyAtStartTime(IBattleInfo battleInfo, Battler battler, FlySpec spec, Action<BattleFlyNode[]> modifyAction = null)
		{
			CreateFlyAtStartTimeWithCancelKey(battleInfo, battler, spec, defaultCancelKey, modifyAction);
		}

		/// <summary>
		/// キャンセルキーを指定して指定時間後に飛翔モーションを生成します.
		/// </summary>
		/// <param name="battleInfo">バトル情報.</param>
		/// <param name="battler">バトラー(飛翔モーションの親).</param>
		/// <param name="spec">飛翔モーション仕様.</param>
		/// <param name="cancelKey">キャンセルキー.</param>
		/// <param name="modifyAction">生成後の補正用処理.</param>
		public void CreateFlyAtStartTimeWithCancelKey(IBattleInfo battleInfo, Battler battler, FlySpec spec, string cancelKey, Action<BattleFlyNode[]> modifyAction = null)
		{
			// Same rule as effects, using start_time: positive values defer through a delay action
			// under cancelKey, and other values create at once.
			if (spec.start_time > 0.0f) {
				PreloadPrefab(spec.assetType, spec.asset, true);
				AddDelayAction(spec.start_time, () => {
					BattleFlyNode[] flies = CreateFly(battleInfo, battler, spec);
					if (modifyAction != null) {
						modifyAction(flies);
					}
				}, cancelKey);
			} else {
				BattleFlyNode[] flies = CreateFly(battleInfo, battler, spec);
				if (modifyAction != null) {
					modifyAction(flies);
				}
			}
		}

		/// <summary>
		/// 指定したルート以下のエフェクトを削除します.
		/// </summary>
		/// <param name="root">ルート.</param>
		public void ClearAll(Transform root)
		{
			// GetComponentsInChildren includes root itself, so a factory on root is cleared as
			// well as those below it.
			foreach (BattlePoolFactory factory in root.GetComponentsInChildren<BattlePoolFactory>()) {
				factory.ClearAll();
			}
		}

		/// <summary>
		/// 指定したルート以下の指定されたタグを持つエフェクトを削除します.
		/// </summary>
		/// <param name="root">ルート.</param>
		/// <param name="tag">削除対象タグ.</param>
		public void ClearWithTag(Transform root, int tag)
		{
			// Nodes are created with tag 0, and effects spawned when a fly finishes take their
			// fly's tag, so this can remove one group of effects while the others stay.
			foreach (BattlePoolFactory factory in root.GetComponentsInChildren<BattlePoolFactory>()) {
				factory.ClearWithTag(tag);
			}
		}

		/// <summary>
		/// スクリーンエフェクトを生成します.
		/// </summary>
		/// <returns>生成したスクリーンエフェクト.</returns>
		/// <param name="prefab">プレファブ.</param>
		/// <param name="pos">ワールド座標.</param>
		/// <param name="uiOffset">UIベースにした場合の座標.</param>
		public GameObject CreateScreenEffect(GameObject prefab, Vector3 pos, Vector3 uiOffset)
		{
			// Returns null when no prefab is given; the instance is placed on the main UI panel
			// from the world position and UI offset.
			GameObject go = null;
			if (prefab != null) {
				go = SysUIPanelManager.Instantiate3d(SysUIPanelId.Main, prefab, pos, uiOffset);
			}
			return go;
		}

		/// <summary>
		/// 一定時間後にスクリーンエフェクトを削除するよう指定し、生成します.
		/// </summary>
		/// <param name="prefab">プレファブ.</param>
		/// <param name="pos">ワールド座標.</param>
		/// <param name="uiOffset">UIベースにした場合の座標.</param>
		/// <param name="purgeTime">削除するまでの時間.</param>
		public void CreateScreenEffect(GameObject prefab, Vector3 pos, Vector3 uiOffset, float purgeTime)
		{
			// Destroy with a delay removes the instance after purgeTime seconds with no delay
			// action involved; nothing is scheduled when creation returned null.
			GameObject go = CreateScreenEffect(prefab, pos, uiOffset);
			if (go != null) {
				Destroy(go, purgeTime);
			}
		}

		/// <summary>
		/// ギアアップエフェクトを生成します.
		/// </summary>
		public void ShowGearUpEffect()
		{
			// The prefab is loaded and instantiated only once. Its position is taken at that
			// moment from the combo counter's screen position through the main camera, so later
			// calls reuse that first position.
			if (gearUpEffect == null) {
				GameObject prefab = GetPrefab(AssetType.EffectModel, "eff_btl_combo_plus_01");
				if (prefab == null) {
					return;
				}
				
				Vector3 pos = Camera.main.ScreenToWorldPoint(RpgUIManager.comboCtrl.ComboCountPos);
				gearUpEffect = prefab.InstantiateAsChild(CachedTrans, pos).AddComponent<ScalableParticle>();
			}
			gearUpEffect.gameObject.SetActive(true);
		}
		
		/// <summary>
		/// ダメージエフェクトを生成します.
		/// </summary>
		/// <param name="hunter">ハンター.</param>
		/// <param name="damage">ダメージ.</param>
		/// <param name="message">メッセージ.</param>
		/// <param name="spDamage">SPダメージか.</param> 
		/// <param name="finish">討伐ダメージか.</param>
		public void CreateMonsterDamageEffect(Hunter hunter, int damage, string message, bool spDamage, bool finish)
		{
			BattleRules brule = BattleRules.Instance;
			// The base size depends on whether the hunter belongs to the local player, then a
			// finishing hit multiplies it. Example: a base of 1.0 and a finish factor of 1.5 give
			// 1.5.
			float size = hunter.Status.IsMyOwn ? brule.dispMyHunterDamageSize : brule.dispOtherHunterDamageSize;
			if (finish) {
				size *= brule.dispFinishHunterDamageSize;
			}

			// Other players' hits show only the number, with the combo count forced to 0 and the
			// message removed.
			int comboNum = hunter.Status.ComboCount;
			if (!hunter.Status.IsMyOwn) {
				comboNum = 0;
				message = null;
			}

			if (spDamage) {
				// SP damage takes no combo count, even for the local player.
				damageEffect.ShowSpDamage(hunter.Status.Profile.posId, damage, hunter.View.MyColor, message, size);
			} else {
				damageEffect.ShowDamage(hunter.Status.Profile.posId, damage, hunter.View.MyColor, message, comboNum, size);
			}
		}

		/// <summary>
		/// モンスターに対するミスエフェクトを生成します.
		/// </summary>
		/// <param name="hunter">ハンター.</param>
		public void CreateMonsterMissEffect(Hunter hunter)
		{
			BattleRules brule = BattleRules.Instance;
			float size = hunter.Status.IsMyOwn ? brule.dispMyHunterDamageSize : brule.dispOtherHunterDamageSize;
			// Uses the same ownership-based size as damage, with no finish factor.
			damageEffect.ShowMiss(hunter.Status.Profile.posId, hunter.View.MyColor, size);
		}

		/// <summary>
		/// ギアバーストダメージエフェクトを生成します.
		/// </summary>
		/// <param name="hunter">ハンター.</param>
		/// <param name="damage">ダメージ.</param>
		public void CreateGearBurstDamageEffect(Hunter hunter, int damage)
		{
			// Gear burst damage always uses a fixed size of 1.0, unlike the other displays, which
			// scale by ownership.
			damageEffect.ShowGearBurstDamage(hunter.Status.Profile.posId, damage, hunter.View.MyColor, 1.0f);
		}

		/// <summary>
		/// ギアバーストのミスエフェクトを生成します.
		/// </summary>
		/// <param name="hunter">ハンター.</param>
		public void CreateGearBurstMissEffect(Hunter hunter)
		{
			BattleRules brule = BattleRules.Instance;
			float size = hunter.Status.IsMyOwn ? brule.dispMyHunterDamageSize : brule.dispOtherHunterDamageSize;
			// Size follows ownership as in the miss display; only the view method called differs.
			damageEffect.ShowGearBurstMiss(hunter.Status.Profile.posId, hunter.View.MyColor, size);
		}

		/// <summary>
		/// ギアバースト攻撃回避エフェクトを生成します.
		/// </summary>
		/// <param name="hunter">ハンター.</param>
		public void CreateGearBurstMissHitEffect(Hunter hunter)
		{
			BattleRules brule = BattleRules.Instance;
			float size = hunter.Status.IsMyOwn ? brule.dispMyHunterDamageSize : brule.dispOtherHunterDamageSize;
			damageEffect.ShowGearBurstMissHit(hunter.Status.Profile.posId, hunter.View.MyColor, size);
		}
		
		/// <summary>
		/// ギアバースト失敗エフェクトを生成します.
		/// </summary>
		/// <param name="hunter">ハンター.</param>
		public void CreateGearBurstInvalidEffect(Hunter hunter)
		{
			BattleRules brule = BattleRules.Instance;
			float size = hunter.Status.IsMyOwn ? brule.dispMyHunterDamageSize : brule.dispOtherHunterDamageSize;
			damageEffect.ShowGearBurstInvalid(hunter.Status.Profile.posId, hunter.View.MyColor, size);
		}

		/// <summary>
		/// 連撃カットインを行います.
		/// </summary>
		/// <param name="gbName">ギア名.</param>
		public void CutinCombineGearBurst(string gbName)
		{
			cutinNameView.StartCutin(gbName);
		}

		/// <summary>
		/// 告知メッセージを登録します.
		/// </summary>
		/// <param name="message">Message.</param>
		public void EntryNoticeMessage(string message)
		{
			noticeBoard.EntryMessage(message); 
		}
		
		#endregion // Interface

		#region Delayed action

		/// <summary>
		/// 遅延アクションを追加します.
		/// </summary>
		/// <param name="delayTime">遅延時間.</param>
		/// <param name="action">アクション.</param>
		/// <param name="cancelKey">中断キー.</param>
		public void AddDelayAction(float delayTime, Action action, string cancelKey = null)
		{
			if (string.IsNullOrEmpty(cancelKey)) {
				cancelKey = defaultCancelKey;
			}
			
			// A null or empty key was replaced above, so every action lands in some bucket that
			// CancelDelayAction can reach.
			List<DelayAction> actions;
			if (!delayActionDict.TryGetValue(cancelKey, out actions)) {
				// Each new bucket starts with a capacity of 8 and stays in the dictionary from
				// then on.
				actions = new List<DelayAction>(8);
				delayActionDict.Add(cancelKey, actions);
			}
			
			// The stored time is absolute. Example: at Time.time 3.2 a delay of 0.8 stores 4.0. A
			// zero or negative delay stores a time not after now, so it runs at the next check in
			// Update.
			actions.Add(new DelayAction{ delayTime = Time.time + delayTime, action = action });
		}
		
		/// <summary>
		/// 遅延アクションをフレーム数で追加します.
		/// </summary>
		/// <param name="delayFrame">遅延フレーム数.</param>
		/// <param name="action">アクション.</param>
		/// <param name="cancelKey">中断キー.</param>
		public void AddDelayActionByFrame(int delayFrame, Action action, string cancelKey = null)
		{
			// Frames are converted to seconds using the target frame rate, or the battle's default
			// rate when no positive target is set. Example: 30 frames at 60 fps give 0.5 seconds.
			// The real frame count can differ if the game runs slower than that rate.
			float delayTime = delayFrame / (float)(Application.targetFrameRate > 0 ? Application.targetFrameRate : BattleContext.Instance.DefaultFrameRate);
			AddDelayAction(delayTime, action, cancelKey);
		}

		/// <summary>
		/// 遅延アクションを中断させます.
		/// </summary>
		/// <param name="cancelKey">中断キー.</param>
		public void CancelDelayAction(string cancelKey = null)
		{
			if (string.IsNullOrEmpty(cancelKey)) {
				cancelKey = defaultCancelKey;
			}
			
			List<DelayAction> actions;
			// Only the matching bucket is emptied; an unknown key does nothing, and the emptied
			// list stays registered for reuse.
			if (delayActionDict.TryGetValue(cancelKey, out actions)) {
				actions.Clear();
			}
		}
		
		/// <summary>
		/// 遅延アクションをすべて消去します.
		/// </summary>
		public void ClearDelayAction()
		{
			// Empties every bucket but keeps the keys; the purge path in Update calls this before
			// purging pools.
			foreach (List<DelayAction> actions in delayActionDict.Values) {
				actions.Clear();
			}
		}
		
		#endregion // Delayed action

		#region Private method

		/// <summary>
		/// 全ハンターにエフェクトを生成したリストを取得します.
		/// </summary>
		/// <returns>生成したエフェクトのリスト.</returns>
		/// <param name="battleInfo">バトル情報.</param>
		/// <param name="prefab">プレファブ.</param>
		/// <param name="spec">エフェクト仕様.</param>
		/// <param name="autoPurge">自動パージか.</param>
		/// <param name="withoutId">除外するId.</param>
		private List<BattleEffectNode> CreateEffectHunterAll(IBattleInfo battleInfo, GameObject prefab, EffectSpec spec, bool autoPurge, int withoutId = -1)
		{
			// Capacity is the full roster size, but only living hunters whose id differs from
			// withoutId receive an effect.
			List<BattleEffectNode> effects = new List<BattleEffectNode>(battleInfo.HunterList.Length);
			foreach (Hunter hunter in battleInfo.HunterList) {
				if (hunter.Id != withoutId && hunter.Status.IsAlive) {
					effects.Add(CreateEffect(prefab, GetEffectNode(hunter, spec.node), spec, autoPurge));
				}
			}
			return effects;
		}
		
		/// <summary>
		/// 全モンスターにエフェクトを生成したリストを取得します.
		/// </summary>
		/// <returns>生成したエフェクトのリスト.</returns>
		/// <param name="battleInfo">バトル情報.</param>
		/// <param name="prefab">プレファブ.</param>
		/// <param name="spec">エフェクト仕様.</param>
		/// <param name="autoPurge">自動パージか.</param>
		/// <param name="withoutId">除外するId.</param>
		private List<BattleEffectNode> CreateEffectMonsterAll(IBattleInfo battleInfo, GameObject prefab, EffectSpec spec, bool autoPurge, int withoutId = -1)
		{
			// Mirrors the hunter version: only living monsters whose id differs from withoutId get
			// an effect.
			List<BattleEffectNode> effects = new List<BattleEffectNode>(battleInfo.MonsterList.Length);
			foreach (Monster monster in battleInfo.MonsterList) {
				if (monster.Id != withoutId && monster.Status.IsAlive) {
					effects.Add(CreateEffect(prefab, GetEffectNode(monster, spec.node), spec, autoPurge));
				}
			}
			return effects;
		}
		
		/// <summary>
		/// エフェクトを生成します.
		/// </summary>
		/// <returns>生成したエフェクト.</returns>
		/// <param name="prefab">プレファブ.</param>
		/// <param name="parent">親.</param>
		/// <param name="spec">エフェクト仕様.</param>
		/// <param name="autoPurge">重要度の低い順に自動でパージするか.</param>
		private BattleEffectNode CreateEffect(GameObject prefab, Transform parent, EffectSpec spec, bool autoPurge)
		{
			// target keeps the battler node. For target-following methods the pool parent becomes
			// this object, so the effect is not parented to the battler and instead gets target
			// through TargetNode below.
			Transform target = parent;
			switch (spec.method) {
			case EffectSpec.Method.Target:
			case EffectSpec.Method.TargetStrict:
			case EffectSpec.Method.TargetOnlyOnce:
			case EffectSpec.Method.TargetStrictOnlyOnce:
				parent = CachedTrans;
				break;
			}

			// The pool comes from the factory for the chosen parent, then by prefab, so where a
			// node lives depends on the method switch above.
			BattleEffectPool pool = BattlePoolFactory.Get(parent).GetEffectPool(prefab);
			BattleEffectNode node = pool.CreateEffect(spec.lifeTime, spec.fadeTime);
			// Effects whose purge mode is Control are never marked auto-purge, whatever the caller
			// asks.
			node.AutoPurge = autoPurge && spec.onPurge != EffectSpec.OnPurge.Control;
			node.SetAnimationSpeed(spec.scale_speed);
			node.Controller.SetParameter(spec.scale_x, spec.scale_speed, MaxParticleNum);
			// Post-increment, so the first node gets 0 and each node after it gets the next
			// number.
			node.SerialId = serialId++;
			node.Tag = 0;
			
			switch (spec.method) {
			// Only the two OnlyOnce methods set this flag; every other method clears it, since
			// pooled nodes may carry it from an earlier use.
			case EffectSpec.Method.TargetOnlyOnce:
			case EffectSpec.Method.TargetStrictOnlyOnce:
				node.IsOnlyOnce = true;
				break;
			default:
				node.IsOnlyOnce = false;
				break;
			}

			switch (spec.method) {
			case EffectSpec.Method.Matrix:
				// Matrix applies the spec's offset, rotation and scale directly as local values
				// under its parent and follows no target.
				node.CachedTrans.localPosition = new Vector3(spec.offset_x, spec.offset_y, spec.offset_z);
				node.CachedTrans.localEulerAngles = new Vector3(spec.rotation_x, spec.rotation_y, spec.rotation_z);
				node.CachedTrans.localScale = new Vector3(spec.scale_x, spec.scale_y, spec.scale_z);
				node.TargetNode = null;
				break;
			case EffectSpec.Method.Position:
			case EffectSpec.Method.Target:
			case EffectSpec.Method.TargetStrict:
			case EffectSpec.Method.TargetOnlyOnce:
			case EffectSpec.Method.TargetStrictOnlyOnce:
				// Target-following methods zero the local transform and store the spec offsets on
				// the node instead, so placement is computed relative to the target.
				node.CachedTrans.localPosition = Vector3.zero;
				node.CachedTrans.localRotation = Quaternion.identity;
				node.CachedTrans.localScale = new Vector3(spec.scale_x, spec.scale_y, spec.scale_z);
				node.TargetNode = target;
				// Only TargetStrict also turns with the target (WorldStrict); every other
				// target-following method uses the World mode.
				node.NowOffsetUsage = spec.method == EffectSpec.Method.TargetStrict ? BattleEffectNode.OffsetUsage.WorldStrict : BattleEffectNode.OffsetUsage.World;
				node.OffsetPosition = new Vector3(spec.offset_x, spec.offset_y, spec.offset_z);
				node.OffsetRotation = new Vector3(spec.rotation_x, spec.rotation_y, spec.rotation_z);
				break;
			case EffectSpec.Method.PositionInCam:
				node.CachedTrans.localPosition = Vector3.zero;
				node.CachedTrans.localRotation = Quaternion.identity;
				node.CachedTrans.localScale = new Vector3(spec.scale_x, spec.scale_y, spec.scale_z);
				node.TargetNode = target;
				// PositionInCam uses the same setup, but the node applies its offsets in camera
				// mode.
				node.NowOffsetUsage = BattleEffectNode.OffsetUsage.Camera;
				node.OffsetPosition = new Vector3(spec.offset_x, spec.offset_y, spec.offset_z);
				node.OffsetRotation = new Vector3(spec.rotation_x, spec.rotation_y, spec.rotation_z);
				break;
			}
			
			// Applies the placement chosen above at once, in the frame the node is created.
			node.TrackTarget();
			return node;
		}

		/// <summary>
		/// 指定した親に対して生成された飛翔モーションを取得します.
		/// </summary>
		/// <returns>生成された飛翔モーション.</returns>
		/// <param name="battleInfo">バトル情報.</param>
		/// <param name="battler">バトラー(飛翔モーションの親).</param>
		/// <param name="prefab">プレファブ.</param>
		/// <param name="parent">親.</param>
		/// <param name="spec">飛翔モーション仕様.</param>
		public List<BattleFlyNode> CreateFly(IBattleInfo battleInfo, Battler battler, GameObject prefab, Transform parent, FlySpec spec)
		{
			// target_parent decides where the flies go. Self gives one fly to a node on the same
			// battler, and any non-hunter is cast to Monster here. Opponent gives one fly per
			// living opponent. Other values give an empty list, which the caller turns into an
			// empty array.
			List<BattleFlyNode> flies = new List<BattleFlyNode>();
			switch (spec.target_parent) {
			case TargetObject.Self:
				if (battler is Hunter) {
					Hunter hunter = battler.Cast<Hunter>();
					flies.Add(CreateFly(battleInfo, battler, prefab, parent, GetEffectNode(hunter, spec.target_node), spec));
				} else {
					Monster monster = battler.Cast<Monster>();
					flies.Add(CreateFly(battleInfo, battler, prefab, parent, GetEffectNode(monster, spec.target_node), spec));
				}
				break;
			case TargetObject.Opponent:
				if (battler is Hunter) {
					foreach (Monster monster in battleInfo.MonsterList) {
						if (monster.Status.IsAlive) {
							flies.Add(CreateFly(battleInfo, battler, prefab, parent, GetEffectNode(monster, spec.target_node), spec));
						}
					}
				} else if (battler is Monster) {
					foreach (Hunter hunter in battleInfo.HunterList) {
						if (hunter.Status.IsAlive) {
							flies.Add(CreateFly(battleInfo, battler, prefab, parent, GetEffectNode(hunter, spec.target_node), spec));
						}
					}
				}
				break;
			case TargetObject.Field:
				flies.Add(CreateFly(battleInfo, battler, prefab, parent, battleInfo.FieldRoot, spec));
				break;
			}
			return flies;
		}
		
		/// <summary>
		/// 指定した親/ターゲットに対して飛翔モーションを生成します.
		/// </summary>
		/// <returns>生成した飛翔モーション.</returns>
		/// <param name="battleInfo">バトル情報.</param>
		/// <param name="battler">バトラー(飛翔モーションの親).</param>
		/// <param name="prefab">プレファブ.</param>
		/// <param name="parent">親.</param>
		/// <param name="target">ターゲット.</param>
		/// <param name="spec">飛翔モーション仕様.</param>
		private BattleFlyNode CreateFly(IBattleInfo battleInfo, Battler battler, GameObject prefab, Transform parent, Transform target, FlySpec spec)
		{
			// Every fly pool hangs under this object whatever the start parent; the start position
			// comes from Parent and Offset instead.
			BattleFlyPool pool = BattlePoolFactory.Get(CachedTrans).GetFlyPool(prefab);
			BattleFlyNode node = pool.CreateFly(spec.life_time);
			node.Tangent = spec.tangent;
			node.BindTime = spec.bindTime;
			node.SetAnimationSpeed(spec.scale_speed);
			node.Controller.SetParameter(spec.scale_x, spec.scale_speed, MaxParticleNum);
			node.IsReverse = spec.direction == FlySpec.Direction.Reverse;
			node.Tracing = spec.facing == FlySpec.Facing.Tracing;
			node.SerialId = serialId++;
			node.Tag = 0;
			
			node.Parent = parent;
			node.Offset = new Vector3(spec.offset_x, spec.offset_y, spec.offset_z);
			node.IsWorldSpace = spec.space == FlySpec.OffsetSpace.World;
			// The start end receives !IsReverse and the target end IsReverse, so a reversed fly
			// passes the opposite flag to each end.
			node.UpdateStartPos(!node.IsReverse);
			
			node.Target = target;
			node.TargetOffset = new Vector3(spec.target_offset_x, spec.target_offset_y, spec.target_offset_z);
			node.IsTargetWorldSpace = spec.target_space == FlySpec.OffsetSpace.World;
			node.UpdateTargetPos(node.IsReverse);
			
			node.Rotation = new Vector3(spec.rotation_x, spec.rotation_y, spec.rotation_z);
			node.CachedTrans.localScale = new Vector3(spec.scale_x, spec.scale_y, spec.scale_z);
			
			switch (spec.interp) {
			case FlySpec.Interp.EaseIn:
				// EaseIn is 1 - cos(rate·π/2): a rate of 0.5 gives about 0.29, so motion starts
				// slow. EaseOut is sin(rate·π/2): 0.5 gives about 0.71, so it starts fast.
				node.interpFunc = (rate) => { return (1.0f - Mathf.Cos(rate * Mathf.PI * 0.5f)); };
				break;
			case FlySpec.Interp.EaseOut:
				node.interpFunc = (rate) => { return Mathf.Sin(rate * Mathf.PI * 0.5f); };
				break;
			default:
				node.interpFunc = null;
				break;
			}
			
			switch (spec.action) {
			case FlySpec.Action.SpawnEffect:
				// The closures capture node, spec and battler and run when the node invokes
				// onFinished; other action values leave onFinished untouched.
				node.onFinished = () => {
					SpawnEffectByFly(battleInfo, battler, node, spec.action_param);
				};
				break;
			case FlySpec.Action.InvokeMethod:
				node.onFinished = () => {
					// action_param is used as the message name, and the single argument is an
					// object array of the battle info, the battler and the fly's target position.
					battler.SendMessage(spec.action_param, new object[]{ battleInfo, battler, node.TargetPos });
				};
				break;
			}
			
			return node;
		}
		
		/// <summary>
		/// 飛翔モーションの終了によって指定されたエフェクトを生成します.
		/// </summary>
		/// <param name="battleInfo">バトル情報.</param>
		/// <param name="battler">バトラー(飛翔モーションの親).</param>
		/// <param name="parent">エフェクトを生成する飛翔モーション.</param>
		/// <param name="packId">生成するエフェクトのパックId.</param>
		private void SpawnEffectByFly(IBattleInfo battleInfo, Battler battler, BattleFlyNode parent, string packId)
		{
			// The pack is looked up in hunter or monster data by battler type, and spec lookups
			// use the same type; for any other battler the pack stays null and nothing spawns.
			BattlerType botType = BattlerType.Hunter;
			EffectPack effectPack = null;
			if (battler is Hunter) {
				effectPack = HunterBaseData.Instance.GetEffectPack(packId);
			} else if (battler is Monster) {
				effectPack = MonsterBaseData.Instance.GetEffectPack(packId);
				botType = BattlerType.Monster;
			}

			if (effectPack != null) {
				foreach (int effectId in effectPack.effects) {
					EffectSpec spec = EffectBaseData.Instance.GetEffectSpec(botType, effectId);
					if (spec != null) {
						// Effects are created from the battler's side using each spec's own
						// parent, not at the fly's position. The fly contributes only its tag, so
						// ClearWithTag can remove them with the fly's group.
						BattleEffectNode[] effects = CreateEffect(battleInfo, battler, spec);
						if (effects == null) {
							continue;
						}
						foreach (BattleEffectNode node in effects) {
							node.Tag = parent.Tag;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// 指定したプレファブを事前に読み込みます.
		/// </summary>
		/// <param name="assetType">アセットタイプ.</param>
		/// <param name="assetName">アセット名.</param>
		/// <param name="isAsync">If set to <c>true</c> is async.</param>
		private void PreloadPrefab(AssetType assetType, string assetName, bool isAsync)
		{
			// Only EffectModel assets are handled; other asset types are not preloaded.
			switch (assetType) {
			case AssetType.EffectModel:
				resources.PreloadPrefab(BattleResources.EffectModelPath(assetName), isAsync);
				break;
			}
		}
		
		/// <summary>
		/// 指定したプレファブを取得します.
		/// </summary>
		/// <param name="assetType">アセットタイプ.</param>
		/// <param name="assetName">アセット名.</param>
		private GameObject GetPrefab(AssetType assetType, string assetName)
		{
			// Any asset type other than EffectModel yields null, which makes CreateEffect and
			// CreateFly log and return null.
			switch (assetType) {
			case AssetType.EffectModel:
				return resources.GetPrefab(BattleResources.EffectModelPath(assetName));
			}
			return null;
		}
		
		/// <summary>
		/// ハンターからエフェクトのノードを取得します.
		/// </summary>
		/// <returns>エフェクトを生成するTransform.</returns>
		/// <param name="hunter">ハンター.</param>
		/// <param name="joinNode">接合対象ノード.</param>
		private Transform GetEffectNode(Hunter hunter, JoinNode joinNode)
		{
			return GetEffectNode(hunter.View, joinNode);
		}
		
		/// <summary>
		/// モンスターからエフェクトのノードを取得します.
		/// </summary>
		/// <returns>エフェクトを生成するTransform.</returns>
		/// <param name="monster">モンスター.</param>
		/// <param name="joinNode">接合対象ノード.</param>
		private Transform GetEffectNode(Monster monster, JoinNode joinNode)
		{
			return GetEffectNode(monster.View, joinNode);
		}
		
		/// <summary>
		/// バトラーからエフェクトのノードを取得します.
		/// </summary>
		/// <returns>エフェクトを生成するTransform.</returns>
		/// <param name="view">バトラー.</param>
		/// <param name="joinNode">接合対象ノード.</param>
		private Transform GetEffectNode(BattlerView view, JoinNode joinNode)
		{
			// Each listed join value maps to the matching node on the view, and Root maps to the
			// view's own transform.
			switch (joinNode) {
			case JoinNode.Root:       return view.CachedTrans;
			case JoinNode.EffectNode01:    return view.GetEffectNode(BattlerView.EffectNodeId.EffectNode01);
			case JoinNode.EffectNode02:    return view.GetEffectNode(BattlerView.EffectNodeId.EffectNode02);
			case JoinNode.EffectNode03:    return view.GetEffectNode(BattlerView.EffectNodeId.EffectNode03);
			case JoinNode.EffectNode04:    return view.GetEffectNode(BattlerView.EffectNodeId.EffectNode04);
			case JoinNode.EffectNode05:    return view.GetEffectNode(BattlerView.EffectNodeId.EffectNode05);
			case JoinNode.EffectNode06:    return view.GetEffectNode(BattlerView.EffectNodeId.EffectNode06);
			case JoinNode.EffectNode07:    return view.GetEffectNode(BattlerView.EffectNodeId.EffectNode07);
			case JoinNode.EffectNode08:    return view.GetEffectNode(BattlerView.EffectNodeId.EffectNode08);
			}
			// Any join value not listed above falls back to the view's effect root.
			return view.EffectRoot;
		}

		/// <summary>
		/// 遅延アクションを実行します.
		/// </summary>
		/// <returns>コルーチン.</returns>
		/// <param name="param">実行情報.</param>
		private IEnumerator InvokeDelayAction(Tuple<Action, float> param)
		{
			// Waits Value2 seconds in scaled time, then runs Value1 if it is not null.
			yield return new WaitForSeconds(param.Value2);
			if (param.Value1 != null) {
				param.Value1();
			}
		}

		/// <summary>
		/// メモリ警告を受信した.
		/// プール解放とアセットアンロードを実行する.
		/// </summary>
		private void OnReceiveMemoryWarning()
		{
			// A warning is accepted only while an allowance remains and more than one second of
			// real time has passed since the last accepted one. Example: with a count of 1, a
			// warning at 30.0 s sets both flags and drops the count to 0, and all later warnings
			// are ignored. realtimeSinceStartup keeps counting while Time.timeScale is zero.
			if (AllowPurgeCount > 0) {
				float now = Time.realtimeSinceStartup;
				if (now - lastPurgeTime > minPurgeInterval) {
					lastPurgeTime = now;
					AllowPurgeCount -= 1;
					// Only flags are set here; the purge and unload happen on the next Update.
					IsNeedPurge = true;
					IsNeedUnload = true;
				}
			}
		}

		#endregion
	}
}
