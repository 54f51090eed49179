// The rules, branches and error paths the jobs rest on.
using com.example.passmsg;
using Facebook.Unity;
using Prime31;
using UnityEngine.Advertisements;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	[Fact]
	public void FacebookStart_StillLoggedInWithTheFlagKept_LoadsThePicture()
	{
		// Both the Facebook login and the kept flag are in place before Start, so the game finds
		// them at start-up.
		FB.pictureUrl = "file://stubs/blank.png";
		FB.LogInWithReadPermissions(new List<string>(), result => { });
		PlayerPrefs.SetString("realLoginFB", "true");
		Start();
		Assert.Equal(64, PlayfabFBManager.myFinalPicFBorLocal.texture.width);
	}

	[Fact]
	public void FacebookLink_HeldByAnotherPlayer_FallsBackToThatPlayersLogin()
	{
		var config = Start();
		PlayfabFBManager.mee.FBLogin();
		Run(0.5f);
		string first = config.myPlayFabID;
		// A new device id makes Login give another player, whose later link to the same Facebook
		// account is refused.
		SystemInfo.deviceUniqueIdentifier = "device-0002";
		config.Login();
		Run(0.5f);
		Assert.NotEqual(first, config.myPlayFabID);
		PlayfabFBManager.mee.FBLogin();
		Run(0.5f);
		Assert.Contains("LinkedAccountAlreadyClaimed", Out);
		// After the refusal the manager holds the first player's id again.
		Assert.Equal(first, PlayfabFBManager.MyPlayFabId);
	}

	[Fact]
	public void RatingByTime_OpensOnceTheTimeHasPassed_NotOnceRated()
	{
		Welcome["rate"] = "30_20_Rate by time";
		// The inspector runs after Awake and before the first frame, so the game is time based
		// from the start; Run(30.5f) is 305 frames.
		var config = Start(1, c => c.isLevelBased = false);
		config.showRotationAds(1, AdsPageType.menu);
		Run(30.5f);
		config.showRotationAds(2, AdsPageType.menu);
		PlayerPrefs.SetString("rated", "true");
		Run(31);
		config.showRotationAds(3, AdsPageType.menu);
		// Only the call after the long wait opens the popup; once rated is set, the third call
		// opens none.
		Assert.Equal(1, Count("[screen] RatePopup shown"));
		Assert.Contains("[screen] RateMessage: Rate by time", Out);
	}

	[Fact]
	public void LevelPopups_OnlyOnLC_DiscountOnlyWhileASpinnerIsLocked_ItsSkuJoinsSkus()
	{
		var config = Start();
		Assert.Contains("halfprice", config.skus);
		config.showRotationAds(2, AdsPageType.lf);
		// With s0 to s49 all set to true no discount shows, and the lf call shows no level popup;
		// setting only s7 to false brings the discount back.
		for (int i = 0; i < 50; i++) PlayerPrefs.SetString("s" + i, "true");
		config.showRotationAds(5, AdsPageType.lc);
		Run(2);
		Assert.DoesNotContain("[screen] RatePopup shown", Out);
		Assert.DoesNotContain("[screen] DiscountPopup shown", Out);
		PlayerPrefs.SetString("s7", "false");
		config.showRotationAds(5, AdsPageType.lc);
		Run(2);
		Assert.Contains("[screen] DiscountMessage: Flat 50% off..Hurry Up.!", Out);
		DiscountPopup.Instance.OnBuyClick();
		Assert.Contains("[billing] halfprice: not paid", Out);
	}

	[Fact]
	public void Interstitial_NoneOnPreLFWithoutPreFailAd_ShownWhenLoaded_NoneOnceAdsAreBought()
	{
		// Start(6) runs 60 frames before any interstitial call.
		var config = Start(6);
		config.showRotationAds(1, AdsPageType.ingame);
		config.showRotationAds(1, AdsPageType.prelf);
		Run(3);
		Assert.DoesNotContain("[ad] ", Out);
		config.showRotationAds(1, AdsPageType.lc);
		Run(2);
		Assert.Contains("[ad] admob interstitial admob-interstitial-1", Out);
		PlayerPrefs.SetString(GirlGameConfigs.NoAdsDone, "true");
		// 600 frames with ads bought; the calls after them add no second ad.
		Run(60);
		config.showRotationAds(2, AdsPageType.ingame);
		config.showRotationAds(2, AdsPageType.lc);
		Run(2);
		Assert.Equal(1, Count("[ad] "));
	}

	[Fact]
	public void Rotation_GoesOnWhenAnAdIsNotReady_AndStopsAfterTotalAdsTries()
	{
		var config = Start();
		config.showRotationAds(1, AdsPageType.lc);
		Run(2);
		// The LC rotation logs three tries, each moving on because no ad is ready, and prints no
		// ad.
		Assert.Equal(3, Count("showRotationAds LC"));
		Assert.DoesNotContain("[ad] ", Out);
	}

	[Fact]
	public void RewardedVideo_NothingReadyShowsNothing_SkippedReportsFalse_CallbackUsedOnce()
	{
		var config = Start();
		var outcomes = new List<bool>();
		config.showAnyRewardedVideoHere(done => outcomes.Add(done));
		Run(0.2f);
		Assert.DoesNotContain("[ad] ", Out);
		config.showRotationAds(1, AdsPageType.menu);
		Advertisement.nextResult = ShowResult.Skipped;
		config.showAnyRewardedVideoHere(done => outcomes.Add(done));
		Run(0.2f);
		config.showAnyRewardedVideo(GTARewardType.coins);
		Run(0.2f);
		// The first request found nothing ready and never called back; the skipped one called back
		// once with false.
		Assert.Equal(new[] { false }, outcomes);
		Assert.Equal(50, PlayerPrefs.GetInt(StoreManager.Coins));
	}

	[Fact]
	public void Purchases_RestoreOwned_ToastOnceEver_ConsumeConsumables()
	{
		GoogleIAB.markOwned("noads");
		var config = Start();
		Assert.Equal("true", PlayerPrefs.GetString(GirlGameConfigs.NoAdsDone));
		GoogleIAB.markPaid("coins500");
		config.BUY(1, false);
		Run(0.2f);
		Assert.Contains("[billing] consumed coins500", Out);
		Assert.DoesNotContain("[billing] consumed noads", Out);
		config.Login();
		Run(0.5f);
		// The second Login restores purchases again, but the toast still appears only once.
		Assert.Equal(1, Count("toast: Purchases restored..!"));
	}

	[Fact]
	public void DisplayName_NothingBeforeLogin_BadCountryXmlGivesABarePercent_NotificationWithoutDigitsGivesNoCoins()
	{
		Web.pages["http://ip-api.com/xml"] = "<query><status>fail</status></query>";
		MainActivity.openedByNotification = "Watch Video Now Girl Games";
		// The name pushed in the inspector comes before login and is dropped; after the failed
		// country lookup the later name ends in a bare %.
		var config = Start(1, c => c.PushDisplayname("Early"));
		config.PushDisplayname("Anna");
		Run(0.2f);
		Assert.DoesNotContain("Got user data name : Early", Out);
		Assert.Contains("Got user data name : Anna%" + Environment.NewLine, Out);
		Assert.False(PlayerPrefs.HasKey("playerCountry"));
		Assert.False(PlayerPrefs.HasKey(StoreManager.Coins));
	}

	[Fact]
	public void PromoCode_AWrongCodePassesTheEnteredTextOn_TheDevicesYesTurnsAdsOff()
	{
		var config = Start();
		config.PromoCodeFromUser("FREE COIN");
		Assert.Contains("toast: Wrong promo code: FREE COIN", Out);
		Assert.False(PlayerPrefs.HasKey(GirlGameConfigs.NoAdsDone));
		config.onPromoCode("yes");
		Assert.Equal("true", PlayerPrefs.GetString(GirlGameConfigs.NoAdsDone));
	}

	[Theory]
	[InlineData("0", 1)]
	[InlineData("3", 0)]
	public void InternalAds_AdCounterResetsWhenTheAnswersCounterIsNotZero(string answer, int left)
	{
		cloud["functions"]["getInternalAds"]["FinalObj"]["adCounter"] = answer;
		var config = Start();
		config.showRotationAds(1, AdsPageType.lc);
		config.loadInternalAd();
		Run(0.2f);
		Assert.Equal(left, GirlGameConfigs.adCounter);
	}
}
