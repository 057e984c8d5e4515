// Stand-in for the Google Play Games / Firebase plugin (namespace google.service.game), written from this project's calls.
// The player is never signed in, so getCurrentUserInfo gives nothing; analytics calls only log.
using UnityEngine;

namespace google.service.game
{
	public class GoogleGame
	{
		static GoogleGame _instance;

		public static GoogleGame Instance()
		{
			if (_instance == null) _instance = new GoogleGame();
			return _instance;
		}

		public void login(bool showLoginUI, bool requestEmail) { Debug.Log("GoogleGame login: not signed in"); }
		public string getCurrentUserInfo() { return null; }
		public void showAchievements() { }
		public void showLeaderboards() { }
		public void unlockAchievement(string achievementID) { }
		public void submitLeaderboardScore(string leaderboardID, long score) { }
	}

	public class FirebaseAnalytic
	{
		static FirebaseAnalytic _instance;

		public static FirebaseAnalytic Instance()
		{
			if (_instance == null) _instance = new FirebaseAnalytic();
			return _instance;
		}

		public void logEvent(string name, string json) { Debug.Log("Firebase event " + name + " " + json); }
		public void setUserId(string userId) { Debug.Log("Firebase user " + userId); }
		public void setUserProperty(string name, string value) { Debug.Log("Firebase property " + name + "=" + value); }
	}
}
