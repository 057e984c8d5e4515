/*
 * Moves and backs up the player's save data on a server through form posts to one gate endpoint,
 * reporting outcomes in a pop_alert found under RootInit. OnClick_SaveData uploads the current
 * save under the cloud ID and, on OK, clears the local copy and ends the game. OnClick_MoveData
 * downloads a save, stores it and restarts the game. Both wait for the reply inside the click,
 * while BackUPData sends its upload from a coroutine. All three call DEF.SAVE before building the
 * form.
 */
using UnityEngine;
using System.Collections;

public class MyCloud : MonoBehaviour
{
	
	static MyCloud _instance;
	pop_alert m_POPAlert;
	
	public void OnClick_SaveData()
	{
		DEF.DEBUG("OnClick_SaveData");
		// An empty cloud ID returns before anything is saved or sent.
		if(DEF.gCloudID.Length < 1) { return; }

		DEF.SAVE();
		WWWForm wForm = new WWWForm();
		wForm.AddField("page","sc_data_movesave");
		wForm.AddField("rankID",DEF.gRankingID);
		wForm.AddField("cloudID",DEF.gCloudID);
		// The day field cycles through 0, 1 and 2, one day ahead of BackUPData's value. For
		// example, day 10 of the year gives 11 % 3 = 2 here and 10 % 3 = 1 there.
		wForm.AddField("day",(System.DateTime.UtcNow.DayOfYear + 1) % 3);
		wForm.AddField("time",System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm"));
		wForm.AddField("data",DEF.gSaveData);
		wForm.AddField("level", DEF.LEVEL().ToString());
		wForm.AddField("ver", DEF.gInfo_VerCode);

		UnityEngine.WWW www = new WWW("https://server.example/gate", wForm);		
		do {} while(!www.isDone);
		
		if(www.error == null)
		{
			string wText = www.text;
			
			if(wText == "ALREADY")
			{
                m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_SAVE_ALREADY));
			}
			else if(wText == "LOW")
			{
				m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LOAD_LOW));
			}
			else if(wText == "RECOVERY")
			{
				m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_SAVE_RECOVERY));
			}
			else if(wText == "OK")
			{
				DEF.DEBUG("OnClick_SaveData Success : "+www.text);
				// The local gSave entry is emptied before DEF.SAVE_NOW runs, and the alert's
				// GAME_OFF action follows.
				EncryptedPlayerPrefs.SetString("gSave", string.Empty);
				DEF.SAVE_NOW();
				
				m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_FINISH_SAVE), pop_alert.DO.GAME_OFF);
			}

		}
		else
		{
			DEF.DEBUG("OnClick_SaveData Error : " + www.error);
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_NETWORK_ERROR));
        }
	}
	
	
	public void OnClick_MoveData()
	{
		Debug.Log("OnClick_MoveData");
		if(DEF.gCloudID.Length < 1) {Debug.Log("DEF.gCloudID null"); return; }
		
		DEF.SAVE();
		WWWForm wForm = new WWWForm();
		wForm.AddField("page","sc_data_moveload");
		wForm.AddField("cloudID",DEF.gCloudID);
		wForm.AddField("ver",DEF.gInfo_VerCode);
		
		UnityEngine.WWW www = new WWW("https://server.example/gate", wForm);		
		do {} while(!www.isDone);
		
		if(www.error == null)
		{	
			string wText = www.text;
				
			if(wText == "NODATA")
			{
				Debug.Log("OnClick_MoveData : NODATA");
				m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LOAD_NODATA));
			}
			else if(wText == "NOREADY")
			{
				Debug.Log("OnClick_MoveData : NOREADY");
				m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LOAD_NODATA));
			}
			else if(wText == "LOW")
			{
				Debug.Log("OnClick_MoveData : LOW");
				m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LOAD_LOW));
			}
			else
			{
				Debug.Log("OnClick_MoveData Success : "+www.text);
				// Replies of 30 characters or fewer that match none of the known codes are dropped
				// without an alert.
				if(www.text.Length > 30){
					// The downloaded text replaces the local save and takes effect through the
					// GAME_RESTART alert.
					EncryptedPlayerPrefs.SetString("gSave", www.text);
					
					m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_FINISH_LOAD), pop_alert.DO.GAME_RESTART);
				}

			}
		
		}
		else
		{
			DEF.DEBUG("OnClick_MoveData Error : " + www.error);
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_NETWORK_ERROR));
        }
	}
		
	public void BackUPData()
	{
		if(Application.platform == RuntimePlatform.WindowsEditor) { return; }
		
		DEF.DEBUG("BackUPData Start");
		// The null check must come before the Length test below, which would throw on a null ID.
		// Backup also needs at least one of the ranking ID and cloud ID to be non-empty.
		if(DEF.gCloudID == null) { return; }
		if(DEF.gRankingID.Length < 1 && DEF.gCloudID.Length < 1) { return; }
		
		DEF.SAVE();
		WWWForm wForm = new WWWForm();
		wForm.AddField("page","sc_backup_data");
		wForm.AddField("rankID",DEF.gRankingID);
		wForm.AddField("cloudID",DEF.gCloudID);
		wForm.AddField("day",System.DateTime.UtcNow.DayOfYear % 3);
		wForm.AddField("time",System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm"));
		wForm.AddField("data",DEF.gSaveData);
		
		UnityEngine.WWW www = new WWW("https://server.example/gate", wForm);
		StartCoroutine(DoBackup(www));
	}
	IEnumerator DoBackup(WWW www)
	{
		yield return www;
		
		do {} while(!www.isDone);
		
		if(www.error == null)
		{
			DEF.DEBUG("BackUPData : "+www.text);
		}
		else
		{
			DEF.DEBUG("BackUPData Error : " + www.error);
		}
		
		yield return null;
	}
		
	public static MyCloud GetInstance()
	{		
		if (_instance == null)
		{
			_instance = new GameObject("MyCloud").AddComponent<MyCloud>();
		}
		return _instance;
	}
	
	void Awake()
	{
		m_POPAlert = ((Transform)GameObject.Find("RootInit").transform.Find("pop_alert")).GetComponent<pop_alert>();
	}
}
