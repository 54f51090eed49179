/*
 * Receives callbacks by message. It adds coins to the "Coins" pref, and it records ads removal
 * under NoAdsDone after a purchase or a correct promo code.
 */
using UnityEngine;
using Prime31;

public class StoreManager : MonoBehaviour
{
	public static string Best_Score = "Best_Score";
	public static string Coins = "Coins";

	void AddCoinsCallBack(int coins)
	{
		// In Unity a missing key reads as 0, so a first reward of 50 stores 50.
		PlayerPrefs.SetInt(Coins, PlayerPrefs.GetInt(Coins) + coins);
		Debug.Log("coins added=" + coins + " total=" + PlayerPrefs.GetInt(Coins));
	}

	void VideoWatchedCallBacks(bool watched)
	{
		if(watched)
		{
			AddCoinsCallBack(GirlGameConfigs.mee.videoRewardCoinsToAdd);
		}
	}

	void InappSuccessCallBacks(GooglePurchase purchase)
	{
		PlayerPrefs.SetString(GirlGameConfigs.NoAdsDone, "true");
	}

	void onPromoCodeCallBack(string dataa)
	{
		if(dataa == "yes")
		{
			PlayerPrefs.SetString(GirlGameConfigs.NoAdsDone, "true");
			GirlGameConfigs.jarToast("Promo code applied, ads removed..!");
		}
		else
		{
			GirlGameConfigs.jarToast("Wrong promo code: " + dataa);
		}
	}
}
