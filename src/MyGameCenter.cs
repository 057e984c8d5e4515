/*
 * Static helpers for Google Play Games sign-in, achievements and leaderboards; Awake logs in on
 * Android, while iPhone gets no setup. Android_SetUserID fills DEF.gCloudID in one of three ways.
 * A null ID becomes fail_ plus the device ID, an empty one takes the playerID from the signed-in
 * user's JSON and is saved, and a set ID is kept. SendLog posts a log form to the gate endpoint at
 * each step.
 */
using UnityEngine;
using System;
using google.service.game;
using LitJson;

public class MyGameCenter : MonoBehaviour
{
	void Awake()
	{
		InitGameCenter();
	}
	
	public static void InitGameCenter()
	{
		if(Application.platform == RuntimePlatform.Android )
		{
			Android_InitGameCenter();
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			
		}
	}
	public static void Android_InitGameCenter()
	{
		Android_Login();
	}
	
	
	public static void Android_Login()
	{
		GoogleGame.Instance().login(false, false);
	}

	public static void Android_SetUserID()
	{
		if(Application.platform != RuntimePlatform.Android ) { return; }
		
		SendLog("1");
		if(DEF.gCloudID == null)
		{
			// Returning here leaves the fallback ID in DEF.gCloudID without saving it; a later
			// call then sees a non-empty ID and keeps it.
			DEF.gCloudID = "fail_"+SystemInfo.deviceUniqueIdentifier;;
            SendLog("1-1 : "+DEF.gCloudID);

			return;
		}
		
		SendLog("2");
		if(DEF.gCloudID.Length == 0)
		{
			SendLog("3");
			string userInfo = GoogleGame.Instance().getCurrentUserInfo();
			if(userInfo != null)
			{
				SendLog("4 : "+userInfo.ToString());
				
				JsonData jd = JsonMapper.ToObject(userInfo);
				string playerId = jd["playerID"].ToString();
				
				if(playerId != null)
				{
					SendLog("5 : "+playerId.ToString());
					
	                DEF.DEBUG("##################### : " + playerId);
					DEF.gCloudID = playerId;
					DEF.SAVE();
				}
				else
				{
					SendLog("4-1");
				}
			}
			else
			{
				SendLog("3-1");
			}
		}
	}
	
	public static void SendLog(string nStr)
	{
		WWWForm wForm = new WWWForm();
		wForm.AddField("page","sc_unity_log");
		wForm.AddField("time",DateTime.Now.ToString("yyyy-MM-dd-HH-mm"));
		wForm.AddField("log",DEF.LEVEL().ToString());
		
		// The request is started but not awaited, and its response is never read.
		UnityEngine.WWW www = new WWW("https://server.example/gate", wForm);				
	}
	
	
	public static void Android_ShowAchievement()
	{
		GoogleGame.Instance().showAchievements();
	}
	
	public static void Android_ShowLeaderBoard()
	{
		GoogleGame.Instance().showLeaderboards();
	}
	
	public static void Android_ReportProgress(string achievementID, double progress)
	{
		// Each call unlocks the achievement outright, whatever progress is passed.
		GoogleGame.Instance().unlockAchievement(achievementID);
	}
	
	public static void Android_SubmitLeaderboard(string nBoard, long nScore)
	{
		GoogleGame.Instance().submitLeaderboardScore(nBoard, nScore);
	}
}
