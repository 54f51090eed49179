// One test a job of ../shared/JOBS.md, from the call a game or a button makes, through the game's classes.
using System.Net;
using System.Runtime.InteropServices;
using com.example.passmsg;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Each test builds on GameTest, whose constructor clears every static field and re-runs static
/// initializers, so host settings a test changes, such as SystemInfo or internetReachability, do
/// not carry over into the next test.
/// </summary>
public class JobTests : GameTest
{
	/// <summary>
	/// Gives a pointer to a NUL-terminated UTF-8 string holding the last text given to the iOS
	/// share sheet; the sharing test reads it with Marshal.PtrToStringUTF8 instead of from the
	/// captured output.
	/// </summary>
	[DllImport("__Internal")]
	static extern IntPtr lastShareSheet();

	[Fact]
	public void StartUp_LogsIn_AppliesTheWelcomeData_ShowsTheMenuAd_AndLoadsMenu()
	{
		var png = Path.GetTempFileName();
		File.WriteAllBytes(png, new Texture2D(4, 4).EncodeToPNG());
		Welcome["mimg"] = "game7==file://" + png + "==https://play.google.com/store/apps/details?id=com.girlgames.cakeshop";
		Welcome["addelay"] = "30";
		Welcome["rate"] = "3,5_25_Rate us please";
		// Start runs ten frames (1 s at 0.1 s a frame), enough here for login, the welcome data,
		// the ad picture and the Menu load.
		var config = Start();
		Assert.True(GirlGameConfigs.PlayFabLogin);
		Assert.Equal(com.example.passmsg.MainActivity.packageID, GirlGameConfigs.packageID);
		Assert.Equal(30, config.AdtoAdDealy);
		// The rate value is split on _ and on the comma: levels 3 and 5 and the message are
		// asserted, while the 25 is not checked.
		Assert.Equal(new List<int> { 3, 5 }, config.ratingTimeInLevels);
		Assert.Equal("Rate us please", GirlGameConfigs.rateMessage);
		Assert.Contains("[screen] MenuAdImage: image 4x4", Out);
		Assert.Contains("[screen] MenuAdPopup shown", Out);
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void RateClick_AddsTheRatingCoins_AndOpensTheStore()
	{
		var config = Start();
		config.showRotationAds(2, AdsPageType.lc);
		// Two seconds give 20 frames for the level-complete popups to appear before the click.
		Run(2);
		RatePopup.Instance.OnRateClick();
		// PlayerPrefs starts empty and in memory for each test, so the 20 coins are the rating
		// reward alone.
		Assert.Equal(20, PlayerPrefs.GetInt(StoreManager.Coins));
		Assert.Equal("true", PlayerPrefs.GetString("rated"));
		Assert.Contains("open url: https://play.google.com/store/apps/details?id=", Out);
	}

	[Fact]
	public void FBLogin_LinksThePlayer_KeepsTheFlag_LoadsThePicture_FBLogoutDropsTheFlag()
	{
		Facebook.Unity.FB.pictureUrl = "file://stubs/blank.png";
		Start();
		int pictures = 0;
		PlayfabFBManager.myFBImageLoadedevent = () => pictures++;
		PlayfabFBManager.mee.FBLogin();
		// Five frames: a posted SDK answer runs one frame after it is posted, so answers that
		// trigger further calls need several frames.
		Run(0.5f);
		Assert.Contains("linked...", Out);
		Assert.Equal(1, pictures);
		// 64 is the width Texture2D.From reads from that PNG's header.
		Assert.Equal(64, PlayfabFBManager.myFBSprite.texture.width);
		Assert.True(PlayerPrefs.HasKey("realLoginFB"));
		PlayfabFBManager.mee.FBLogout();
		Assert.False(PlayerPrefs.HasKey("realLoginFB"));
	}

	[Fact]
	public void ForcedMenu_WithoutWelcomeData_MenuLoadsAfter15Seconds()
	{
		// Without welcome data the menu loads only later: 14.5 s is 145 frames and still on
		// Splash, and the extra second reaches 15.5 s.
		cloud["functions"]["getWelcomeData"] = null;
		Start(14.5f);
		Assert.Equal("Splash", SceneManager.GetActiveScene().name);
		Run(1);
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void Country_FromTheIpApiXml_IsKept()
	{
		// The request for this URL reaches the test's proxy, because the GameTest setup points
		// HttpClient's default proxy at it.
		Web.pages["http://ip-api.com/xml"] = "<query><status>success</status><countryCode>IN</countryCode></query>";
		var config = Start();
		Assert.Equal("IN", PlayerPrefs.GetString("playerCountry"));
		Assert.True(config.autoCountrySelection);
	}

	[Fact]
	public void ReturnCoins_FromTheOpeningNotification_AndThreeRemindersADayApart()
	{
		// Set before Start, so the game sees the app as opened from a notification; the rule tests
		// show that text without digits gives no coins.
		MainActivity.openedByNotification = "100 Free Coins, We are waiting Girl Games";
		Start();
		Assert.Equal(100, PlayerPrefs.GetInt(StoreManager.Coins));
		// Each stored notification reads "in N ms: ...", so the second space-separated word is the
		// delay; 86400000 ms is 24 hours, so the reminders fall one, two and three days out.
		Assert.Equal(new[] { "86400000", "172800000", "259200000" }, MainActivity.localNotifications.Select(n => n.Split(' ')[1]));
	}

	[Fact]
	public void InterstitialRotation_FollowsTheCloudsOrder_AndTheAdToAdDelay()
	{
		// Changes the rotation order the cloud answers with, for this test only.
		Welcome["lclfrotads"] = "21";
		var config = Start();
		config.showRotationAds(1, AdsPageType.menu);
		config.showRotationAds(2, AdsPageType.lc);
		Assert.Contains("[ad] unity video", Out);
		config.showRotationAds(3, AdsPageType.lc);
		Run(2);
		// Only one ad was printed in all: the menu call and the third call, which comes right
		// after the second, print none, and the log gives the no-ads message.
		Assert.Equal(1, Count("[ad] "));
		Assert.Contains("No Ads At this Moment", Out);
	}

	[Fact]
	public void LevelPopups_RateAndShareAtTheCloudsLevels_ShareClickSharesAndGivesCoins()
	{
		var config = Start();
		config.showRotationAds(2, AdsPageType.lc);
		Run(2);
		Assert.Contains("[screen] RateMessage: Do you love playing? Please rate", Out);
		config.showRotationAds(3, AdsPageType.lc);
		Run(2);
		Assert.Contains("[screen] SharePopup shown", Out);
		SharePopup.Instance.OnShareClick();
		// The share prints the share link and adds coins; 30 is the balance after the share.
		Assert.Contains("[device] share on Facebook: https://share.example/girlgames/", Out);
		Assert.Equal(30, PlayerPrefs.GetInt(StoreManager.Coins));
	}

	[Fact]
	public void RewardedVideo_WatchedToTheEnd_GivesTheVideoCoins()
	{
		var config = Start();
		config.showRotationAds(1, AdsPageType.menu);
		config.showAnyRewardedVideo(GTARewardType.coins);
		Run(0.2f);
		Assert.Contains("[ad] unity rewarded", Out);
		Assert.Equal(50, PlayerPrefs.GetInt(StoreManager.Coins));
	}

	[Fact]
	public void Purchases_PricesKept_DiscountSkuAdded_BuyAnswersUnpaid()
	{
		GoogleIAB.prices["noads"] = "$1.99";
		GoogleIAB.prices["halfprice"] = "$0.99";
		var config = Start();
		Assert.Equal("$1.99", PlayerPrefs.GetString("noads"));
		Assert.Equal("$0.99", PlayerPrefs.GetString("halfprice"));
		config.BUY(0, true);
		Run(0.2f);
		// Nothing marked noads as paid here, unlike the purchase rule test that calls markPaid, so
		// the purchase answers not paid and the no-ads flag stays unset.
		Assert.Contains("[billing] noads: not paid", Out);
		Assert.False(PlayerPrefs.HasKey(GirlGameConfigs.NoAdsDone));
	}

	[Fact]
	public void Leaderboard_NameAndScore_WorldBoard_AndOwnRank()
	{
		// The country set before Start is the one shown as (IN) on the board lines.
		PlayerPrefs.SetString("playerCountry", "IN");
		var config = Start();
		config.PushDisplayname("Princess Anna");
		config.PushLeaderStats("size", 700);
		Run(0.2f);
		config.getMyLBScore("size");
		menuPageHandler.mee.OpenLeaderBoard();
		Run(0.2f);
		Assert.Equal(700, PlayerPrefs.GetInt(StoreManager.Best_Score));
		Assert.Equal("Princess", PlayerPrefs.GetString("myName"));
		// The expected board joins its entries with \n in score order; only the first word of the
		// pushed name, Princess, is shown.
		Assert.Contains("[screen] WorldBoard: 1. Mia (US) 900\n2. Princess (IN) 700\n3. Lena (DE) 650\n4. Aiko (JP) 420", Out);
		Assert.Contains("[screen] MyRank: 2. Princess (IN) 700", Out);
	}

	[Fact]
	public void Sharing_ReachesEachApp_TheScreenshot_AndTheIOSShareSheet()
	{
		var config = Start();
		config.shareWhatsapp("Come and play");
		config.shareTwitter();
		config.shareFBMessenger();
		config.shareFB("Look at my cake");
		GirlGameConfigs.shareFBWithSubject("Look", "My cake");
		config.shareunlock();
		config.ShareScreehshotFullScreen();
		Run(0.2f);
		config.PostScreenshotAlreadyImg(new Texture2D(4, 4));
		config.IOSShare("Play with me");
		Assert.Contains("[device] share on WhatsApp: Come and play", Out);
		Assert.Contains("[device] share on Twitter: https://share.example/girlgames/", Out);
		Assert.Contains("[device] share on Messenger: https://share.example/girlgames/", Out);
		Assert.Contains("[device] share on Facebook: Look at my cake", Out);
		Assert.Contains("[device] share on Facebook: My cake: Look", Out);
		Assert.Contains("open url: https://www.facebook.com/sharer/sharer.php?u=https://share.example/girlgames/", Out);
		Assert.Contains("This is my text to share (image 720x1280)", Out);
		Assert.Contains("This is my text to share (image 4x4)", Out);
		Assert.Equal("[device] iOS share sheet: Play with me https://share.example/girlgames/ (subject: , image: )", Marshal.PtrToStringUTF8(lastShareSheet()));
	}

	[Fact]
	public void PromoCode_TheDialog_ThenTheRightCodeTurnsAdsOff()
	{
		var config = Start();
		config.usePromoCode("Enter your promo code");
		Assert.Contains("[device] promo code dialog: Enter your promo code", Out);
		// Spaces around the code and a mixed letter case are accepted; a different code is
		// refused, as the rule tests show.
		config.PromoCodeFromUser(" free Coins ");
		Assert.Equal("true", PlayerPrefs.GetString(GirlGameConfigs.NoAdsDone));
	}

	[Fact]
	public void FeedbackMail_SentToSupport_RefusedWithoutAnAddress()
	{
		var config = Start();
		config.sendGmailFeebBack("Feedback", "I love it");
		Assert.Contains("[device] mail to support@girlgames.example: Feedback: I love it", Out);
		// With an empty support address the game gives a toast instead of a mail, so the count of
		// mails stays at 1.
		config.supportEmail = string.Empty;
		config.sendGmailFeebBack("Feedback", "Again");
		Assert.Contains("toast: Support Email  not mentioned in editor.!", Out);
		Assert.Equal(1, Count("[device] mail to"));
		config.OnEmail("anna@mail.example");
		Assert.Contains("zorvat got email and sending =anna@mail.example", Out);
	}

	[Fact]
	public void WebPages_Exit_MoreGames_CloudPage_AndThePagesCallback()
	{
		var config = Start();
		var web = BribeviaMoreGames.mee;
		web.ShowExit();
		web.ShowMoreGames();
		config.showWebViewAt(1);
		Run(0.2f);
		Assert.Contains("[screen] Webview: https://games.example/exit.html", Out);
		Assert.Contains("setCounter=true", Out);
		Assert.Contains("[screen] Webview: https://games.example/moregames.html", Out);
		Assert.Contains("[screen] Webview: https://games.example/news.html", Out);
		Assert.True(web.IsExitShowing && web.IsMoreGamesShowing);
		config.webviewcallback("false");
		Assert.False(web.IsExitShowing || web.IsMoreGamesShowing);
	}

	[Fact]
	public void InternalAd_LoadedShownAndItsClickCounted_InstallCountedOnce()
	{
		Welcome["lclfrotads"] = "4";
		var config = Start();
		// Seendone=true is already printed during Start, before any ad call.
		Assert.Contains("Seendone=true", Out);
		config.showRotationAds(1, AdsPageType.menu);
		Run(0.3f);
		config.showRotationAds(1, AdsPageType.lc);
		// Two popups: one from the menu call after the 0.3 s wait and one from the level-complete
		// call.
		Assert.Equal(2, Count("[screen] MenuAdPopup shown"));
		MenuAdPopup.Instance.OnAdClick();
		config.showRotationAds(2, AdsPageType.menu);
		Run(0.3f);
		Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.girlgames.salon", Out);
		// Only the proxy's requests to the stats host are compared, in order: one install count,
		// then one click record for the menu ad.
		Assert.Equal(new[] { "http://stats.example/gamedownload/installcount.php?gamesid=com.girlgames.example",
			"http://stats.example/gamedownload/click.php?click_from=com.girlgames.example&click_to=game9&click_type=menu" },
			Web.requests.Where(r => r.Contains("stats.example")));
	}

	[Fact]
	public void Analytics_LoginLevelUpAndCharacters()
	{
		var config = Start();
		config.AnalyticsLogin();
		config.AnalyticsLevelUp(3, 2, 1500);
		config.AnalyticsCharacters(3, 2, 1500);
		Assert.Contains("[analytics] login", Out);
		Assert.Contains("[analytics] level_up level=3 character=fidget2 score=1500", Out);
		Assert.Contains("[analytics] view_item level=3 character=fidget2", Out);
	}

	[Fact]
	public void DeviceHelpers()
	{
		MainActivity.installedPackages.Add("com.whatsapp");
		Web.pages["http://games.example/fbgames/tracks.php"] = "ok";
		var config = Start();
		Assert.True(GirlGameConfigs.isGameInstalled("com.whatsapp"));
		Assert.False(GirlGameConfigs.isGameInstalled("com.girlgames.salon"));
		config.showCustomPopup("Quit?", "Yes", "No");
		config.showCustomPopup("Quit?", "Yes", "No", "Girl Games", "7");
		Assert.Contains("[device] popup : Quit? [Yes] [No]", Out);
		Assert.Contains("[device] popup Girl Games (7): Quit? [Yes] [No]", Out);
		config.createLocalNotif("Come back", "Girl Games", 5000);
		Assert.Equal("in 5000 ms: Girl Games: Come back", MainActivity.localNotifications.Last());
		config.showRotationAds(1, AdsPageType.lc);
		// After a level-complete call the game reports page id 3.
		Assert.Equal(3, config.getCurrentPageid());
		string ip = config.LocalIPAddress();
		Assert.True(IPAddress.TryParse(ip, out _));
		Assert.True(config.isWifi_OR_Data_Availble());
		// Reachability is a host setting; the GameTest setup restores it before the next test.
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.False(config.isWifi_OR_Data_Availble());
		GirlGameConfigs.versionchek("Girl Games", ip, "com.girlgames.example");
		// The proxy stores a request body after the URL and a space; the body is form-encoded, so
		// the space in Girl Games becomes +.
		Assert.Contains("http://games.example/fbgames/tracks.php game=Girl+Games&lip=" + ip + "&package=com.girlgames.example", Web.requests);
		Assert.Contains("got it.ok", Out);
	}

	[Fact]
	public void CloudSave_TheVersionAtLogin_AndAnyKey()
	{
		Start();
		// The version is saved to the cloud during Start's login, before the test makes any call.
		Assert.Contains("Cloud saved key=myversion data=1", Out);
		PlayfabFBManager.mee._UpdateUserData("level", "7");
		Run(0.2f);
		Assert.Contains("Cloud saved key=level data=7", Out);
	}
}
