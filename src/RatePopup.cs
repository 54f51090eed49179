/*
 * A rating prompt: Open fills and shows it. Rating stores "rated" as "true", reports "yes" and
 * calls rateNow, while Later reports "no"; both hide it.
 */
using UnityEngine;
using UnityEngine.UI;

public class RatePopup : MonoBehaviour
{
	public static RatePopup Instance;
	public Text title;
	public Text message;

	void Awake()
	{
		Instance = this;
	}

	public void Open(string titleText, string messageText)
	{
		title.text = titleText;
		message.text = messageText;
		gameObject.SetActive(true);
	}

	public void OnRateClick()
	{
		PlayerPrefs.SetString("rated", "true");
		GirlGameConfigs.mee.OnRateClicked("yes");
		GirlGameConfigs.mee.rateNow();
		gameObject.SetActive(false);
	}

	public void OnLaterClick()
	{
		GirlGameConfigs.mee.OnRateClicked("no");
		gameObject.SetActive(false);
	}
}
