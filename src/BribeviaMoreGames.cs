/*
 * A webview panel that shows a URL by writing it into a label and activating its object. Awake
 * publishes the instance as mee, and the exit and more-games paths each set their own flag before
 * showing.
 */
using UnityEngine;
using UnityEngine.UI;

public class BribeviaMoreGames : MonoBehaviour
{
	public static BribeviaMoreGames mee;
	public static string ExitPageURL = string.Empty;
	public bool IsExitShowing;
	public bool IsMoreGamesShowing;
	public Text page;

	void Awake()
	{
		mee = this;
	}

	public void justLoadWebview(string url)
	{
		Debug.Log("webview loaded unseen: " + url);
	}

	public void showWebview(string url)
	{
		page.text = url;
		gameObject.SetActive(true);
	}

	public void ShowExit()
	{
		IsExitShowing = true;
		showWebview(ExitPageURL);
		GirlGameConfigs.mee.setCounterExit();
	}

	public void ShowMoreGames()
	{
		IsMoreGamesShowing = true;
		showWebview(GirlGameConfigs.MoreGamesHtmlLink);
	}
}
