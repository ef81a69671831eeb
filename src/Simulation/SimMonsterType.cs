/*
 * Names ground and floating monster types, using GameDef constant values.
 */
namespace Simulation
{
	// モンスターの陸/空
	public enum SimMonsterType
	{
		Land	= GameDef.MONSTER_FG_TYPE_GROUND,
		Air		= GameDef.MONSTER_FG_TYPE_FLOATING,
	}
}
