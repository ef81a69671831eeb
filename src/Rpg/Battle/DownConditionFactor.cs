namespace Rpg.Battle
{
	/// <summary>
	/// ハンターの被ダメージ反応 (HunterExtraDamage.State): 0 knocks down, 1 flinches.
	/// </summary>
	public enum DownConditionFactor
	{
		Aura	= 1,	// モンスターのオーラ: flinch
	}
}
