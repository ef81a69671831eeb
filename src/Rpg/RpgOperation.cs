/*
 * Carries one operation's type and button numbers as plain public fields.
 */
namespace Rpg
{
	public class RpgOperationInfo
	{
		/// <summary>
		/// Shared default instance; every field keeps its zero value.
		/// </summary>
		public static readonly RpgOperationInfo None = new RpgOperationInfo();

		// オペレーション種別.
		public RpgOperationType type;

		// GearBurstボタンの番号.
		public int buttonNo;

		public int longTapGearBurstButton;
	}
}
