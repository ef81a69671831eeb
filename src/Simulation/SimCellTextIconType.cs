/*
 * Nineteen values; None is last at 18, not 0.
 */
namespace Simulation
{
	public enum SimCellTextIconType
	{
		Information,
		Tutorial,
		System,
		Help,
		User,
		Friend,
		Change,
		Caller_settings,
		Option,
		Book,
		Invite,
		History,
		License,
		Dl,
		Aup,
		Aup2,
		Inquiry,
		Lock,
		None
	}
}
