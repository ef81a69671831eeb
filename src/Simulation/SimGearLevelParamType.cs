/*
 * None = 0, then eight values 1 to 8 ending at Dark.
 */
namespace Simulation
{
	public enum SimGearLevelParamType
	{
		None,
		Power,
		Critical,
		HP,
		Fire,
		Water,
		Wood,
		Light,
		Dark
	}
}
