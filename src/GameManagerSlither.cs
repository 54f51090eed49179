/// <summary>
/// Holds a static version number, 1 by default, readable anywhere.
/// </summary>
public class GameManagerSlither
{
	public static float version = 1f;
}
