namespace Rpg
{
	public enum RpgOperationType
	{
		None,
		NormalAttack,
		CounterAttack,
		EnergyBullet,
		WaveArrow,
		GearBurst,
		GearDeactive,

		MonsterDowned,

		OpenTapIndicator,
		CloseTapIndicator,
		TapForward,
		TapAll,


		/// <summary>
		/// Num marks the count of operation types and is not itself an operation.
		/// </summary>
		Num,
	};

	public class RpgOperationInfo
	{
		public static readonly RpgOperationInfo None = new RpgOperationInfo();

		// オペレーション種別.
		public RpgOperationType type;

		// GearBurstボタンの番号.
		public int buttonNo;

		public int longTapGearBurstButton;
	}
}
