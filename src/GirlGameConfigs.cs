using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using System.Net.NetworkInformation;
using Prime31;
using UnityEngine.Advertisements;
using System.Net;
using Firebase;
using Firebase.Analytics;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using System.Xml;
using System.Runtime.InteropServices;
using PlayFab;
using PlayFab.ClientModels;

public class GirlGameConfigs : MonoBehaviour
{
	
	public delegate void ONVideoCallBack(bool done);

	public static bool isTester = false;
	
	public string myPlayFabID;
	public static GirlGameConfigs mee;
	public static bool no4Popups = true;
	public static bool PlayFabLogin= false;
	public string PlayFabTitleId = "YOUR_PLAYFAB_TITLE_ID";	
	public string adMobID = string.Empty;
	public string UnityadsID = string.Empty;
	public string Reward_Video_Id = "YOUR_ADMOB_REWARDED_VIDEO_ID";
	public string vungleID = string.Empty;
	public string publickey = string.Empty;
	public static string[] Seps = new string[] { "==" };
	public static string[] SetsSeps = new string[] { "||" };
	public static string moreGamePubId = "YOUR_DEVELOPER_ID";
	public static int firstAdDelay = 0;
	private static float LFDelay = 1;
	private static float LFDelayPre = 1;
	private static float LCDelay = 1;
	public static float LCDelayPre = 1;
	private static float popups4Delay = 1;
	public bool isLevelBased;
	public bool isLandScapeGame;
	public string gameName;
	private static int currentLoop = 0;
	public static string menuAdClickLink = string.Empty;
	public static string popupAdClickLink = string.Empty;
	public static int ratingCoins =0;
	public static int shareCoins = 0;

	public static string discountMessage = "Flat 50% off..Hurry Up.!";
	public static string rateMessage = "Do you love playing? Please rate";
	public static string shareMessage = "If you enjoy playing, please take a moment to share it.!";
	public static string NoAdsDone = "noadsdata";
	public static string packageID="com.girlgames.grandmapizzashop";
	private static bool firstTimeAdmob = true;
	public static string MoreGamesHtmlLink = string.Empty;

	public int ratingTimeInSec;
	public static string discountID;
	private bool needAdRotation;

	private InterstitialAd interstitial;
	private Firebase.DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;

	public XmlDocument xmlDoc;
	public bool autoCountrySelection;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		mee = this;

		packageID = new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic<string>("getPackageID");
#if UNITY_IOS
		SetValuesToDefault();
#endif
		PlayFabSettings.TitleId = PlayFabTitleId;

		Login();
		
