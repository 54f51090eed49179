// The rules, branches and error paths the jobs rest on.
using Facebook.Unity;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	[Fact]
	public void FacebookStart_StillLoggedInWithTheFlagKept_LoadsThePicture()
	{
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
		SystemInfo.deviceUniqueIdentifier = "device-0002";
		config.Login();
		Run(0.5f);
		Assert.NotEqual(first, config.myPlayFabID);
		PlayfabFBManager.mee.FBLogin();
		Run(0.5f);
		Assert.Contains("LinkedAccountAlreadyClaimed", Out);
		Assert.Equal(first, PlayfabFBManager.MyPlayFabId);
	}
}
