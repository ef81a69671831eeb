/// <summary>
/// The application's debug log: the same calls as Debug, under the name parts of the game use.
/// </summary>
public class AppDebug : Debug
{
}