		Debug.Log("Awake GirlGames............#####");
		if (videoRewardCoinsToAdd == 0)
		{
			jarToast("Add VideoAdrewardCoins in gameConfigs");
		}
		if(promoCode=="TestPromoCode")
		{
			jarToast("Pls change Promo Code.");
		}
	}

	void OnEnable()
	{
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
	}


	void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
	}




	void Start()
	{
		new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("SetIDsToJar",adMobID,gameName);

		Prime31.GoogleIAB.init( publickey );
		Invoke("goforcefullyToMenu", 15f);
		localNotifList = new string[] 
		{
			"" + NewUI.Instance.socialAmountsLocal[0] +" Free Coins, Come back to ", 
			"" + NewUI.Instance.socialAmountsLocal[1] +" Free Coins, We are waiting ", 
			"" + NewUI.Instance.socialAmountsLocal[0] +" Free Coins, Come & Have Fun ",
			"Watch Video Now "
		};

		btmLocalNotifications ();



		dependencyStatus = FirebaseApp.CheckDependencies();
		if (dependencyStatus != Firebase.DependencyStatus.Available)
		{
			FirebaseApp.FixDependenciesAsync().ContinueWith(task =>
			{
				dependencyStatus = FirebaseApp.CheckDependencies();
				if (dependencyStatus == Firebase.DependencyStatus.Available)
				{
					InitializeFirebase();
				}
				else
				{
					Debug.LogError(
						"Could not resolve all Firebase dependencies: " + dependencyStatus);
				}
			});
		}
		else
		{
			InitializeFirebase();
		}

		if(!PlayerPrefs.HasKey("playerCountry"))
		{
			StartCoroutine(getFlagInfo("http://ip-api.com/xml"));
		}
		else
		{
			autoCountrySelection = true;
			Debug.Log("----------------- country code exist=" +PlayerPrefs.GetString("playerCountry"));
		}
	}

	IEnumerator getFlagInfo(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		if (www.error == null)
		{
			Debug.LogError("got flags info");
			xmlparseNSetData(www.text);
		}
		else
		{
			autoCountrySelection = false;
			print("getFlagInfof error.." + www.error);
		}
	}

	void xmlparseNSetData(string wwwtext)
	{
		Debug.Log("xmlparseNSetData");
		xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		try
		{
			xmlDoc.LoadXml(wwwtext);
			XmlNode countryCode = xmlDoc.SelectNodes("query/countryCode")[0];
			Debug.Log("-------------------------------- countryCode=" + countryCode.InnerText);
			autoCountrySelection = true;
			PlayerPrefs.SetString("playerCountry",countryCode.InnerText);
		}
		catch(Exception e)
		{
			autoCountrySelection = false;
			Debug.Log("contryselection exception=" + e);
		}

	}
	public static GTARewardType currentRewardDetrails;

	void InitializeFirebase()
	{
		
		Debug.Log("Enabling data collection.");
		FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
		
		Debug.Log("Set user properties.");
		// Set the user's sign up method.
		FirebaseAnalytics.SetUserProperty(
			FirebaseAnalytics.UserPropertySignUpMethod,
			"Google");
		
		if (request != null)
		{
			FirebaseAnalytics.SetUserId(request.CustomId);
		}
	}
	
	void OnDestroy()
	{
		
	}


	public void AnalyticsLogin()
	{
		Debug.Log("Logging a login event.");
		FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin);
	}

	private void goforcefullyToMenu()
	{
		if(isTester)
			jarToast("forcefully Menu");

		Debug.Log("buildIndex=" + SceneManager.GetActiveScene().buildIndex);
		if(SceneManager.GetActiveScene().buildIndex == 0)
		{
			Application.LoadLevelAsync("Menu");
		}
	}
	private void loadBigAdsNow()
	{
		if(Advertisement.isSupported)
		{
			Advertisement.Initialize(UnityadsID,false);
		}
		// show install only for once time in game lifetime
		if(!PlayerPrefs.HasKey("firsttimeinstall"))
		{
			PlayerPrefs.SetString("firsttimeinstall","true");
			StartCoroutine(installstore());
		}
	}


	PlayFab.ClientModels.LoginWithCustomIDRequest request;
	public void Login()
	{

		request = new PlayFab.ClientModels.LoginWithCustomIDRequest
		{
			TitleId = PlayFabTitleId,
			CreateAccount = true,
			CustomId = SystemInfo.deviceUniqueIdentifier
		};
		
		Debug.Log("CustomId="+request.CustomId+":::titleID=  ");
		PlayFabClientAPI.LoginWithCustomID(request, result => {
			Debug.Log("------------------------------------- LoggedIn=" + result.PlayFabId + ":::DisplayName=");
			myPlayFabID = result.PlayFabId;
			PlayFabLogin = true;
			GetPubData();
			getMyLBScore("size");

			if(PlayerPrefs.GetFloat("version",0) != GameManagerSlither.version)
			{
				PlayfabFBManager.mee._UpdateUserData("myversion" , ("" +GameManagerSlither.version));
			}

			if (result.NewlyCreated)
			{
				Debug.Log("(new account)");

			}
			else
			{
				
			}
		}, 
		                        (error) => {
			Debug.Log("Error logging in player with custom ID:");
			Debug.Log(error.ErrorMessage);
			if(SceneManager.GetActiveScene().buildIndex == 0)
			{
				Application.LoadLevelAsync("Menu");
			}
			jarToast("Network Connection Error!");
			
		});
	}



	void GetPubData(List<string> keys = null)
	{

		string isLandScapeGameIs = "1";
		if (isLandScapeGame)
		{
			isLandScapeGameIs = "2";
		}
		Debug.Log("calling getWelcomeData");

		var request = new PlayFab.ClientModels.ExecuteCloudScriptRequest()
		{
			FunctionName = "getWelcomeData",
			FunctionParameter = new { landScape = isLandScapeGameIs, packagee = packageID  },
			GeneratePlayStreamEvent = false,
		};

		PlayFabClientAPI.ExecuteCloudScript(request, (PlayFab.ClientModels.ExecuteCloudScriptResult result) => {
			Debug.Log(PlayFab.SimpleJson.SerializeObject(result));
			PlayFab.Json.JsonObject jsonResult = (PlayFab.Json.JsonObject)result.FunctionResult;
			if (jsonResult != null)
			{
				object messageValue;
				jsonResult.TryGetValue("FinalObj", out messageValue);
				Debug.Log("got menu AddInUnity=" + messageValue.ToString());


				Dictionary<string,string> final_popups = PlayFab.SimpleJson.DeserializeObject<Dictionary<string,string>>(messageValue.ToString(),PlayFab.Internal.PlayFabUtil.ApiSerializerStrategy);
				
				setValuesFromCloud(final_popups);

				NewUI.Instance.get16popupAdsOnetime ();

			}
			else
			{
				jarToast("Cloud Games Error..!");
			}
			
		}, (PlayFabError error) => {
			Debug.Log("NetWork error");
			if(SceneManager.GetActiveScene().buildIndex == 0)
			{
				Application.LoadLevelAsync("Menu");
			}
			jarToast("Network Connection Error..!");
		});
	}


	public static Dictionary<string, string> FinalData;
	private int nextRotAdIs = 0;
	public static AdsPageType currentPageType;
	private bool needPreFailAd = false;
	void setValuesFromCloud(Dictionary<string, string> dataa)
	{
		FinalData = dataa;
		
		if(dataa.ContainsKey("addelay"))
		{
			if(dataa["addelay"] != null && dataa["addelay"] != string.Empty)
			{
				AdtoAdDealy = int.Parse(dataa["addelay"]);
				Debug.Log("Cloud AdmobTimer=" + AdtoAdDealy);
			}
		}
		
		if(AdtoAdDealy < 15)
		{
			requestAt = 1;
			adshowenAt = -1;
		}
		else
		{
			requestAt = AdtoAdDealy - 15;
			adshowenAt = -AdtoAdDealy;
		}

		if(dataa.ContainsKey("needRotation") && dataa["needRotation"] == "true")
		{
			needAdRotation = true;
		}
		else
		{
			needAdRotation = false;
		}
		Debug.Log("Cloud needRotation=" + needAdRotation);
		
		
		if(dataa["mimg"] != "false" && PlayerPrefs.GetString(NoAdsDone) != "true")
		{
			Debug.Log("dataa [mimg]=" + dataa["mimg"]);
			string[] splittedImagedata = dataa["mimg"].Split(Seps,System.StringSplitOptions.RemoveEmptyEntries);
			if(splittedImagedata.Length>2)
			{
				menuAdClickLink = splittedImagedata[2];
				Debug.Log("Cloud ImgDetails=" + splittedImagedata[0] +","+ splittedImagedata[1] );
				loadImageForMenuAd(splittedImagedata[1],splittedImagedata[0]);				
			}
			else
			{
				Debug.Log("we don't require menu Ad..");
				if(SceneManager.GetActiveScene().buildIndex == 0 )
				{
					Application.LoadLevelAsync("Menu");
				}
			}
		}
		else
		{
			Debug.Log("we don't require menu Ad..");
			if(SceneManager.GetActiveScene().buildIndex == 0 )
			{
				Application.LoadLevelAsync("Menu");
			}
		}
		
		if(FinalData.ContainsKey("exit"))
		{
			BribeviaMoreGames.ExitPageURL = FinalData["exit"];
		}
		
		
		if(FinalData.ContainsKey("exit"))
		{
			BribeviaMoreGames.ExitPageURL = FinalData["exit"];
			BribeviaMoreGames.mee.justLoadWebview(FinalData["exit"]);
		}
		
		if(FinalData.ContainsKey("rate"))
		{
			Debug.Log("got rate text..=" + FinalData["rate"]);
			string[] ratedetails=FinalData["rate"].Split(new char[]{'_'});
			if(ratedetails.Length>2)
			{
				if(isLevelBased)
				{
					if(ratedetails[0].Contains(","))
					{
						ratingTimeInLevels = new List<int>();
						for(int i=0;i<ratedetails[0].Split(new char[]{','}).Length;i++)
						{
							ratingTimeInLevels.Add(int.Parse(ratedetails[0].Split(new char[]{','})[i]));
						}
					}
					else
					{
						jarToast("R should be Levels Based.");
					}
					Debug.Log("rating in this levels=" + ratingTimeInLevels);
				}
				else
				{
					if(!ratedetails[0].Contains(","))
					{
						ratingTimeInSec = int.Parse(ratedetails[0]);
					}
					else
					{
						jarToast("R should be time based..!");
					}
					
					Debug.Log("rating in time=" + ratingTimeInSec);							
				}
				
				ratingCoins = int.Parse(ratedetails[1]);
				rateMessage = ratedetails[2];
			}
		}
		
		if(FinalData.ContainsKey("share"))
		{
			Debug.Log("got share text..=" + FinalData["share"]);
			string[] sharedetails=FinalData["share"].Split(new char[]{'_'});
			if(sharedetails.Length>2)
			{
				if(isLevelBased)
				{
					if(sharedetails[0].Contains(","))
					{
						shareInLevels = new List<int>();
						for(int i=0;i<sharedetails[0].Split(new char[]{','}).Length;i++)
						{
							shareInLevels.Add(int.Parse(sharedetails[0].Split(new char[]{','})[i]));
						}
					}
					else
					{
						jarToast("R should be Levels Based.");
					}
					Debug.Log("share in this levels=" + shareInLevels);
				}
				
				shareCoins = int.Parse(sharedetails[1]);
				shareMessage = sharedetails[2];
			}
		}
		
		if(FinalData.ContainsKey("discounthalf"))
		{
			Debug.Log("got discounthalf text................................=" + FinalData["discounthalf"]);
			string[] discountdetails=FinalData["discounthalf"].Split(new char[]{'_'});
			if(discountdetails.Length>2)
			{
				if(isLevelBased)
				{
					if(discountdetails[0].Contains(","))
					{
						discountInLevels = new List<int>();
						for(int i=0;i<discountdetails[0].Split(new char[]{','}).Length;i++)
						{
							discountInLevels.Add(int.Parse(discountdetails[0].Split(new char[]{','})[i]));
						}
					}
					else
					{
						jarToast("R should be Levels Based.");
					}
					Debug.Log("Discount in this levels=" + discountInLevels);
				}
				
				discountID = discountdetails[1];
				discountMessage = discountdetails[2];
				print("Discount ID = " + discountID);
				List<string> skusList = new List<string>();
				
				
				print("--------------" + skus);
				foreach (var item in skus) {
					skusList.Add(item);
				}
				
				skusList.Add(discountID);
				skus =  skusList.ToArray();
				
				
				print("-------2-------" + skus);
				queryInventory();
			}
		}
		
		if(FinalData.ContainsKey("uponlink"))
		{
			uponsharelink = FinalData["uponlink"];
		}
		
		
		if(FinalData.ContainsKey("moregamepubid"))
		{
			if(FinalData["moregamepubid"].Contains(".html") || FinalData["moregamepubid"].Contains("http"))
			{
				MoreGamesHtmlLink = FinalData["moregamepubid"];
				BribeviaMoreGames.mee.justLoadWebview(MoreGamesHtmlLink);
			}
			else
			{
				moreGamePubId = FinalData["moregamepubid"];
			}
		}
		
		
		if(FinalData.ContainsKey("lclfrotads"))
		{
			totalAds = FinalData["lclfrotads"];
		}
		
		
		
		if(FinalData.ContainsKey("popupad"))
		{
			string[] splittedImagedata = FinalData["popupad"].Split(Seps,System.StringSplitOptions.RemoveEmptyEntries);
			if(splittedImagedata.Length>2)
			{
				popupAdClickLink = splittedImagedata[2];
				Debug.Log("Cloud popup ImgDetails=" + splittedImagedata[0] +","+ splittedImagedata[1] );
				StartCoroutine(LoadImageForPopup(splittedImagedata[1]));
			}
		}
		
		if(dataa.ContainsKey("lfdelay"))
		{
			if(dataa["lfdelay"] != "0")
			{
				LFDelay =float.Parse(dataa["lfdelay"]);
			}
		}
		
		if(dataa.ContainsKey("lfdelaypre"))
		{
			if(dataa["lfdelaypre"] != "0")
			{
				LFDelayPre =float.Parse(dataa["lfdelaypre"]);
			}
		}
		
		
		if(dataa.ContainsKey("lcdelay"))
		{
			if(dataa["lcdelay"] != "0")
			{
				LCDelay =float.Parse(dataa["lcdelay"]);
			}
		}
		
		if(dataa.ContainsKey("lcdelaypre"))
		{
			if(dataa["lcdelaypre"] != "0")
			{
				LCDelayPre =float.Parse(dataa["lcdelaypre"]);
			}
		}
		
		
		if(dataa.ContainsKey("topRewardVideo"))
		{
			if(dataa["topRewardVideo"] != string.Empty && dataa["topRewardVideo"] != null )
			{
				RewardVideoTop = dataa["topRewardVideo"];
			}
		}
		
		if(dataa.ContainsKey("istester"))
		{
			isTester = true;
		}
		
		if(FinalData.ContainsKey("socialcoins"))
		{
			if(FinalData["socialcoins"] == "yes")
			{
				Debug.Log("Show social coins..");
				NewUI.needSocial = true;
			}
		}
		if(dataa.ContainsKey("extrakeys"))
		{
			if(dataa["extrakeys"] != string.Empty && dataa["extrakeys"] != null )
			{
				Dictionary<string,string> jsonResult =  PlayFab.SimpleJson.DeserializeObject<Dictionary<string,string>>(dataa["extrakeys"],PlayFab.Internal.PlayFabUtil.ApiSerializerStrategy);
				if(jsonResult != null)
				{
					Debug.Log("got extra keys..");
					if(jsonResult.ContainsKey("4popuptext"))
					{
						if(jsonResult["4popuptext"] != null)
						{
							NewUI.popups4Heading = jsonResult["4popuptext"];
							NewUI.Instance.SetTitle();
							Debug.Log("got Extras.popups4Heading." + NewUI.popups4Heading);
						}
					}
					if(jsonResult.ContainsKey("needPreFailAd"))
					{
						if(jsonResult["needPreFailAd"] != null)
						{
							needPreFailAd = (1 == int.Parse(jsonResult["needPreFailAd"]));
						}
					}
					if(jsonResult.ContainsKey("popups4Delay"))
					{
						if(jsonResult["popups4Delay"] != null)
						{
							popups4Delay = float.Parse(jsonResult["popups4Delay"]);
						}
					}
					if(jsonResult.ContainsKey("firstaddelay"))
					{
						if(jsonResult["firstaddelay"] != null)
						{
							if(!PlayerPrefs.HasKey("firstSessionAd"))
							{
								firstAdDelay =  int.Parse(jsonResult["firstaddelay"]);
								PlayerPrefs.SetInt("firstSessionAd",1);
							}
						}
					}
				}
				
				
				if(jsonResult != null && jsonResult.ContainsKey("moreiconimglink"))
				{
					if(jsonResult["moreiconimglink"] != null)
					{
						StartCoroutine(downloadMoreIcon(jsonResult["moreiconimglink"]));
					}
				}
				
				
				if(jsonResult != null && jsonResult.ContainsKey("moreiconlink"))
				{
					if(jsonResult["moreiconlink"] != null)
					{
						moreiconlink = jsonResult["moreiconlink"];
					}
				}
			}
		}
		
		queryInventory();
		
		
		
		
		if(isTester)
		{
			
			var request = new PlayFab.ClientModels.UpdateUserTitleDisplayNameRequest();
			request.DisplayName = System.Text.RegularExpressions.Regex.Replace(SystemInfo.deviceModel + SystemInfo.deviceName,@"[^0-9a-zA-Z]+",string.Empty);
			
			
			PlayFabClientAPI.UpdateUserTitleDisplayName(request, result => {
				Debug.Log("done display name="+request.DisplayName);
			},
			                                            
			                                            error => {
				Debug.LogError("Displayname not set=" + request.DisplayName + "Errorr=" + error.ErrorMessage);
			});
		}
	}
	
	public void showWebViewAt(int idd)
	{
		if(FinalData != null)
		{
			BribeviaMoreGames.mee.showWebview(FinalData["web"+idd]);
		}
	}
	
	
	
	private void showNewUIWithDelay()
	{
		NewUI.Instance.ShowAllNewUI();
	}
	
	public void showRotationAds(int levelNumber,AdsPageType _currentPageType ,bool inLoop = false)
	{
		currentPageType = _currentPageType;
		currentLevel = levelNumber;
		
		CancelInvoke("openRateWithDelay");
		CancelInvoke("openShareWithDelay");
		
		SendMessage("showRotationAds_Start");
		NewUI.Instance.HideNewAllUI();
		CancelInvoke("showNewUIWithDelay");
		if(_currentPageType == AdsPageType.BlankPage && isTester)
		{
			jarToast("Blank Page..Hide all..");
			return;
		}

		if(_currentPageType == AdsPageType.prelf)
		{
			Debug.Log("showRotationAds PreLF");
			if(NewUI.showInPreLF)
				Invoke ("showNewUIWithDelay", LFDelayPre + popups4Delay);
		}
		
		
		
		if(_currentPageType == AdsPageType.prelf && !needPreFailAd)
		{
			if(isTester)
				jarToast("No prefail ads");
			return;
		}
		
		if(_currentPageType == AdsPageType.ingame)
		{
			Debug.Log("showRotationAds ingame");
			loadAdmobForIngame();

			if(canrequestAdInIngameNow)
			{
				nextRequest();
				canrequestAdInIngameNow = false;
			}
			
		}
		else if(_currentPageType == AdsPageType.menu)
		{
			Debug.Log("showRotationAds menu");
			if(NewUI.showInMenu)
				NewUI.Instance.ShowAllNewUI();

			if(totalAds.Contains("4"))
			{
				mee.loadInternalAd();
			}
			
			loadBigAdsNow();// load ADs at main menu
			
		}
		else if(_currentPageType == AdsPageType.upgradeOrLevelSelection)
		{
			Debug.Log("showRotationAds upgradeOrLevelSelection");
			if(NewUI.showInLevelSelectionOrUpgrade)
				NewUI.Instance.ShowAllNewUI();
		}
		else if(_currentPageType == AdsPageType.lf)
		{
			Debug.Log("showRotationAds LF");
			if(NewUI.showInLF)
				Invoke ("showNewUIWithDelay", LFDelay + popups4Delay);
		}
		else if(_currentPageType == AdsPageType.lc)
		{
			Debug.Log("showRotationAds LC");
			if(NewUI.showInLC)
				Invoke ("showNewUIWithDelay", LCDelay + popups4Delay);
		}
		
		if(inLoop)
		{
			currentLoop++;
		}
		else
		{
			currentLoop = 0;
		}

		if(currentLoop >= totalAds.Length)
		{
			if(isTester)
				jarToast("No ads, All Ads are not ready...!");
			
			return;
		}

		if(_currentPageType == AdsPageType.lc || _currentPageType == AdsPageType.lf || _currentPageType == AdsPageType.prelf)
		{
			
			if((Time.time > adshowenAt + AdtoAdDealy || (interstitial != null && interstitial.IsLoaded())) && PlayerPrefs.GetString(NoAdsDone) != "true")
			{
				adCounter ++;

				if(!needAdRotation)
				{
					Debug.Log("Zorvat no Rotation Ads" + nextRotAdIs + " " + totalAds[nextRotAdIs]);

					if(nextRotAdIs >= totalAds.Length)
					{
						nextRotAdIs = 0;
					}
					Debug.Log("Zorvat in Rotation Mode=" + nextRotAdIs);
					if(totalAds[nextRotAdIs] == '1')
					{
						if(_currentPageType == AdsPageType.prelf)
							Invoke ("showAdMobAd",LFDelayPre);
						else if(_currentPageType == AdsPageType.lf)
							Invoke ("showAdMobAd",LFDelay);
						else if(_currentPageType == AdsPageType.lc)
							Invoke ("showAdMobAd",LCDelay);
						
					}
					else if(totalAds[nextRotAdIs] == '2')
					{
						unityLvLcAd();
					}
					else if(totalAds[nextRotAdIs] == '3')
					{
						vungleLvLcad();
					}
					else if(totalAds[nextRotAdIs] == '4')
					{
						internalAd();
						mee.loadInternalAd();
					}
					
				}
				else
				{
					if(nextRotAdIs >= totalAds.Length)
					{
						nextRotAdIs = 0;
					}
					Debug.Log("Zorvat in Rotation Mode=" + nextRotAdIs);
					if(totalAds[nextRotAdIs] == '1')
					{
						if(_currentPageType == AdsPageType.prelf)
							Invoke ("showAdMobAd",LFDelayPre);
						else if(_currentPageType == AdsPageType.lf)
							Invoke ("showAdMobAd",LFDelay);
						else if(_currentPageType == AdsPageType.lc)
							Invoke ("showAdMobAd",LCDelay);
					}
					else if(totalAds[nextRotAdIs] == '2')
					{
						nextRotAdIs++;
						unityLvLcAd();
					}
					else if(totalAds[nextRotAdIs] == '3')
					{
						nextRotAdIs++;
						vungleLvLcad();
					}
					else if(totalAds[nextRotAdIs] == '4')
					{
						nextRotAdIs++;
						internalAd();
						mee.loadInternalAd();
					}
				}
			}
			else
			{
				Debug.LogError("No Ads At this Moment bcoz=Time.time" +  Time.time + " > " + (adshowenAt + AdtoAdDealy));
				if(isTester)
					jarToast("No Ads now=" + Time.time + " !> " + (adshowenAt + AdtoAdDealy) + " Noads=" + PlayerPrefs.GetString(NoAdsDone));
			}
		}
		
		if(!isLevelBased)
		{
			if(ratingTimeInSec != 0 && (Time.time > popUpTiming + ratingTimeInSec))
			{
				if(PlayerPrefs.GetString("rated") != "true")
				{
					RatePopup.Instance.Open(gameName, rateMessage);
					print("zorvat showing rating2");
					popUpTiming = Time.time;
					
				}
				
				else
				{
					print("zorvat already rated..");
					if(isTester)
						jarToast("Already rated..!");
				}
				
			}
		}
		else
		{
			Debug.Log("check rating,share.. pop currentLevel=" + levelNumber);
			// open rating
			if(ratingTimeInLevels.Contains(levelNumber) && _currentPageType == AdsPageType.lc)
			{
				if(PlayerPrefs.GetString("rated") != "true")
				{
					print("Opening rate popup.....");
					Invoke ("openRateWithDelay",LCDelay);
				}
				else
				{
					if(isTester)
						jarToast("Already rated..!");
				}
			}
			
			if(isTester)
				jarToast("You are Tester : rateshare level number=" + levelNumber);
			
			
			if(shareInLevels.Contains(levelNumber) && _currentPageType == AdsPageType.lc)
			{
				Invoke ("openShareWithDelay",LCDelay);
			}
			
			
			if(discountInLevels.Contains(levelNumber) && _currentPageType == AdsPageType.lc && !isUnlockedAllSpinners())
			{
				Invoke ("openDiscountWithDelay",LCDelay);
			}
		}

		
		if(isTester)
		{
			currentLevel++;
		}
		SendEventToApsFlyer(currentPageType);
		SendMessage("showRotationAds_End");
	}


	private bool isUnlockedAllSpinners()
	{
		for(int i = 0 ;i<50;i++)
		{
			if(PlayerPrefs.GetString("s" + i,"false") == "false")
			{
				return false;
			}
		}
		return true;
	}


	private void openRateWithDelay()
	{
		RatePopup.Instance.Open(gameName, rateMessage);
	}


	private void openShareWithDelay()
	{
		SharePopup.Instance.Open(gameName, shareMessage);
	}


	private void openDiscountWithDelay()
	{
		DiscountPopup.Instance.Open(gameName, discountMessage);
	}

	private void unityLvLcAd()
	{
		if(!ShowUnityRewardedAd("video"))
		{
			if(isTester)
				jarToast("skipped Unity Video ad=" + currentLevel);
			showRotationAds(currentLevel,currentPageType,true);
		}
	}
	
	private void vungleLvLcad()
	{
		Debug.LogError("Vungle Also Not availble..");
		showRotationAds(currentLevel,currentPageType,true);
	}
	
	
	private void internalAd()
	{
		if(currentImageforInternalAd != null)
		{
			MenuAdPopup.Instance.ShowMenuAd(currentImageforInternalAd);
			Debug.LogError("Internal ads shwoing......");
			adshowenAt = Time.time;
			
		}
		else
		{
			if(isTester)
				jarToast("skipped internalAd=" + currentLevel);
			Debug.LogError("Internal ads Not availble..");
			showRotationAds(currentLevel,currentPageType,true);
		}
	}
	
	private void showAdMobAd()
	{
		if (interstitial != null && interstitial.IsLoaded()) {
			
			interstitial.Show();
			adshowenAt = Time.time;
			
			print("zorvat interstitial.Show in GameConfigs");
			
			if(needAdRotation)
			{
				nextRotAdIs++;
				Invoke("nextRequest", requestAt*totalAds.Length);
			}
			else
			{
				Invoke ("nextRequest", requestAt);
			}
		}
		else if(needAdRotation)
		{
			nextRotAdIs++;
			showRotationAds(currentLevel,currentPageType,true);
		}
		else
		{
			if(isTester)
				jarToast("Zorvat Admob not yet ready in GameConfigs");
		}
	}
	
	public void OnRateClicked(string clicked)
	{
		if(string.Equals(clicked,"yes"))
		{
			if(ratingCoins != 0)
			{
				SendMessage("AddCoinsCallBack", ratingCoins);
				jarToast("Coins " + ratingCoins + " added..!");
				Debug.LogError("Coins " + ratingCoins + " added..! in onrateclicked method");
			}
		}
		else
		{
			
		}
	}
	
	
	
	public void webviewcallback(string dataa)
	{
		if(dataa == "false")
		{
			BribeviaMoreGames.mee.IsExitShowing = false;
			BribeviaMoreGames.mee.IsMoreGamesShowing = false;
		}
		
	}

	public void onPromoCode(string dataa)
	{
		SendMessage("onPromoCodeCallBack",dataa);
		
	}

	public void PromoCodeFromUser( string dataa)
	{
		if(dataa.ToLower().Replace(" ",string.Empty) == promoCode.ToLower().Replace(" ", string.Empty))
		{
			SendMessage("onPromoCodeCallBack","yes");
		}
		else
		{
			SendMessage("onPromoCodeCallBack",dataa);
		}
		
	}
	
	
	public void OnEmail(string email)
	{
		if(email != "no")
		{
			print("zorvat got email and sending =" + email);
		}
		else
		{
			print("zorvat user email not giving..");
		}
	}
	
	
	
	private void nextRequest()
	{
		if(currentPageType == AdsPageType.ingame)
		{
			LOADADMOBNEW();
			
			if(isTester)
				jarToast("zorvat requesteddd admob...");
			canrequestAdInIngameNow = false;
		}
		else
		{
			canrequestAdInIngameNow = true;
		}
	}
	
	
	private void LOADADMOBNEW()
	{

		interstitial = new InterstitialAd(adMobID);
		
		interstitial.LoadAd (new AdRequest.Builder().Build());
	}
	
	
	
	private void loadAdmobForIngame()
	{
		if(totalAds.Contains("1"))
		{
			
			if(firstTimeAdmob && PlayerPrefs.GetString(NoAdsDone) != "true")
			{
				if(Time.time > firstAdDelay)
				{
					LOADADMOBNEW();
					
					if(isTester)
						jarToast("zorvat frist ad requesteddd admob...");
					firstTimeAdmob = false;
					canrequestAdInIngameNow = false;
				}
				else
				{
					if(isTester)
						jarToast("zorvat frist ad waitingTime=" + firstAdDelay + " now=" + Time.time);
					Debug.Log("zorvat frist ad waitingTime=" + firstAdDelay + " now=" + Time.time);
				}
			}
		}
		else
		{
			if(isTester)
				jarToast("admob intertitial not required");
			
			Debug.LogError("admob intertitial not required");
		}
		
	}
	
	
	public void clickstorePHP(string to, string typee)
	{
		StartCoroutine(clickstore(to, typee));
	}
	
	IEnumerator clickstore(string to, string typee)
	{
		
		WWW www = new WWW("http://stats.example/gamedownload/click.php?click_from=" +
		                  packageID + "&click_to=" + to + "&click_type=" + typee);
		yield return www;
		if (www.error == null)
		{
			print("zorvat stored click to server.." + to + " " + typee);
		}
		else
		{
			print("Error at click to server.." + www.error);
		}
	}
	
	// show install only for once time in game lifetime
	IEnumerator installstore()
	{
		
		WWW www = new WWW("http://stats.example/gamedownload/installcount.php?gamesid=" + packageID);
		yield return www;
		if (www.error == null)
		{
			print("zorvat stored install to server..");
		}
		else
		{
			print("Error at install to server.." + www.error);
		}
	}
	
	public void sendGmailFeebBack(string subject,string text)
	{
		if(supportEmail.Length<3)
		{
			jarToast("Support Email  not mentioned in editor.!");
			return;
		}
		
		
		new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("sendGmail",subject,text,supportEmail);
	}


	public void shareWhatsapp(string msg="")
	{

		if(msg != string.Empty)
		{
			jarclass("shareWhatsapp",msg);
		}
		else
		{
			jarclass("shareWhatsapp",uponsharelink);
		}
	}

	public void shareTwitter(string msg="")
	{
		
		
		if(msg != string.Empty)
		{
			jarclass("shareTwitter",msg);
		}
		else
		{
			jarclass("shareTwitter",uponsharelink);
		}
	}

	public void shareFBMessenger(string msg="")
	{
		
		if(msg != string.Empty)
		{
			jarclass("shareFBMessenger",msg);
		}
		else
		{
			jarclass("shareFBMessenger",uponsharelink);
		}
	}
	
	public void shareunlock()
	{
		string shareLink = "https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeUriString(uponsharelink);
		Application.OpenURL(shareLink);
	}
	
	
	public void shareFB(string msg="")
	{

		if(msg != string.Empty)
		{
			jarclass("shareFB",msg);
		}
		else
		{
			jarclass("shareFB",uponsharelink);
		}
	}

	public void IOSShare(string msg="")
	{
		CallSocialShareAdvanced(msg, string.Empty,uponsharelink,string.Empty);
	}


	
	[StructLayout (LayoutKind.Sequential)]
	public struct SocialSharingStruct {
		public string text;
		public string url;
		public string image;
		public string subject;
	}
	
	[DllImport ("__Internal")]
	private static extern void showSocialSharing (ref SocialSharingStruct conf);
	
	public static void CallSocialShareAdvanced( string defaultTxt, string subject, string url, string img ) {
		SocialSharingStruct conf = new SocialSharingStruct();
		conf.text =  defaultTxt; 
		conf.url = url;
		conf.image =  img; 
		conf.subject = subject;
		
		showSocialSharing( ref conf ); 
	}
	
	
	
	
	
	public static void shareFBWithSubject(string msgg,string subject)
	{
		new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("shareFB",msgg,subject);
		
		Debug.Log("shareFBWithSubject= LogMsg="+ msgg + subject);
	}




	public static void jarToast(string msgg)
	{
		jarclass("showUnityMsg", msgg);
		Debug.LogError(msgg);
	}

	public static void jarclass(string method, string msgg)
	{
		new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic(method, msgg);
		Debug.Log("JarClass Method="+ method+ " LogMsg="+ msgg);
	}
	
	public void usePromoCode(string message)
	{
		promoCode = string.Concat(promoCode.Split(' '));
		Debug.Log("-->> promo is="+ promoCode);


		new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("showPromoCode",message,promoCode);
	}
	
	
	
	public static bool isGameInstalled(string gamePackageID)
	{
		
		
		string jargot = new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic<string>("isInstalled",gamePackageID);
		if(jargot == "true")
		{
			return true;
		}
		return false;
	}
	
	public void showCustomPopup(string message,string yesbuttonname,string caclebutonname,string titlee = "",string idd = "")
	{
		Debug.Log("showCustomPopup " + idd);
		if(idd == string.Empty)
		{
			new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("SHOWPOPUP", message, yesbuttonname, caclebutonname, titlee);
		}
		else
		{
			new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("SHOWPOPUP", message, yesbuttonname, caclebutonname, titlee, idd);
		}
	}
	
	public void setSeen(string idd)
	{
		var request = new PlayFab.ClientModels.ExecuteCloudScriptRequest()
		{
			FunctionName = "setSeenGames",
			FunctionParameter = new {gamename = idd },
			GeneratePlayStreamEvent = false,
		};
		
		PlayFabClientAPI.ExecuteCloudScript(request, (PlayFab.ClientModels.ExecuteCloudScriptResult result) => {
			Debug.Log(PlayFab.SimpleJson.SerializeObject(result));
			PlayFab.Json.JsonObject jsonResult = (PlayFab.Json.JsonObject)result.FunctionResult;
			if (jsonResult != null)
			{
				object messageValue;
				jsonResult.TryGetValue("done", out messageValue);
				Debug.Log("Seendone=" + messageValue);
			}
			else
			{
				Debug.LogError("setSeenGames Cloud Games Error..!");
			}
			
		}, (PlayFabError error) => {
			Debug.Log("setSeenGames NetWork error");
		});
	}

	public void setCounterExit()
	{
		var request = new PlayFab.ClientModels.ExecuteCloudScriptRequest()
		{
			FunctionName = "setCounter",
			FunctionParameter = new {gamename = "true" },
			GeneratePlayStreamEvent = false,
		};
		
		PlayFabClientAPI.ExecuteCloudScript(request, (PlayFab.ClientModels.ExecuteCloudScriptResult result) => {
			Debug.Log(PlayFab.SimpleJson.SerializeObject(result));
			PlayFab.Json.JsonObject jsonResult = (PlayFab.Json.JsonObject)result.FunctionResult;
			if (jsonResult != null)
			{
				object messageValue;
				jsonResult.TryGetValue("done", out messageValue);
				Debug.Log("setCounter=" + messageValue);
			}
			else
			{
				jarToast("setCounter Cloud Games Error..!");
			}
			
		}, (PlayFabError error) => {
			Debug.Log("NetWork error");
		});
	}
	
	public bool ShowUnityRewardedAd(string locationkey = "rewarded")
	{
		currentUnityPlacementID = locationkey;
		if(locationkey == "rewarded")
		{
			isUnityrewardednow = true;
		}
		else
			isUnityrewardednow = false;
		
		
		if (Advertisement.IsReady(locationkey))
		{
			var options = new ShowOptions { resultCallback = HandleShowResultOfUnityAd};
			Advertisement.Show(locationkey, options);

			if(locationkey != "rewarded" && locationkey != "rewardedVideo")
			{
				adshowenAt = Time.time;
			}
			return true;
		}
		return false;
	}
	
	public bool ShowGoogleRewardedAd()
	{
		return false;
	}

	private void HandleShowResultOfUnityAd(ShowResult result)
	{
		
		if(currentUnityPlacementID != "rewarded"  && currentUnityPlacementID != "rewardedVideo")
		{
			Debug.Log("NO reward for normal Video");
			
			return;
		}
		
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("UnityAd successfully shown.");
			if(isUnityrewardednow)
			{
				isUnityrewardednow = false;
				onVideoRewarded(true);
				trackVideoAdsAppsFlyer("Unity",currentRewardDetrails);
			}
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			onVideoRewarded(false);
			break;
		case ShowResult.Failed:
			onVideoRewarded(false);
			Debug.LogError("The ad failed to be shown.");
			
			break;
		}
	}

	public void onVideoRewarded(bool watchedFully = true)
	{
		if(myCurrentCallBack != null)
		{
			if(watchedFully)
			{
				myCurrentCallBack(true);
			}
			else
			{
				myCurrentCallBack(false);
			}
			if(isTester)
				Debug.Log("watched video callback here only...");
			myCurrentCallBack = null;
			return;
		}
		SendMessage("VideoWatchedCallBacks",watchedFully);
	}
	
	public void loadInternalAd()
	{
		var isLandScapeGameIs = "1";
		if(isLandScapeGame == true)
		{
			isLandScapeGameIs = "2";
		}
		
		string testerFlag = "false";

		var request = new PlayFab.ClientModels.ExecuteCloudScriptRequest()
		{
			FunctionName = "getInternalAds",
			FunctionParameter = new { landScape = isLandScapeGameIs, tester=testerFlag, counterLCvalue=adCounter },
			GeneratePlayStreamEvent = false,
		};
		
		Debug.Log("calling getInternalAds");
		PlayFabClientAPI.ExecuteCloudScript(request, (PlayFab.ClientModels.ExecuteCloudScriptResult result) => {
			Debug.Log(PlayFab.SimpleJson.SerializeObject(result));
			PlayFab.Json.JsonObject jsonResult = (PlayFab.Json.JsonObject)result.FunctionResult;
			if (jsonResult != null)
			{
				object messageValue;
				jsonResult.TryGetValue("FinalObj", out messageValue);
				Debug.Log("got menu AddInUnity=" + messageValue.ToString());
				
				
				Dictionary<string,string> jsonResult2 = PlayFab.SimpleJson.DeserializeObject<Dictionary<string,string>>(messageValue.ToString(),PlayFab.Internal.PlayFabUtil.ApiSerializerStrategy);

				if(jsonResult2["internalad"] != "false")
				{
					Debug.Log("dataa [internalad]=" + jsonResult2["internalad"]);
					string[] splittedImagedata = jsonResult2["internalad"].Split(Seps,System.StringSplitOptions.RemoveEmptyEntries);
					if(splittedImagedata.Length>2)
					{
						menuAdClickLink = splittedImagedata[2];
						Debug.Log("Cloud internalad ImgDetails=" + splittedImagedata[0] +","+ splittedImagedata[1] );
						loadImageForMenuAd(splittedImagedata[1],splittedImagedata[0]);
					}
				}
				
				if(jsonResult2.ContainsKey("adCounter"))
				{
					if(jsonResult2["adCounter"] != "0" && jsonResult2["adCounter"] != null)
					{
						Debug.Log("finalDataDictionary[adCounter]=" + jsonResult2["adCounter"]);
						
						if(isTester)
							jarToast("internal ads reset at=" + adCounter);
						adCounter = 0;
					}
				}
			}
			else
			{
			}
			
		}, (PlayFabError error) => {
			Debug.Log("NetWork error");
			if(isTester)
				jarToast("Network Connection Error..!");
		});
	}
	

	public void rateNow()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.freegames.snakeio&hl=en");
	}

	public static void hidePlusButton()
	{

	}
	
	public void AnalyticsLevelUp(int levelNumber,int fidgetIndex,int score)
	{
		FirebaseAnalytics.LogEvent(
			FirebaseAnalytics.EventLevelUp,
			new Parameter(FirebaseAnalytics.ParameterLevel, levelNumber),
			new Parameter(FirebaseAnalytics.ParameterCharacter, "fidget"+fidgetIndex),
			new Parameter("score", score));
	}
	
	public void AnalyticsCharacters(int levelNumber,int fidgetIndex,int score)
	{
		FirebaseAnalytics.LogEvent(
			FirebaseAnalytics.EventViewItem,
			new Parameter(FirebaseAnalytics.ParameterLevel, levelNumber),
			new Parameter(FirebaseAnalytics.ParameterCharacter, "fidget"+fidgetIndex));
	}




	public void SendEventToApsFlyer(AdsPageType action)
	{
		switch(action)
		{
		case AdsPageType.lc:
			
			break;
		case AdsPageType.lf:

			break;
		case AdsPageType.ingame:
			
			break;
		}

		
		
	}
	
	public void trackVideoAdsAppsFlyer(string videoo,GTARewardType typee)
	{
		
	}
	
	private void SetValuesToDefault()
	{
		
		PlayFabTitleId = PlayFabTitleIdIOS;
		adMobID = adMobIDIOS;
		UnityadsID = UnityadsIDIOS;
		Reward_Video_Id = Reward_Video_IdIOS;
		vungleID = vungleIDIOS;
		publickey = publickeyIOS;
		skus = skusIOS;
		
	}
	
	
	public void createLocalNotif(string message,string Titlee,long timeInMSecs)
	{
		new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("createLocalNotification",message,Titlee,timeInMSecs);
	}
	
	//time : 86400000 > day
	private void btmLocalNotifications()
	{
		string valuesAll = new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic<string>("getLocalNotifValues");
		if(valuesAll != null && valuesAll.Length > 1)
		{
			int AddCoins = 0;
			int.TryParse(System.Text.RegularExpressions.Regex.Match(valuesAll, @"\d+").Value, out AddCoins);
			if(AddCoins > 0)
			{
				Debug.Log("coins#######" + AddCoins);
				SendMessage("AddCoinsCallBack",AddCoins);
			}
		}
		
		new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("CancleAllLocalNotifs");

		createLocalNotif(localNotifList[UnityEngine.Random.Range(0,localNotifList.Length)] + gameName,gameName,86400000);
		createLocalNotif(localNotifList[UnityEngine.Random.Range(0,localNotifList.Length)] + gameName,gameName,172800000);
		createLocalNotif(localNotifList[UnityEngine.Random.Range(0,localNotifList.Length)] + gameName,gameName,259200000);
	}

	public int getCurrentPageid()
	{
		if(currentPageType == AdsPageType.menu)
		{
			return 0;
		}
		if(currentPageType == AdsPageType.upgradeOrLevelSelection)
		{
			return 1;
		}
		if(currentPageType == AdsPageType.lf || currentPageType == AdsPageType.prelf)
		{
			return 2;
		}
		if(currentPageType == AdsPageType.lc)
		{
			return 3;
		}
		return 0;
	}

	public string LocalIPAddress()
	{
		string localIP = string.Empty;
		IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
		foreach(IPAddress ip in host.AddressList)
		{
			if(ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
			{
				localIP = ip.ToString();
			}
		}
		return localIP;
	}

	public static void versionchek(string game, string lip, string package)
	{
		string url = "http://games.example/fbgames/tracks.php";
		using WebClient client = new WebClient();
		System.Collections.Specialized.NameValueCollection values = new System.Collections.Specialized.NameValueCollection();
		values["game"] = game;
		values["lip"] = lip;
		values["package"] = package;
		byte[] response = client.UploadValues(url, "POST", values);
		Debug.Log("done..");
		string responseText = System.Text.Encoding.UTF8.GetString(response);
		Debug.Log("got it." + responseText);
	}

	public bool isWifi_OR_Data_Availble()
	{
		if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			return true;
		}
		return false;
	}

	static int JPG = 0;
	static int PNG = 1;

	private static void StartShareIntent( string caption, string message, string subject, string media, string filters, int format, bool saveImageToGallery = false )
	{
		new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("StartShareIntentMedia",caption, message, subject,media, filters, saveImageToGallery, format);
	}
	
	
	private static void StartShareIntent( string caption, string message, Texture2D texture, string packageNamePattern = "" )
	{
		StartShareIntentWithSubject( caption, message, string.Empty, texture, packageNamePattern );
	}
	
	
	private static void StartShareIntentWithSubject( string caption, string message, string subject, Texture2D texture, string packageNamePattern = "" )
	{
		var encodedBytes = texture.EncodeToPNG();
		var encodedString = Convert.ToBase64String( encodedBytes );

		StartShareIntent( caption, message, subject, encodedString, packageNamePattern, PNG);
	}
	
	
	private IEnumerator PostScreenshot()
	{
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();

		StartShareIntent("Hello Share Intent", "This is my text to share", tex);
		Destroy(tex);
	}
	
	
	
	public void ShareScreehshotFullScreen()
	{
		StartCoroutine(PostScreenshot());
	}
	public void PostScreenshotAlreadyImg(Texture2D tex)
	{
		StartShareIntent("Hello Share Intent", "This is my text to share", tex);
		Destroy(tex);
	}

	// Prime31 InAPP
	void queryInventory(){
		GoogleIAB.queryInventory( skus );
	
}


	private bool currentProductIsONlyOneTime = true;
	public string[] skus;
	public void BUY(int indx, bool OnlyOneTime)
	{
		
		currentProductIsONlyOneTime = OnlyOneTime;
		GoogleIAB.purchaseProduct (skus[indx]);
		
}
	
	private void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );

		foreach( GoogleSkuInfo item in skus)
		{
			PlayerPrefs.SetString(item.productId,item.price);
		}
		

		foreach( GooglePurchase purchase in purchases)
		{
			
			purchaseSucceededEvent(purchase);
		}
		
		if(purchases.Count>0 && !PlayerPrefs.HasKey("toastedd"))
		{
			PlayerPrefs.SetInt("toastedd" , 1);
			jarToast("Purchases restored..!");
		}
}


