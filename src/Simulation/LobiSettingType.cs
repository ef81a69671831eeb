/*
 * Seven values, UseRecord = 0 to Confirm = 6; Num = 7.
 */
namespace Simulation
{
	public enum LobiSettingType
	{
		UseRecord,
		RecordQuest,
		RecordGacha,
		UseMic,
		UseWipe,
		Preview,
		Confirm,
		Num
	}
}
