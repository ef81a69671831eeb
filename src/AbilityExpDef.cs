/// <summary>
/// Defines int constants in two groups: a plain run 0 to 15, and a second group 100 to 104 whose
/// names combine plus, multi and rate.
/// </summary>
public class AbilityExpDef
{
	public const int ABILITY_EXP0 = 0;
	public const int ABILITY_EXP1 = 1;
	public const int ABILITY_EXP2 = 2;
	public const int ABILITY_EXP3 = 3;
	public const int ABILITY_EXP4 = 4;
	public const int ABILITY_EXP5 = 5;
	public const int ABILITY_EXP6 = 6;
	public const int ABILITY_EXP7 = 7;
	public const int ABILITY_EXP8 = 8;
	public const int ABILITY_EXP9 = 9;
	public const int ABILITY_EXP10 = 10;
	public const int ABILITY_EXP11 = 11;
	public const int ABILITY_EXP12 = 12;
	public const int ABILITY_EXP13 = 13;
	public const int ABILITY_EXP14 = 14;
	public const int ABILITY_EXP15 = 15;
	/// <summary>
	/// Starting at 100 leaves 16 to 99 free, so the two groups cannot overlap.
	/// </summary>
	public const int ABILITY_EXP_PLUS = 100;
	public const int ABILITY_EXP_MULTI = 101;
	public const int ABILITY_EXP_RATE = 102;
	public const int ABILITY_EXP_MULTI_PLUS = 103;
	public const int ABILITY_EXP_RATE_PLUS = 104;
}
