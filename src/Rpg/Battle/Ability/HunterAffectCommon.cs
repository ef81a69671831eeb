/*
 * An ability effect whose constructor ignores its id, and whose reset and effect methods leave all
 * state and arguments unchanged.
 */
using Rpg.Battle;

namespace Rpg.Battle.Ability
{
	/// <summary>
	/// ハンター能力効果関数(共通).
	/// </summary>
	public class HunterAffectCommon : IAbilityAffect
	{
		public HunterAffectCommon (int affectId)
		{
		}

		public void Reset()
		{
		}

		public void Affect(
			BattleMaster battleMaster,
			Hunter hunter,
			Monster monster,
			int effectValue,
			AbilityBehaviour ability)
		{
		}
	}
}
