// Stand-in for Prime31's Google Play billing plugin: prices from the host's price list; a purchase
// answers unpaid unless a test's own call marked it paid. Answers come on the next frame.
using System.Text.Json;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId { get; set; }
	}

	public class GoogleSkuInfo
	{
		public string productId { get; set; }
		public string price { get; set; }
	}

	public static class GoogleIABManager
	{
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;

		internal static void QueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) => queryInventorySucceededEvent?.Invoke(purchases, skus);

		internal static void PurchaseSucceeded(GooglePurchase purchase)
		{
			purchaseCompleteAwaitingVerificationEvent?.Invoke(JsonSerializer.Serialize(purchase), string.Empty);
			purchaseSucceededEvent?.Invoke(purchase);
		}
	}

	public static class GoogleIAB
	{
		public static Dictionary<string, string> prices = new Dictionary<string, string>();  // host setting: the store's price list
		static HashSet<string> paid = new HashSet<string>();
		static List<string> owned = new List<string>();

		// Only a test's own call: the next purchase of sku is paid.
		public static void markPaid(string sku) => paid.Add(sku);

		// Only a test's own call: the player owns sku from an earlier purchase.
		public static void markOwned(string sku) => owned.Add(sku);

		public static void init(string publicKey) => Debug.Log("[billing] ready");

		public static void queryInventory(string[] skus)
		{
			var purchases = owned.Select(sku => new GooglePurchase { productId = sku }).ToList();
			var infos = skus.Where(prices.ContainsKey).Select(sku => new GoogleSkuInfo { productId = sku, price = prices[sku] }).ToList();
			PlayerLoop.Post(() => GoogleIABManager.QueryInventorySucceeded(purchases, infos));
		}

		public static void purchaseProduct(string sku)
		{
			if (!paid.Remove(sku))
			{
				Debug.Log("[billing] " + sku + ": not paid");
				return;
			}
			owned.Add(sku);
			PlayerLoop.Post(() => GoogleIABManager.PurchaseSucceeded(new GooglePurchase { productId = sku }));
		}

		public static void consumeProduct(string sku)
		{
			owned.Remove(sku);
			Debug.Log("[billing] consumed " + sku);
		}
	}

	public static class Utils
	{
		public static void logObject(object obj) => Debug.Log(JsonSerializer.Serialize(obj));
	}
}
