/*
 * Condition-flag behaviour for the Substitute factor of a monster: while the flag is set, it
 * drives a separate effect node's animations and a floating damage view. OnActivate takes the
 * effect node from the FactorInfo option value, resets the monster's DamageCount and starts the
 * idle clip. OnActive keeps idle looping and keeps the flag set only while DamageCount stays below
 * the effect value. OnReceiveMessage plays the damage clip and shows the message number in the sub
 * view, and OnInactivate plays the dead clip and destroys the sub view. OnInactive waits for that
 * clip to end before purging the node, and effectNode and subView are the state all these calls
 * share.
 */
using UnityEngine;

namespace Rpg.Battle.ConditionFlag //!< 条件特殊フラグ
{
	/// <summary>
	/// モンスター子ガード
	/// </summary>
	public class MonsterChildGuard : AlterBehaviour<Monster.ConditionFlagFactor>
	{

		/// <summary>
		/// エフェクトノード
		/// </summary>
		private BattleEffectNode effectNode;
		/// <summary>
		/// Both effect packs are looked up once in the constructor from MonsterBaseData and reused
		/// for every damage and dead event.
		/// </summary>
		private Data.EffectPack effDamage;
		private Data.EffectPack effDead;
		/// <summary>
		/// Created in the constructor; OnReceiveMessage builds it again after OnInactivate has
		/// destroyed it, so a later message still has a view to draw on.
		/// </summary>
		private MonsterSubView subView;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MonsterChildGuard() : base(Monster.ConditionFlagFactor.Substitute, false)
		{
			Data.MonsterBaseData baseData = Rpg.Battle.Data.MonsterBaseData.Instance;
			effDamage = baseData.GetEffectPack("GDRG00_MO_1160000_DMG_RA");
			effDead = baseData.GetEffectPack("GDRG00_MO_1160000_DEAD_RA");
			// Instantiates the MonsterSub prefab at the origin of the main panel and keeps its
			// MonsterSubView component; OnReceiveMessage repeats the same steps.
			if (subView == null) {
				string path = Data.BattleResources.FieldModelPath("MonsterSub");
				DRAROTEC.SysResourceRequest request = DRAROTEC.SysResourceLoader.Load(path, DRAROTEC.SysResourceLoadType.Async);
				GameObject obj = DRAROTEC.SysUIPanelManager.Instantiate3d(DRAROTEC.SysUIPanelId.Main, request.prefab, new Vector3(0f, 0f, 0f));
				subView = obj.GetComponent<MonsterSubView>();
			}
		}

		/// <summary>
		/// メッセージに相応した動作を行う
		/// </summary>
		/// <param name="battleMaster">バトルモジュール</param>
		/// <param name="battler">変化対象</param>
		/// <param name="message">特殊メッセージ</param>
		/// <param name="param">追加情報</param>
		protected override void OnReceiveMessage(BattleMaster battleMaster, Battler battler, int message, object param)
		{
			// Both checks are needed because the node comes from the activation option value and
			// may be absent or have no Animation components; in either case the clip and the
			// damage effect are skipped.
			if ((effectNode != null) && effectNode.Animations.Length > 0) {
				effectNode.Animations[0].Play("mo_1160000_damage");
				Monster monster = battler.Cast<Monster>();
				monster.CreateEffect(battleMaster, effDamage, null, null);
			}
			if (subView == null) {
				string path = Data.BattleResources.FieldModelPath("MonsterSub");
				DRAROTEC.SysResourceRequest request = DRAROTEC.SysResourceLoader.Load(path, DRAROTEC.SysResourceLoadType.Async);
				GameObject obj = DRAROTEC.SysUIPanelManager.Instantiate3d(DRAROTEC.SysUIPanelId.Main, request.prefab, new Vector3(0f, 0f, 0f));
				subView = obj.GetComponent<MonsterSubView>();
			}
			if (subView != null) {
				subView.gameObject.SetActive(true);
				subView.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
				// The integer message is shown as text in the damage_normal style, so a message of
				// 120 is displayed as "120".
				string message_st = message.ToString();
				subView.DispDamage("damage_normal", message_st);
			}
		}

