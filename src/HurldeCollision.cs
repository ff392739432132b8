/// <summary>
/// Counts the hurdles hit in the race; the race screen clears it on home and restart.
/// </summary>
public class HurldeCollision
{
	public static int counter = 0;
}
