/*
 * Drives the free-coins panel: static fields pick its heading and whether the social-coin buttons
 * appear. ShowAllNewUI copies the config's downloaded ad images into its pictures when they exist.
 * Click handlers open the config's links.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewUI : MonoBehaviour
{
	public static NewUI Instance;
	public static bool needSocial = false;
	public static string popups4Heading = "Free Coins";
	public static bool showInMenu = true;
	public static bool showInLevelSelectionOrUpgrade = true;
	public static bool showInLF = true;
	public static bool showInLC = true;
	public static bool showInPreLF = true;
	private static bool popupAdsDone = false;

	public int[] socialAmountsLocal = new int[] { 50, 100 };
	public Text heading;
	public GameObject socialCoins;
	public RawImage popupAd;
	public RawImage moreIcon;

	void Awake()
	{
		Instance = this;
	}

	public void SetTitle()
	{
		heading.text = popups4Heading;
	}

	public void get16popupAdsOnetime()
	{
		if(popupAdsDone)
		{
			return;
		}
		// The flag is static and set before the work, so the setup happens at most once per run,
		// across every NewUI instance.
		popupAdsDone = true;
		SetTitle();
		if(needSocial)
		{
			socialCoins.SetActive(true);
		}
	}

	public void ShowAllNewUI()
	{
		gameObject.SetActive(true);
		// A missing image leaves the texture the picture already has.
		if(GirlGameConfigs.popupAdImg != null)
		{
			popupAd.texture = GirlGameConfigs.popupAdImg;
		}
		if(GirlGameConfigs.moreIcon != null)
		{
			moreIcon.texture = GirlGameConfigs.moreIcon.texture;
		}
	}

	public void HideNewAllUI()
	{
		gameObject.SetActive(false);
	}

	public void OnPopupAdClick()
	{
		Application.OpenURL(GirlGameConfigs.popupAdClickLink);
	}

	public void OnMoreIconClick()
	{
		Application.OpenURL(GirlGameConfigs.moreiconlink);
	}
}
