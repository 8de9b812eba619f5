// Stand-ins for the ad SDK (MoPub, InterstitialHandler), the analytics helper (GAHelper) and the
// sign-in, leaderboard and achievement service (GameServicesHelper). None is rebuilt: each call is
// printed, and a sign-in request signs the player in.
using UnityEngine;

public static class MoPub
{
	static bool? bannerShown;

	/// <summary>Prints when the banner comes or goes.</summary>
	public static void showBanner(bool shouldShow)
	{
		if (bannerShown != shouldShow)
			Host.print("ad", shouldShow ? "banner shown" : "banner hidden");
		bannerShown = shouldShow;
	}
}

public static class InterstitialHandler
{
	public static void InterstitialEventOccrred()
	{
		Host.print("ad", "interstitial event");
	}
}

public static class GAHelper
{
	public static void LogEvent(string category, string action)
	{
		Host.print("analytics", category + " | " + action);
	}

	public static void LogEvent(string category, string action, string label)
	{
		Host.print("analytics", category + " | " + action + " | " + label);
	}

	public static void LogEvent(string category, string action, string label, long value)
	{
		Host.print("analytics", category + " | " + action + " | " + label + " | " + value);
	}
}

public static class GameServicesHelper
{
	/// <summary>Whether the player is signed in; a sign-in request signs in.</summary>
	public static bool signedIn;

	public static bool isAuthenticated()
	{
		return signedIn;
	}

	public static void SignIn(bool showAchievements)
	{
		SignIn(showAchievements, false);
	}

	public static void SignIn(bool showAchievements, bool showLeaderboard)
	{
		signedIn = true;
		Host.print("services", "signed in");
	}

	public static void showAchievements()
	{
		Host.print("services", "achievements shown");
	}

	public static void SubmitScore(string leaderboardId, long score)
	{
		Host.print("services", "score " + score + " submitted to " + leaderboardId);
	}

	public static void UnlockAchievements(string achievementId)
	{
		Host.print("services", "achievement " + achievementId + " unlocked");
	}
}
