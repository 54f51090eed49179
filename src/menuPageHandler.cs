/*
 * A leaderboard screen: opening it asks the config for the world board and for the player's own
 * rank. The two setters turn leaderboard results into text lines for those labels.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using PlayFab.ClientModels;

public class menuPageHandler : MonoBehaviour
{
	public static menuPageHandler mee;
	public bool isOpenLB;
	public Text worldBoard;
	public Text myRank;

	void Awake()
	{
		mee = this;
	}

	public void OpenLeaderBoard()
	{
		isOpenLB = true;
		gameObject.SetActive(true);
		GirlGameConfigs.mee.getPlayersForLBWorld2("size");
		GirlGameConfigs.mee.getPlayersForLBWorld("size");
	}

	public void CloseLeaderBoard()
	{
		isOpenLB = false;
		gameObject.SetActive(false);
	}

	public void setLeaderBoard(GetLeaderboardResult result)
	{
		worldBoard.text = boardLines(result.Leaderboard);
	}

	public void setLeaderBoardSelf(GetLeaderboardAroundPlayerResult result)
	{
		myRank.text = boardLines(result.Leaderboard);
	}

	// One line a player: rank, name (country), value; the display name is name%country.
	private string boardLines(List<PlayerLeaderboardEntry> entries)
	{
		List<string> lines = new List<string>();
		foreach(PlayerLeaderboardEntry entry in entries)
		{
			// A null name counts as empty, and without % the country is empty: "Ann%FR" at
			// Position 0 with 30 gives "1. Ann (FR) 30", and "Bob" gives "Bob ()".
			string[] displaydetails = (entry.DisplayName ?? string.Empty).Split('%');
			string country = displaydetails.Length > 1 ? displaydetails[1] : string.Empty;
			lines.Add((entry.Position + 1) + ". " + displaydetails[0] + " (" + country + ") " + entry.StatValue);
		}
		return string.Join("\n", lines);
	}
}
