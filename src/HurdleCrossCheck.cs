/// <summary>
/// Counts the hurdles crossed in the race; the race screen clears it on home and restart.
/// </summary>
public class HurdleCrossCheck
{
	public static int counter = 0;
}
