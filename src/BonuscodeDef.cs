// only test code.
public class BonuscodeDef
{
	/// <summary>
	/// The two kinds sit 1000 apart and are not bit flags.
	/// </summary>
	public const int UNIQ_CODE_TEST = 1000;		// randomly character generated code.	
	public const int COMMON_CODE_TEST = 2000;	// character string common between all.
}