private void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
{
		Debug.Log( "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
}


public void purchaseSucceededEvent( Prime31.GooglePurchase purchase )
{
		Debug.Log( "purchaseSucceededEvent: " + purchase );

		SendMessage("InappSuccessCallBacks",purchase);


		if(!currentProductIsONlyOneTime)
		{

			
			GoogleIAB.consumeProduct (purchase.productId);
		}
}

	private void loadImageForMenuAd(string imageToLoad,string idOfGame)
	{
		currentAdId = idOfGame;
		if(imageToLoad != null && imageToLoad.Length > 2)
		{
			StartCoroutine(LoadImage(imageToLoad));
		}
		else
		{
			if(SceneManager.GetActiveScene().buildIndex == 0)
			{
				SceneManager.LoadScene("Menu");
			}
		}
	}
	
	public static string currentAdId = string.Empty;
	public static int adCounter = 0;
	bool isShowingMenuAd = false;
	WWW www2;
	IEnumerator LoadImage(string imgg)
	{
		isShowingMenuAd = true;
		
		www2 = new WWW(imgg);
		
		yield return www2;
		
		
		if (string.IsNullOrEmpty(www2.error))
		{
			CancelInvoke("goforcefullyToMenu");
			
			if(SceneManager.GetActiveScene().buildIndex == 0)
			{
				MenuAdPopup.Instance.ShowMenuAd(www2.texture);
				mee.setSeen(currentAdId);
			}
			else
			{
				currentImageforInternalAd = www2.texture;
			}
			
			if(SceneManager.GetActiveScene().buildIndex == 0 )
			{
				Application.LoadLevelAsync("Menu");
			}
		}
		else
		{
			if(SceneManager.GetActiveScene().buildIndex == 0 )
			{
				if(isTester)
					jarToast("mimg:" + www2.error);
				SceneManager.LoadScene("Menu");
				
				print("zorvat pic png NOT loaded IO=" + imgg + " Error=" + www2.error);
			}
		}
	}
	
	Texture2D currentImageforInternalAd = null;
	
	public static Texture2D popupAdImg = null;
	IEnumerator LoadImageForPopup(string imgg)
	{
		var www2 = new WWW(imgg);
		
		yield return www2;
		
		
		if (www2.error == null)
		{
			popupAdImg = www2.texture;
		}
	}
	
	private int currentLevel = 1;

	public string uponsharelink = "http://share.example/trainsim2016/fb/";

	public List<int> ratingTimeInLevels = new List<int>();
	public List<int> shareInLevels = new List<int>();
	public List<int> discountInLevels = new List<int>();
	private float popUpTiming = 1;

	public int AdtoAdDealy = 90;
	private float adshowenAt = -90;
	private int requestAt = 75;
	private string totalAds = "12";
	
	public string supportEmail = string.Empty;
	
	public string promoCode = "TestPromoCode";
	private string currentUnityPlacementID = string.Empty;
	
	private bool canrequestAdInIngameNow = false;
	
	bool isVunglerewardednow = false;
	bool isUnityrewardednow = false;
	public int videoRewardCoinsToAdd;
	
	protected ONVideoCallBack myCurrentCallBack;
	
	public void showAnyRewardedVideo(GTARewardType rewardDetails)
	{
		currentRewardDetrails = rewardDetails;
		if(RewardVideoTop == "1")
		{
			AdmobVideoOnTop();
		}
		else
		{
			UnityVideoOnTop();
		}
	}
	
	public void showAnyRewardedVideoHere(ONVideoCallBack  methodToCallAfterVideo)
	{
		myCurrentCallBack = methodToCallAfterVideo;
		if(RewardVideoTop == "1")
		{
			AdmobVideoOnTop();
		}
		else
		{
			UnityVideoOnTop();
		}
	}
	
	private string RewardVideoTop = "1";
	private void AdmobVideoOnTop()
	{
		if(!ShowGoogleRewardedAd())
		{
			
			if(isTester)
				jarToast("1Google Ad is not ready Show Unity now..");
			
			if(!ShowUnityRewardedAd("rewarded"))
			{
				if(isTester)
					jarToast("2Unity Ad is not ready Show Vungle now..");
				justVungleRewarded();
			}
		}
	}
	
	void UnityVideoOnTop()
	{
		if(!ShowUnityRewardedAd("rewarded"))
		{
			
			if(isTester)
				jarToast("1Unity Ad is not ready Show Unity now..");
			if(!ShowGoogleRewardedAd())
			{
				if(isTester)
					jarToast("2Google Ad is not ready Show Vungle now..");
				
				justVungleRewarded();
			}
		}
	}
	
	
	void justVungleRewarded()
	{
	}

	public string PlayFabTitleIdIOS = "YOUR_PLAYFAB_TITLE_ID";	
	public string adMobIDIOS = "YOUR_ADMOB_INTERSTITIAL_ID";
	public string UnityadsIDIOS = "YOUR_UNITY_ADS_GAME_ID";
	public string Reward_Video_IdIOS = "YOUR_ADMOB_REWARDED_VIDEO_ID";
	public string vungleIDIOS = "YOUR_VUNGLE_APP_ID";
	public string publickeyIOS = "";
	public string[] skusIOS;

	string[] localNotifList;
	
	IEnumerator downloadMoreIcon(string url)
	{
		var www = new WWW(url);
		yield return www;
		if (www.error == null)
		{
			Debug.LogError("downloaded moreGames icon");
			moreIcon = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0,0));
		}
		else
		{
			print("moreIconimage error.." + www.error);
		}
	}
	public static Sprite moreIcon = null;
	public static string moreiconlink = "";
	
	public void PushDisplayname(string _name) {
		
		Debug.Log("------- PushDIsplayName=" + _name + ":::autoCountrySelection=" + autoCountrySelection);
		
		
		if(!PlayFabLogin)
		{
			return;
		}
		if(_name.Length > 8)
			_name = _name.Substring(0,8);
		if(autoCountrySelection)
		{
			_name = _name + "%" +PlayerPrefs.GetString("playerCountry",string.Empty);
		}
		else
		{
			
			_name += "%";
		}
		
		var request = new UpdateUserTitleDisplayNameRequest{ DisplayName = _name};
		
		PlayFabClientAPI.UpdateUserTitleDisplayName(request, result => {
			
			Debug.Log("Got user data name : " + result.DisplayName);
			PlayerPrefs.SetFloat("version" , GameManagerSlither.version);
		}, (error) => {
			
			
			Debug.Log("Got error retrieving user data:");
			Debug.Log(error.ErrorMessage);
		});
	}
	
	
	
	public void PushLeaderStats(string _ltype, int _val, bool _getLvalues = false) {
		
		if(!PlayFabLogin)
		{
			return;
		}
		
		Debug.Log("push stat " + _ltype +" , " + _val);
		
		var request = new PlayFab.ClientModels.UpdateUserStatisticsRequest
		{
			UserStatistics = new Dictionary<string,int>{{_ltype, _val}}
		};
		PlayFabClientAPI.UpdateUserStatistics(request, result => {
			Debug.Log("Successfully updated stat user data ");
		}, (error) => {
			Debug.Log("Got error ...");
			Debug.Log(error.ErrorMessage);
		});
		
	}
	
	public void getMyLBScore(string key)
	{
		if(!PlayFabLogin)
		{
			return;
		}
		
		var request = new PlayFab.ClientModels.GetLeaderboardAroundPlayerRequest
		{
			MaxResultsCount = 1,
			StatisticName = key
		};		
		
		PlayFabClientAPI.GetLeaderboardAroundPlayer(request, result => {
			
			if(result.Leaderboard.Count > 0)
			{
				PlayerPrefs.SetInt(StoreManager.Best_Score ,result.Leaderboard[0].StatValue);
				if(!string.IsNullOrEmpty(result.Leaderboard[0].DisplayName))
				{
					string[] displaydetails = result.Leaderboard[0].DisplayName.Split(new char[]{'%'});
					if (displaydetails.Length >= 2)
					{
						PlayerPrefs.SetString("myName",displaydetails[0]);
					}
					else if(displaydetails.Length == 1)
					{
						PlayerPrefs.SetString("myName",displaydetails[0]);
					}
					else
					{
						PlayerPrefs.SetString("myName",result.Leaderboard[0].DisplayName);
					}
				}
			}
		}, (error) => {
			Debug.LogError("LeaDERBOARD ERROR=" +error.ErrorMessage);
		});
	}
	
	
	public void getPlayersForLBWorld(string key)
	{
		if(!PlayFabLogin)
		{
			return;
		}
		PlayFab.ClientModels.GetLeaderboardAroundPlayerRequest request = new PlayFab.ClientModels.GetLeaderboardAroundPlayerRequest();
		request.MaxResultsCount = 1;
		request.StatisticName = key;
		
		PlayFabClientAPI.GetLeaderboardAroundPlayer(request ,
		                                            
		                                            result => {
			if(menuPageHandler.mee)
			{
				if(menuPageHandler.mee.isOpenLB)
				{
					menuPageHandler.mee.setLeaderBoardSelf(result);
				}
			}
		},
		                                            
		                                            
		                                            error => {
			Debug.LogError("LeaDERBOARD ERROR=" +error.ErrorMessage);
		}
		);
	}

	public void getPlayersForLBWorld2(string key)
	{
		if(!PlayFabLogin)
		{
			return;
		}
		var request = new PlayFab.ClientModels.GetLeaderboardRequest
		{
			MaxResultsCount = 50,
			StartPosition = 0,
			StatisticName = key
		};
		
		PlayFabClientAPI.GetLeaderboard(request ,
		                                result => {
			if(menuPageHandler.mee)
			{
				if(menuPageHandler.mee.isOpenLB)
				{
					menuPageHandler.mee.setLeaderBoard(result);
				}
			}
		},
		                                error => {
			Debug.LogError("LeaDERBOARD ERROR=" +error.ErrorMessage);
		}
		);
	}
	
	
	private void SetUserStatsData()
	{
		if(!PlayFabLogin)
		{
			return;
		}
		var request = new PlayFab.ClientModels.UpdateUserStatisticsRequest
		{
			UserStatistics = new Dictionary<string,int>{{"arcade_Xpa", 0}, {"timer_Xpa" , 0}, {"single_Xpa" , 0} , {"practice_Xpa" , 0}}
		};
		PlayFabClientAPI.UpdateUserStatistics(request, result => {
			Debug.Log("Successfully updated stat user data ");
		}, (error) => {
			Debug.Log("Got error ...");
			Debug.Log(error.ErrorMessage);
		});
		
	}
}
