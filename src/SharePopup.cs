/*
 * A share prompt: sharing calls shareFB, then sends AddCoinsCallBack with shareCoins to the object
 * of GirlGameConfigs.mee, where a StoreManager on that object adds them.
 */
using UnityEngine;
using UnityEngine.UI;

public class SharePopup : MonoBehaviour
{
	public static SharePopup Instance;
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

	public void OnShareClick()
	{
		GirlGameConfigs.mee.shareFB();
		GirlGameConfigs.mee.SendMessage("AddCoinsCallBack", GirlGameConfigs.shareCoins);
		gameObject.SetActive(false);
	}
}
