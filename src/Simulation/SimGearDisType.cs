/*
 * Names the gear collection get states by their GameDef status values.
 */
namespace Simulation
{
	// 図鑑ギアの取得状態
	public enum SimGearDisType
	{
		NoGetting	= GameDef.GEAR_GET_STATUS_NONE,
		NewGetting	= GameDef.GEAR_GET_STATUS_GET_NEW,
	}
}