		/// <summary>
		/// 消滅処理
		/// </summary>
		/// <param name="battleMaster">バトルモジュール</param>
		/// <param name="battler">変化対象</param>
		/// <param name="param">追加情報</param>
		protected override void OnInactivate(BattleMaster battleMaster, Battler battler, object param)
		{
			// Starts the dead clip but does not purge the node; OnInactive waits for this clip to
			// finish before purging it.
			if ((effectNode != null) && effectNode.Animations.Length > 0) {
				effectNode.Animations[0].Play("mo_1160000_dead");
				Monster monster = battler.Cast<Monster>();
				monster.CreateEffect(battleMaster, effDead, null, null);
			}
			// The sub view is destroyed rather than hidden and the field is set to null, which
			// lets OnReceiveMessage build a fresh one if a message arrives afterwards.
			if (subView != null) {
				GameObject.Destroy(subView.gameObject);
				subView = null;
			}
		}

		/// <summary>
		/// 消滅遅延処理
		/// </summary>
		/// <param name="battleMaster">バトルモジュール</param>
		/// <param name="battler">変化対象</param>
		/// <param name="param">追加情報</param>
		/// <returns>
		/// 消滅する場合はtrue
		/// </returns>
		protected override bool OnInactive(BattleMaster battleMaster, Battler battler, object param)
		{
			if (effectNode != null) {
				if (effectNode.Animations.Length > 0) {
					// While the first clip is still playing, the method returns before purging, so
					// the node survives until the dead clip started in OnInactivate ends; after
					// that the node is purged and cleared, and later calls skip this block.
					if (effectNode.Animations[0].isPlaying == true) {
						return false;
					}					
				}
				effectNode.Purge();
				effectNode = null;
			}
			return false;
		}

		/// <summary>
		/// 発動処理
		/// </summary>
		/// <param name="battleMaster">バトルモジュール</param>
		/// <param name="battler">変化対象</param>
		/// <param name="param">追加情報</param>
		protected override void OnActivate(BattleMaster battleMaster, Battler battler, object param)
		{
			// The param must be the ConditionFlagSet FactorInfo that ConditionFlagSet.Update
			// passes in; any other object makes this cast throw.
			var info = (Rpg.Battle.ConditionFlagSet<Monster.ConditionFlagFactor>.FactorInfo)param;
			Monster monster = battler.Cast<Monster>();
			MonsterCommonStatus mss = monster.Status.CommonStatus;
			// Resets the counter that OnActive compares with the effect value, so each activation
			// starts a new count.
			mss.DamageCount = 0;
			// A node left from an earlier activation is purged before the new one is taken, so two
			// nodes never stay alive at once.
			if (effectNode != null) {
				effectNode.Purge();
				effectNode = null;
			}
			// The as cast yields null when the option value is not a BattleEffectNode, which turns
			// off all node animation in this behaviour.
			effectNode = info.optionValue as BattleEffectNode;
			if ((effectNode != null) && effectNode.Animations.Length > 0) {
				effectNode.Animations[0].Play("mo_1160000_idle");
			}
		}

		/// <summary>
		/// 持続処理
		/// </summary>
		/// <param name="battleMaster">バトルモジュール</param>
		/// <param name="battler">変化対象</param>
		/// <param name="param">追加情報</param>
		/// <returns>
		/// 持続する場合はtrue
		/// </returns>
		protected override bool OnActive(BattleMaster battleMaster, Battler battler, object param)
		{
			var info = (Rpg.Battle.ConditionFlagSet<Monster.ConditionFlagFactor>.FactorInfo)param;
			// Restarts idle whenever no clip is playing, so the node goes back to idle after a
			// damage clip finishes.
			if ((effectNode != null) && effectNode.Animations.Length > 0 && !effectNode.Animations[0].isPlaying) {
				effectNode.Animations[0].Play("mo_1160000_idle");
			}
			Monster monster = battler.Cast<Monster>();
			MonsterCommonStatus mss = monster.Status.CommonStatus;
			// Example: with effectValue 3 the flag stays on while DamageCount is 0, 1 or 2 and
			// ends when it reaches 3; an effect value of 0 or less ends it on the first update.
			return mss.DamageCount < info.effectValue;
		}
	}
}
