namespace Simulation
{
	/// <summary>
	/// None is -1, so NotChange is 0 and the tabs run from 1 to 7.
	/// </summary>
	public enum SimMenuButtonSelect
	{
		None = -1,
		NotChange,
		Home,
		Quest,
		Compe,
		Equip,
		Gacha,
		Shop,
		Guild
	}
}
