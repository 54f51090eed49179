/*
 * A discount popup: Open fills title and message and shows it. Buying passes BUY the index of
 * discountID in the config's skus (-1 if absent), then hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiscountPopup : MonoBehaviour
{
	public static DiscountPopup Instance;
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

	public void OnBuyClick()
	{
		GirlGameConfigs.mee.BUY(System.Array.IndexOf(GirlGameConfigs.mee.skus, GirlGameConfigs.discountID), true);
		gameObject.SetActive(false);
	}
}
