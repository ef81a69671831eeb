/*
 * Names the monster attributes, each value taken from the matching GameDef attribute constant.
 */
namespace Simulation
{
	// モンスター属性
	public enum SimMonsterPropertyType
	{
		None	= GameDef.ATTRIBUTE_UNATTRIBUTED,
		Fire	= GameDef.ATTRIBUTE_FIRE,
		Water	= GameDef.ATTRIBUTE_WATER,
		Wood	= GameDef.ATTRIBUTE_WOOD,
		Light	= GameDef.ATTRIBUTE_LIGHT,
		Dark	= GameDef.ATTRIBUTE_DARK,
	}
}
