/// <summary>
/// Two integer constants, 1 and 2, used as distinct identifiers.
/// </summary>
public class TimeRecoverDef
{
	public const int STAMINA = 1;

	public const int LICENSE = 2;
}
