/*
 * Shared base for monster conditions: it turns the generic Battler and object callbacks of
 * AlterBehaviour into typed Monster and FactorInfo hooks that subclasses override. Activation and
 * inactivation also manage an optional effect node tied to a cancel key made from the factor name.
 * OnActive counts effectTime down before asking the subclass whether to continue.
 */
namespace Rpg.Battle.Condition
{
/// <summary>
/// モンスターコンディションのベース.
/// </summary>
public class MonsterBase : AlterBehaviour<Monster.ConditionFactor>
{
	/// <summary>
	/// Looked up from effectId in the constructor; it stays null when no id is given, and then
	/// activation creates no effect.
	/// </summary>
	private Data.EffectPack			pack;
	/// <summary>
	/// The current effect node, set by the creation callback and cleared on every activation and
	/// inactivation.
	/// </summary>
	private BattleEffectBaseNode	node;


	/// <summary>
	/// Initializes a new instance of the
	/// <see cref="Rpg.Battle.Condition.MonsterBase"/> class.
	/// </summary>
	/// <param name="factor">Factor.</param>
	/// <param name="isOnlyDirty">If set to <c>true</c> is only dirty.</param>
	/// <param name="effectId">Effect id.</param>
	public MonsterBase(Monster.ConditionFactor factor,
					   bool                    isOnlyDirty = false,
					   string                  effectId    = null)
		: base(factor, isOnlyDirty)
	{
		if (!string.IsNullOrEmpty(effectId))
			pack = Data.MonsterBaseData.Instance.GetEffectPack(effectId);
	}


	protected override void OnUpdateCheck(
		BattleMaster battleMaster,
		Battler      battler,
		object       param)
	{
		OnUpdateCheckSelf(
			battleMaster,
			battler.Cast<Monster>(),
			(ConditionSet<Monster.ConditionFactor>.FactorInfo)param);
	}


	protected override void OnInactivate(
		BattleMaster battleMaster,
		Battler      battler,
		object       param)
	{
		ConditionSet<Monster.ConditionFactor>.FactorInfo info = (ConditionSet<Monster.ConditionFactor>.FactorInfo)param;
		// Both values are zeroed before OnInactivateSelf runs, so subclass inactivation hooks see
		// 0 in each.
		info.effectValue = 0;
		info.optionValue = 0;
		Monster monster = battler.Cast<Monster>();
		OnInactivateSelf( battleMaster, monster, info );
		if (node != null) {
			// 残っているエフェクトはフェードアウトで消す
			if(node is BattleEffectNode) {
				(node as BattleEffectNode).FadeOut();
			}
			else {
				node.Purge();
			}
			node = null;
		}
		// This uses the same Factor.ToString() key that OnActivate passes to
		// CreateEffectWithCancelKey.
		battleMaster.Effector.CancelDelayAction(Factor.ToString());
	}


	protected override bool OnInactive(
		BattleMaster battleMaster,
		Battler      battler,
		object       param)
	{
		return OnInactiveSelf(
			battleMaster,
			battler.Cast<Monster>(),
			(ConditionSet<Monster.ConditionFactor>.FactorInfo)param);
	}


	protected override void OnActivate(
		BattleMaster battleMaster,
		Battler      battler,
		object       param)
	{
		Monster monster = battler.Cast<Monster>();
		// OrderChange is OR-ed in, so policy flags already set are kept.
		monster.Status.NowActionPolicy |= MonsterStatus.ActionPolicy.OrderChange;

		OnActivateSelf( battleMaster, monster, (ConditionSet<Monster.ConditionFactor>.FactorInfo)param );
		// OnActivateSelf runs before the old node is cleared and the new effect is created, so
		// subclass start effects are issued first.
		if (node != null) {
			// エフェクト残っているので消す
			if(node is BattleEffectNode) {
				(node as BattleEffectNode).FadeOut();
			}
			else {
				node.Purge();
			}
			node = null;
		}
		battleMaster.Effector.CancelDelayAction(Factor.ToString());
		if (pack != null)
			battler.Cast<Monster>().CreateEffectWithCancelKey(battleMaster, pack, Factor.ToString(), (result) => {
				BattleEffectBaseNode bundle = BattleEffectNodeExtensions.Bundle( result );
				// The bundle chains to whatever node is current when the callback runs, then
				// becomes the current node.
				bundle.ChainNode = node;
				node = bundle;
			});
	}


	protected override bool OnActive(
		BattleMaster battleMaster,
		Battler      battler,
		object       param)
	{
		// デルタタイムを引き算
		ConditionSet<Monster.ConditionFactor>.FactorInfo info = (ConditionSet<Monster.ConditionFactor>.FactorInfo)param;
		// It is only counted down while positive, though a single frame can still push it below
		// zero.
		if (info.effectTime > 0)
			info.effectTime -= UnityEngine.Time.deltaTime;

		// OnActiveSelf runs first, so the effectTime test sees its changes; when Sleep or an aura
		// zeroes effectTime and returns false, the whole result is false.
		return OnActiveSelf(battleMaster, battler.Cast<Monster>(), info) ||
			   info.effectTime > 0;
	}


	protected virtual void OnUpdateCheckSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
	}


	protected virtual void OnInactivateSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
	}


	protected virtual bool OnInactiveSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		return false;
	}


	protected virtual void OnActivateSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
	}


	protected virtual bool OnActiveSelf(
		BattleMaster battleMaster,
		Monster      monster,
		ConditionSet<Monster.ConditionFactor>.FactorInfo info)
	{
		return false;
	}
}
}
