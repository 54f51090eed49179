// Stand-in for the PlayFab client SDK and the game's PlayFab title (its server), in memory: the players,
// their statistics and the cloud functions' answers come from the host's data file (stubs/cloud.json).
// Answers come on the next frame.
using System.Text.Json;
using PlayFab.ClientModels;
using UnityEngine;

namespace PlayFab
{
	public static class PlayFabSettings
	{
		public static string TitleId;
	}

	public class PlayFabError
	{
		public string ErrorMessage;
	}

	public static class PlayFabClientAPI
	{
		public static string serverData = "{}";  // host setting: the data file's text

		class Player
		{
			public string PlayFabId, CustomId, FacebookUser, DisplayName;
			public Dictionary<string, int> Statistics = new Dictionary<string, int>();
			public Dictionary<string, string> Data = new Dictionary<string, string>();
		}

		class Refused : Exception
		{
			public Refused(string message) : base(message) { }
		}

		static List<Player> players;
		static Dictionary<string, JsonElement> functions;
		static Player current;

		static void Load()
		{
			var data = JsonDocument.Parse(serverData).RootElement;
			players = new List<Player>();
			functions = new Dictionary<string, JsonElement>();
			if (data.TryGetProperty("functions", out var answers))
				foreach (var f in answers.EnumerateObject()) functions[f.Name] = f.Value;
			if (data.TryGetProperty("players", out var list))
				foreach (var p in list.EnumerateArray())
					players.Add(new Player
					{
						PlayFabId = NewId(),
						DisplayName = p.GetProperty("DisplayName").GetString(),
						Statistics = p.GetProperty("Statistics").EnumerateObject().ToDictionary(s => s.Name, s => s.Value.GetInt32())
					});
		}

		static string NewId() => (0xA000 + players.Count).ToString("X");

		static Player LoggedIn => current ?? throw new Refused("Must be logged in to call this method");

		// The access token names the Facebook user (see the Facebook stand-in).
		static string FacebookUser(string accessToken) =>
			accessToken != null && accessToken.StartsWith("token-") ? accessToken.Substring(6) : throw new Refused("Invalid Facebook access token");

		static void Answer<T>(Func<T> work, Action<T> resultCallback, Action<PlayFabError> errorCallback)
		{
			T result = default;
			string error = null;
			try
			{
				if (players == null) Load();
				result = work();
			}
			catch (Refused e)
			{
				error = e.Message;
			}
			PlayerLoop.Post(() =>
			{
				if (error == null) resultCallback(result);
				else errorCallback?.Invoke(new PlayFabError { ErrorMessage = error });
			});
		}

		static LoginResult Login(Func<Player, bool> match, bool createAccount, Action<Player> link)
		{
			var player = players.FirstOrDefault(match);
			bool created = player == null;
			if (created)
			{
				if (!createAccount) throw new Refused("User not found");
				player = new Player { PlayFabId = NewId() };
				link(player);
				players.Add(player);
			}
			current = player;
			return new LoginResult { PlayFabId = player.PlayFabId, NewlyCreated = created };
		}

		/// <summary>
		/// Neither request.TitleId nor PlayFabSettings.TitleId is checked here, whereas PlayFab's
		/// login calls throw when neither is set.
		/// </summary>
		public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) =>
			Answer(() => Login(p => p.CustomId == request.CustomId, request.CreateAccount, p => p.CustomId = request.CustomId), resultCallback, errorCallback);

		public static void LoginWithFacebook(LoginWithFacebookRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) =>
			Answer(() =>
			{
				string user = FacebookUser(request.AccessToken);
				return Login(p => p.FacebookUser == user, request.CreateAccount, p => p.FacebookUser = user);
			}, resultCallback, errorCallback);

		public static void LinkFacebookAccount(LinkFacebookAccountRequest request, Action<LinkFacebookAccountResult> resultCallback, Action<PlayFabError> errorCallback) =>
			Answer(() =>
			{
				string user = FacebookUser(request.AccessToken);
				if (players.Any(p => p.FacebookUser == user && p != LoggedIn)) throw new Refused("LinkedAccountAlreadyClaimed: another player is linked to this Facebook user");
				LoggedIn.FacebookUser = user;
				return new LinkFacebookAccountResult();
			}, resultCallback, errorCallback);

