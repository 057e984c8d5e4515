// Stand-in for the Google Play Games / Firebase plugin (namespace google.service.game), written from this project's calls.
// Sign-in signs in the one local player of this machine, whose player id is PLAYER_ID below (two
// data folders on one server are two devices of that player); analytics calls only log.
using UnityEngine;

namespace google.service.game
{
	public class GoogleGame
	{
		const string PLAYER_ID = "g07734100000000000001";
		static GoogleGame _instance;
		bool m_SignedIn;

		public static GoogleGame Instance()
		{
			if (_instance == null) _instance = new GoogleGame();
			return _instance;
		}

		public void login(bool showLoginUI, bool requestEmail) { m_SignedIn = true; Debug.Log("GoogleGame login: signed in as " + PLAYER_ID); }
		// Nothing until signed in.
		public string getCurrentUserInfo() { return m_SignedIn ? "{\"playerID\":\"" + PLAYER_ID + "\"}" : null; }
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
