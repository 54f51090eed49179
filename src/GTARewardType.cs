/// <summary>
/// A single reward kind, coins, with the value 0.
/// </summary>
public enum GTARewardType
{
	coins
}
