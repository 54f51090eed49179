// The host's part that Unity plays: stand-in settings, the scene's objects with their inspector values,
// then frames. Each line on standard input is "wait SECONDS" or "OBJECT METHOD [ARGS]".
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		PlayFab.PlayFabClientAPI.serverData = File.ReadAllText(args[0]);
		PlayerPrefs.file = "playerprefs.json";
		com.example.passmsg.MainActivity.packageID = "com.girlgames.dressup";
		com.example.passmsg.MainActivity.installedPackages.Add("com.whatsapp");
		Prime31.GoogleIAB.prices = new Dictionary<string, string> { ["noads"] = "$1.99", ["coins500"] = "$0.99", ["halfprice"] = "$0.99" };
		Facebook.Unity.FB.pictureUrl = "file://stubs/blank.png";
		var objects = SetUpScene();
		PlayerLoop.Run(0.1f);
		for (string line; (line = Console.ReadLine()) != null; )
		{
			// Splits on spaces but keeps a quoted run as one word without its quotes: SharePopup
			// Open "Free coins" now gives SharePopup, Open, Free coins, now; "" gives an empty
			// word.
			var words = Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
			if (words.Length == 0) continue;
			if (words[0] == "wait")
			{
				// The seconds parse with the invariant culture, so 0.5 means half a second in
				// every locale.
				PlayerLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				continue;
			}
			Call(objects, words);
			PlayerLoop.Run(0.1f);
		}
	}

	// The scene: one GameObject per class, named after it, with the values its inspector gives.
	public static Dictionary<string, GameObject> SetUpScene()
	{
		SceneManager.scenes = new List<string> { "Splash", "Menu" };
		var objects = new Dictionary<string, GameObject>();
		// Only objects made by Add go in the map that commands use, so labels and pictures stay
		// unreachable; a repeated name would replace the earlier entry.
		GameObject Add(string name) => objects[name] = new GameObject(name);
		Text Label(string name) => new GameObject(name).AddComponent<Text>();
		RawImage Picture(string name) => new GameObject(name).AddComponent<RawImage>();

		Add("NewUI").AddComponent<NewUI>(ui =>
		{
			ui.heading = Label("PopupsHeading");
			ui.socialCoins = new GameObject("SocialCoinsButtons");
			ui.popupAd = Picture("PopupAdImage");
			ui.moreIcon = Picture("MoreIcon");
		});
		Add("MenuAdPopup").AddComponent<MenuAdPopup>(popup => popup.adImage = Picture("MenuAdImage"));
		Add("RatePopup").AddComponent<RatePopup>(popup => { popup.title = Label("RateTitle"); popup.message = Label("RateMessage"); });
		Add("SharePopup").AddComponent<SharePopup>(popup => { popup.title = Label("ShareTitle"); popup.message = Label("ShareMessage"); });
		Add("DiscountPopup").AddComponent<DiscountPopup>(popup => { popup.title = Label("DiscountTitle"); popup.message = Label("DiscountMessage"); });
		Add("menuPageHandler").AddComponent<menuPageHandler>(page => { page.worldBoard = Label("WorldBoard"); page.myRank = Label("MyRank"); });
		Add("BribeviaMoreGames").AddComponent<BribeviaMoreGames>(web => web.page = Label("Webview"));

		// The store, PlayFab and config components share one object, so Call takes the first of
		// them that has the named method, and a SendMessage to this object reaches StoreManager's
		// callbacks.
		var services = Add("GirlGameConfigs");
		services.AddComponent<StoreManager>();
		services.AddComponent<PlayfabFBManager>();
		services.AddComponent<GirlGameConfigs>(config =>
		{
			config.PlayFabTitleId = "GIRLGAMES";
			config.adMobID = "admob-interstitial-1";
			config.UnityadsID = "unity-game-1";
			config.gameName = "Girl Games";
			config.isLevelBased = true;
			config.videoRewardCoinsToAdd = 50;
			config.promoCode = "FREE COINS";
			config.supportEmail = "support@girlgames.example";
			config.skus = new[] { "noads", "coins500" };
			config.ratingTimeInSec = 120;
		});
		return objects;
	}

	// Calls a public method of a component of the named object, as a button would.
	static void Call(Dictionary<string, GameObject> objects, string[] words)
	{
		try
		{
			var components = objects.TryGetValue(words[0], out var gameObject) ? gameObject.GetComponents<Component>() : throw new Exception("no object " + words[0]);
			// GetMethod sees public methods only, so private callbacks such as StoreManager's
			// cannot be called; an overloaded name raises an error that the catch prints.
			var component = components.FirstOrDefault(c => c.GetType().GetMethod(words[1]) != null) ?? throw new Exception("no method " + words[1] + " on " + words[0]);
			var method = component.GetType().GetMethod(words[1]);
			// Words after the method fill its parameters in order: enums by name, other types
			// through Convert.ChangeType; a missing word gives the default or null, so RatePopup
			// Open Hi calls Open("Hi", null).
			var arguments = method.GetParameters().Select((p, i) => i + 2 < words.Length
				? (p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, words[i + 2]) : Convert.ChangeType(words[i + 2], p.ParameterType, CultureInfo.InvariantCulture))
				: p.HasDefaultValue ? p.DefaultValue : null).ToArray();
			var result = method.Invoke(method.IsStatic ? null : component, arguments);
			if (method.ReturnType != typeof(void)) Debug.Log(words[0] + " " + words[1] + ": " + result);
		}
		catch (Exception e)
		{
			// An exception thrown inside the called method arrives wrapped, so its inner exception
			// is printed whole; other failures print only their message, and the input loop goes
			// on.
			Console.Error.WriteLine(e is TargetInvocationException ? e.InnerException : e.Message);
		}
	}
}
