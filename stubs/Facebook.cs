// Stand-in for the Facebook SDK for Unity (Facebook.Unity, Facebook.MiniJSON): the device's Facebook user
// signs in at once, with an access token that names that user; answers come on the next frame.
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod { GET, POST, DELETE }

	public interface IResult
	{
		string Error { get; }
		string RawResult { get; }
	}

	public interface ILoginResult : IResult
	{
		AccessToken AccessToken { get; }
	}

	public interface IGraphResult : IResult { }

	class Result : ILoginResult, IGraphResult
	{
		public string Error { get; set; }
		public string RawResult { get; set; }
		public AccessToken AccessToken { get; set; }
		public override string ToString() => Error ?? RawResult;
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken;
		public string TokenString, UserId;
		public override string ToString() => TokenString;
	}

	public static class FB
	{
		// host settings: the device's Facebook user and its profile picture
		public static string userId = "100001";
		public static string pictureUrl = string.Empty;

		public static bool IsInitialized, IsLoggedIn;

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
		{
			IsInitialized = true;
			PlayerLoop.Post(() => onInitComplete());
		}

		/// <summary>
		/// Permissions are ignored and login succeeds at once, unlike the SDK, which shows a dialog
		/// the user can cancel.
		/// </summary>
		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			IsLoggedIn = true;
			AccessToken.CurrentAccessToken = new AccessToken { TokenString = "token-" + userId, UserId = userId };
			var result = new Result { AccessToken = AccessToken.CurrentAccessToken, RawResult = JsonSerializer.Serialize(new { user_id = userId }) };
			PlayerLoop.Post(() => callback(result));
		}

		public static void LogOut()
		{
			IsLoggedIn = false;
			AccessToken.CurrentAccessToken = null;
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
		{
			// Only "picture" in the query is read and the method is ignored, unlike the SDK, which
			// sends the query to the Graph API.
			var result = !IsLoggedIn ? new Result { Error = "An active access token must be used", RawResult = "{}" }
				: query.Contains("picture") ? new Result { RawResult = JsonSerializer.Serialize(new { picture = new { data = new { url = pictureUrl } } }) }
				: new Result { RawResult = JsonSerializer.Serialize(new { id = userId }) };
			PlayerLoop.Post(() => callback(result));
		}
	}
}

namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json) => PlayFab.JsonTree.From(JsonDocument.Parse(json).RootElement, false);
	}
}
