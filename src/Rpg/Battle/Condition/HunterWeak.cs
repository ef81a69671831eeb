namespace Rpg.Battle.Condition
{
/// <summary>
/// ハンター：猛毒.
/// </summary>
public class HunterWeak : HunterBase
{
	/// <summary>
	/// Initializes a new instance of the
	/// <see cref="Rpg.Battle.Condition.HunterWeak"/> class.
	/// </summary>
	public HunterWeak()
		: base(Hunter.ConditionFactor.Weak, true, "CONDITION_WEAK")
	{
	}
}
}
