/*
 * Names mission event achievement IDs by their GameDef values.
 */
namespace Simulation
{
	// 実績種別 (ミッションのイベント実績ID)
	public enum AccomplishmentType
	{
		Type_Achieve_LobiRecord	= GameDef.MISSION_EVENT_ACHIEVEMENT_ID_LOBI_REC,
		Type_Achieve_LobiPlay	= GameDef.MISSION_EVENT_ACHIEVEMENT_ID_LOBI_PLAY,
	}
}
