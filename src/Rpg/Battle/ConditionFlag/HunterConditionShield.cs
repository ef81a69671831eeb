/*
 * A flag condition for hunters that adds nothing beyond its factor.
 */
namespace Rpg.Battle.ConditionFlag
{
public class HunterConditionShield : AlterBehaviour<Hunter.ConditionFlagFactor>
{
	public HunterConditionShield()
		: base(Hunter.ConditionFlagFactor.ConditionShield, false)
	{
	}
}
}
