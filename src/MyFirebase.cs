/*
 * Static helpers that forward analytics events and user identity to FirebaseAnalytic; both are
 * skipped in the Windows and macOS editors.
 */
using UnityEngine;
using google.service.game;
using LitJson;

public class MyFirebase
{
	public MyFirebase()
	{
		
	}

	public static void Log(string nTitle, string nMessage)

	{	
		if(Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor)
		{
			FirebaseAnalytic.Instance().logEvent(nTitle, nMessage);
		}
	}
	
	public static void Setting()
	{
		if(Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor)
		{
			// Ranking IDs shorter than 3 characters fall back to DEF.TEL as the user ID.
			if(DEF.gRankingID.Length >= 3) { FirebaseAnalytic.Instance().setUserId(DEF.gRankingID); }
			else { FirebaseAnalytic.Instance().setUserId(DEF.TEL); }
			
			FirebaseAnalytic.Instance().setUserProperty("Market", RootInit.MARKET);
			FirebaseAnalytic.Instance().setUserProperty("Language", RootInit.LANGUAGE);
		}
	}		
}
