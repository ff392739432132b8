/// <summary>
/// The level being raced, as "Level" plus its number.
/// </summary>
public class GameConstants
{
	public static string level;
}
