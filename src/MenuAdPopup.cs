/*
 * Shows a menu ad texture. A click opens the configured link and passes currentAdId and "menu" to
 * clickstorePHP, and Close hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuAdPopup : MonoBehaviour
{
	public static MenuAdPopup Instance;
	public RawImage adImage;

	void Awake()
	{
		Instance = this;
	}

	public void ShowMenuAd(Texture2D texture)
	{
		adImage.texture = texture;
		gameObject.SetActive(true);
	}

	public void OnAdClick()
	{
		Application.OpenURL(GirlGameConfigs.menuAdClickLink);
		GirlGameConfigs.mee.clickstorePHP(GirlGameConfigs.currentAdId, "menu");
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
