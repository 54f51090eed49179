// Stand-in for the game's Android plugin, com.example.passmsg.MainActivity in its jar: the device's side
// of the calls the game makes through AndroidJavaClass. Each call prints what the device would show.
using UnityEngine;

namespace com.example.passmsg
{
	public static class MainActivity
	{
		// host settings
		public static string packageID = "com.girlgames.example";
		public static List<string> installedPackages = new List<string>();
		public static string openedByNotification = string.Empty;  // the text of the notification that opened the app

		public static List<string> localNotifications = new List<string>();  // what the device has set

		static void Show(string what) => Debug.Log("[device] " + what);

		public static string getPackageID() => packageID;

		public static void SetIDsToJar(string adMobID, string gameName) => Show("ids: " + adMobID + ", " + gameName);

		public static void showUnityMsg(string message) => Debug.Log("toast: " + message);

		public static void shareWhatsapp(string message) => Show("share on WhatsApp: " + message);

		public static void shareTwitter(string message) => Show("share on Twitter: " + message);

		public static void shareFBMessenger(string message) => Show("share on Messenger: " + message);

		public static void shareFB(string message) => Show("share on Facebook: " + message);

		public static void shareFB(string message, string subject) => Show("share on Facebook: " + subject + ": " + message);

		public static void sendGmail(string subject, string text, string to) => Show("mail to " + to + ": " + subject + ": " + text);

		public static void showPromoCode(string message, string promoCode) => Show("promo code dialog: " + message);

		public static string isInstalled(string package) => installedPackages.Contains(package) ? "true" : "false";

		public static void SHOWPOPUP(string message, string yes, string cancel, string title) => Show("popup " + title + ": " + message + " [" + yes + "] [" + cancel + "]");

		public static void SHOWPOPUP(string message, string yes, string cancel, string title, string id) => SHOWPOPUP(message, yes, cancel, title + " (" + id + ")");

		public static void createLocalNotification(string message, string title, long timeInMSecs)
		{
			localNotifications.Add("in " + timeInMSecs + " ms: " + title + ": " + message);
			Show("reminder " + localNotifications.Last());
		}

		public static void CancleAllLocalNotifs() => localNotifications.Clear();

		public static string getLocalNotifValues() => openedByNotification;

		public static void StartShareIntentMedia(string caption, string message, string subject, string media, string filters, bool saveImageToGallery, int format)
		{
			var image = Texture2D.From(Convert.FromBase64String(media));
			Show("share sheet: " + caption + ": " + message + " (image " + image.width + "x" + image.height + ")");
		}
	}
}
