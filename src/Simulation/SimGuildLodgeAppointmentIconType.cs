/*
 * None = 0 and Appointment = 1.
 */
namespace Simulation
{
	public enum SimGuildLodgeAppointmentIconType
	{
		None,
		Appointment
	}
}
