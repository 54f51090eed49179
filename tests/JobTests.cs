// One test a job of ../shared/JOBS.md, from the call a game or a button makes, through the game's classes.
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class JobTests : GameTest
{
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
		var config = Start();
		Assert.True(GirlGameConfigs.PlayFabLogin);
		Assert.Equal(com.example.passmsg.MainActivity.packageID, GirlGameConfigs.packageID);
		Assert.Equal(30, config.AdtoAdDealy);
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
		Run(2);
		RatePopup.Instance.OnRateClick();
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
		Run(0.5f);
		Assert.Contains("linked...", Out);
		Assert.Equal(1, pictures);
		Assert.Equal(64, PlayfabFBManager.myFBSprite.texture.width);
		Assert.True(PlayerPrefs.HasKey("realLoginFB"));
		PlayfabFBManager.mee.FBLogout();
		Assert.False(PlayerPrefs.HasKey("realLoginFB"));
	}
}