		/// <summary>
		/// Any display name is taken here, even an empty or used one; PlayFab wants 3 to 25
		/// characters and refuses a name another player holds.
		/// </summary>
		public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> resultCallback, Action<PlayFabError> errorCallback) =>
			Answer(() =>
			{
				LoggedIn.DisplayName = request.DisplayName;
				return new UpdateUserTitleDisplayNameResult { DisplayName = request.DisplayName };
			}, resultCallback, errorCallback);

		public static void UpdateUserStatistics(UpdateUserStatisticsRequest request, Action<UpdateUserStatisticsResult> resultCallback, Action<PlayFabError> errorCallback) =>
			Answer(() =>
			{
				foreach (var statistic in request.UserStatistics) LoggedIn.Statistics[statistic.Key] = statistic.Value;
				return new UpdateUserStatisticsResult();
			}, resultCallback, errorCallback);

		// The statistic's board, best first; the logged-in player stands on it even without a value.
		static List<PlayerLeaderboardEntry> Board(string statistic, bool withMe) =>
			players.Where(p => p.Statistics.ContainsKey(statistic) || (withMe && p == LoggedIn))
				.OrderByDescending(p => p.Statistics.GetValueOrDefault(statistic))
				.Select((p, i) => new PlayerLeaderboardEntry { PlayFabId = p.PlayFabId, DisplayName = p.DisplayName, StatValue = p.Statistics.GetValueOrDefault(statistic), Position = i })
				.ToList();

		public static void GetLeaderboard(GetLeaderboardRequest request, Action<GetLeaderboardResult> resultCallback, Action<PlayFabError> errorCallback) =>
			Answer(() => new GetLeaderboardResult
			{
				Leaderboard = Board(request.StatisticName, false).Skip(request.StartPosition).Take(request.MaxResultsCount).ToList()
			}, resultCallback, errorCallback);

		public static void GetLeaderboardAroundPlayer(GetLeaderboardAroundPlayerRequest request, Action<GetLeaderboardAroundPlayerResult> resultCallback, Action<PlayFabError> errorCallback) =>
			Answer(() =>
			{
				var board = Board(request.StatisticName, true);
				int me = board.FindIndex(e => e.PlayFabId == LoggedIn.PlayFabId);
				int first = Math.Max(0, Math.Min(me - request.MaxResultsCount / 2, board.Count - request.MaxResultsCount));
				return new GetLeaderboardAroundPlayerResult { Leaderboard = board.Skip(first).Take(request.MaxResultsCount).ToList() };
			}, resultCallback, errorCallback);

		// Answers from the data file by FunctionName; saveUserMyData keeps the player's key and data.
		public static void ExecuteCloudScript(ExecuteCloudScriptRequest request, Action<ExecuteCloudScriptResult> resultCallback, Action<PlayFabError> errorCallback) =>
			Answer(() =>
			{
				var player = LoggedIn;
				object result;
				// No script runs here, and a missing function goes to errorCallback, whereas
				// PlayFab reports CloudScriptNotFound in the result's Error.
				if (request.FunctionName == "saveUserMyData")
				{
					var parameter = JsonSerializer.SerializeToElement(request.FunctionParameter);
					string key = parameter.GetProperty("key").GetString(), data = parameter.GetProperty("data").GetString();
					player.Data[key] = data;
					result = new Json.JsonObject { ["key"] = key, ["data"] = data };
				}
				else if (functions.TryGetValue(request.FunctionName, out var answer)) result = JsonTree.From(answer, true);
				else throw new Refused("CloudScriptNotFound: " + request.FunctionName);
				return new ExecuteCloudScriptResult { FunctionName = request.FunctionName, FunctionResult = result };
			}, resultCallback, errorCallback);
	}

	public static class SimpleJson
	{
		static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string SerializeObject(object json) => JsonSerializer.Serialize(json, options);

		/// <summary>
		/// The strategy argument is ignored, and System.Text.Json's own name matching,
		/// case-sensitive by default, decides the fields, unlike PlayFab's, which reads through the
		/// given strategy.
		/// </summary>
		public static T DeserializeObject<T>(string json, object jsonSerializerStrategy) => JsonSerializer.Deserialize<T>(json, options);
	}

	// JSON as plain values: objects (PlayFab's JsonObject or a dictionary), lists, strings, numbers, bools.
	internal static class JsonTree
	{
		internal static object From(JsonElement e, bool playFab)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					var dict = playFab ? new Json.JsonObject() : new Dictionary<string, object>();
					foreach (var p in e.EnumerateObject()) dict[p.Name] = From(p.Value, playFab);
					return dict;
				case JsonValueKind.Array: return e.EnumerateArray().Select(x => From(x, playFab)).ToList();
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}
}

namespace PlayFab.Json
{
	public class JsonObject : Dictionary<string, object>
	{
		public override string ToString() => JsonSerializer.Serialize(this);
	}
}

namespace PlayFab.Internal
{
	public static class PlayFabUtil
	{
		public static object ApiSerializerStrategy = new object();
	}
}

namespace PlayFab.ClientModels
{
	public class LoginWithCustomIDRequest { public string TitleId, CustomId; public bool CreateAccount; }
	public class LoginWithFacebookRequest { public string TitleId, AccessToken; public bool CreateAccount; }
	public class LoginResult { public string PlayFabId; public bool NewlyCreated; }
	public class LinkFacebookAccountRequest { public string AccessToken; }
	public class LinkFacebookAccountResult { }
	public class UpdateUserTitleDisplayNameRequest { public string DisplayName; }
	public class UpdateUserTitleDisplayNameResult { public string DisplayName; }
	public class UpdateUserStatisticsRequest { public Dictionary<string, int> UserStatistics; }
	public class UpdateUserStatisticsResult { }
	public class GetLeaderboardRequest { public string StatisticName; public int StartPosition, MaxResultsCount; }
	public class GetLeaderboardAroundPlayerRequest { public string StatisticName; public int MaxResultsCount; }
	public class GetLeaderboardResult { public List<PlayerLeaderboardEntry> Leaderboard; }
	public class GetLeaderboardAroundPlayerResult { public List<PlayerLeaderboardEntry> Leaderboard; }
	public class PlayerLeaderboardEntry { public string PlayFabId, DisplayName; public int StatValue, Position; }
	public class ExecuteCloudScriptRequest { public string FunctionName; public object FunctionParameter; public bool GeneratePlayStreamEvent; }
	public class ExecuteCloudScriptResult { public string FunctionName; public object FunctionResult; }
}
