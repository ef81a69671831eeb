/*
 * NormalView = 0 and AppointmentView = 1.
 */
namespace Simulation
{
	public enum SimGuildLodgeScrollType
	{
		NormalView,
		AppointmentView
	}
}
