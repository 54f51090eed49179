// Stand-in for the Firebase SDK (Firebase, Firebase.Analytics): dependencies are available, and each
// logged event is printed while collection is on.
using UnityEngine;

namespace Firebase
{
	public enum DependencyStatus { Available, UnavailableOther }

	public static class FirebaseApp
	{
		public static DependencyStatus CheckDependencies() => DependencyStatus.Available;

		public static Task<DependencyStatus> FixDependenciesAsync() => Task.FromResult(DependencyStatus.Available);
	}
}

namespace Firebase.Analytics
{
	public class Parameter
	{
		internal string text;

		public Parameter(string name, long value) { text = name + "=" + value; }

		public Parameter(string name, string value) { text = name + "=" + value; }
	}

	public static class FirebaseAnalytics
	{
		public const string EventLogin = "login";
		public const string EventLevelUp = "level_up";
		public const string EventViewItem = "view_item";
		public const string ParameterLevel = "level";
		public const string ParameterCharacter = "character";
		public const string UserPropertySignUpMethod = "sign_up_method";
		/// <summary>
		/// Starts off, so nothing prints before SetAnalyticsCollectionEnabled(true); Firebase
		/// collects by default.
		/// </summary>
		static bool collecting;

		public static void SetAnalyticsCollectionEnabled(bool enabled) => collecting = enabled;

		/// <summary>
		/// Empty here, whereas Firebase stores the property.
		/// </summary>
		public static void SetUserProperty(string name, string property) { }

		public static void SetUserId(string userId) { }

		public static void LogEvent(string name, params Parameter[] parameters)
		{
			if (collecting) Debug.Log("[analytics] " + string.Join(" ", parameters.Select(p => p.text).Prepend(name)));
		}
	}
}
