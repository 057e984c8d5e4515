/*
 * Checks server state and fetches server time through form posts to one gate endpoint, showing
 * results in alert popups that Awake finds under RootInit. StartCheckServerState asks whether the
 * server is stopped or needs an update; only an answer with neither prefix goes on to
 * getServerTime. Replies are plain text: stop$, update$, STOP or BLOCK switch the popup and flags,
 * and any other reply holds two numbers split by $. The static SERVERSTOP and RootInit.gSaveBlock
 * carry the outcome to other code.
 */
using UnityEngine;
using System.Collections;

public class MyCheckTime : MonoBehaviour
{
	pop_network_loading m_POPLoad;
	GameObject m_POPAlertStop;
	GameObject m_POPAlertCheat;
	UILabel m_UIServerStopAlert;
	UISprite m_UIButtonExit;
	UISprite m_UIButtonUpdate;
	// Retry Button Add
	UISprite m_UIButtonRetry;

	/// <summary>
	/// Set true on a stop, update, STOP or network-error reply and set false only when the state
	/// check succeeds without either prefix, so it can stay true across getServerTime calls.
	/// </summary>
	public static bool SERVERSTOP;

	static MyCheckTime _instance = null;
	public static MyCheckTime GetInstance()
	{
		if(_instance == null) { _instance = new GameObject("MyCheckTime").AddComponent<MyCheckTime>(); }		
		return _instance;
	}

	public void StartCheckServerState()
	{
		WWWForm form = new WWWForm();
		form.AddField("page", "sc_check_server");
		form.AddField("id", DEF.gRankingID);
		form.AddField("package", DEF.gInfo_Package);
		form.AddField("versioncode", DEF.gInfo_VerCode);
		form.AddField("market", RootInit.MARKET);
		form.AddField("language", RootInit.LANGUAGE);
		
		WWW www = new WWW("https://server.example/gate", form);
		StartCoroutine(GetServerState(www));
	}
	IEnumerator GetServerState(WWW www)
	{
		yield return www;

		if (www.error == null)
		{
			if(www.text.StartsWith("stop$"))
			{
				Debug.Log("######################## SERVER STOP !!\n" + System.Text.Encoding.UTF8.GetString(www.bytes));				
				m_POPAlertStop.gameObject.SetActive(true);
				// Removing 5 characters drops the stop$ prefix, so "stop$Maintenance" shows as
				// "Maintenance".
				m_UIServerStopAlert.text = www.text.Remove(0, 5);
				
				m_UIButtonExit.gameObject.SetActive(true);
				m_UIButtonUpdate.gameObject.SetActive(false);
				m_UIButtonRetry.gameObject.SetActive(false);
				SERVERSTOP = true;
			}
			else if(www.text.StartsWith("update$"))
			{
				Debug.Log("######################## SERVER UPDATE !!\n" + System.Text.Encoding.UTF8.GetString(www.bytes));				
				m_POPAlertStop.gameObject.SetActive(true);
				// 7 is the length of update$.
				m_UIServerStopAlert.text = www.text.Remove(0, 7);
				
				m_UIButtonExit.gameObject.SetActive(false);
				m_UIButtonUpdate.gameObject.SetActive(true);
				m_UIButtonRetry.gameObject.SetActive(false);
				SERVERSTOP = true;
			}
			else
			{
				Debug.Log("######################## SERVER OK !!");
				SERVERSTOP = false;
				// Time is fetched without the loading popup here, since nPOP is false.
				getServerTime(false);
			}
		}
		else
		{
			Debug.Log("######################## SERVER NETWORK ERROR !! \n" + www.error);
			m_POPAlertStop.gameObject.SetActive(true);
			m_UIServerStopAlert.text = RootGlobal.GetString(RootGlobal.TAG.ALERT_NETWORK_ERROR);
			
			m_UIButtonExit.gameObject.SetActive(false);
			m_UIButtonUpdate.gameObject.SetActive(false);
			m_UIButtonRetry.gameObject.SetActive(true);
			SERVERSTOP = true;
		}
		
		yield return null;
	}

	public void getServerTime(bool nPOP)
	{
		// With nPOP set, the loading popup opens here and GetServerTime closes it two seconds
		// after the response.
		if(nPOP)m_POPLoad.Load();
		
		WWWForm form = new WWWForm();
		form.AddField("page", "sc_servertime");
		form.AddField("id", DEF.gRankingID);
		form.AddField("version", DEF.gInfo_VerCode);
		form.AddField("tel", DEF.gInfo_TEL);
		form.AddField("market", RootInit.MARKET);
		form.AddField("language", RootInit.LANGUAGE);
		
		WWW www = new WWW("https://server.example/gate", form);
		StartCoroutine(GetServerTime(www, nPOP));
	}
	IEnumerator GetServerTime(WWW www, bool nPOP)
	{
		yield return www;

		if (www.error == null)
		{
			if(www.text.StartsWith("BLOCK"))
			{
				RootInit.gSaveBlock = true;
				m_POPAlertCheat.gameObject.SetActive(true);
				DEF.DEBUG("GetServerTime Success");
			}
			else if(www.text.StartsWith("STOP"))
			{
				m_POPAlertStop.gameObject.SetActive(true);
                // Drops the first 5 characters: the STOP prefix plus the character after it.
                m_UIServerStopAlert.text = www.text.Remove(0, 5);

                m_UIButtonExit.gameObject.SetActive(true);
				m_UIButtonUpdate.gameObject.SetActive(false);
				m_UIButtonRetry.gameObject.SetActive(false);
				SERVERSTOP = true;
			}
			else 
			{
				RootInit.gSaveBlock = false;
				
				// Expects two numbers joined by $. For example, "1700$1600" gives gServerTime 1700
				// and gServerTimeBase 1600. Fewer parts or non-numeric text throws and ends the
				// coroutine before the popup is hidden.
				string[] s = www.text.Split('$');				
				DEF.gServerTime = long.Parse(s[0]);
				DEF.gServerTimeBase = long.Parse(s[1]);

                DEF.DEBUG("DEF.gServerTime : " + DEF.gServerTime);
                DEF.DEBUG("DEF.gServerTimeBase : " + DEF.gServerTimeBase);
                
                m_POPAlertStop.gameObject.SetActive(false);
            }
        }
		else
		{
			// A network error on the time request blocks saving, as a BLOCK answer does. The block
			// lasts until a later time request reaches the numeric branch and clears it.
			RootInit.gSaveBlock = true;
			m_UIServerStopAlert.text = RootGlobal.GetString(RootGlobal.TAG.ALERT_NETWORK_ERROR);
			m_POPAlertStop.gameObject.SetActive(true);
			m_UIButtonRetry.gameObject.SetActive(true);

			m_UIButtonExit.gameObject.SetActive(false);
			m_UIButtonUpdate.gameObject.SetActive(false);
			
			DEF.DEBUG("GetServerTime Error");
		}
		
		if(nPOP)
		{
			yield return new WaitForSeconds(2.0f);
			m_POPLoad.Close();
		}

		yield return null;
	}

	
	void Awake()
	{		
		// All popup references come from the RootInit hierarchy, so the scene must contain it
		// before this component wakes.
		m_POPAlertStop = ((Transform)GameObject.Find("RootInit").transform.Find("pop_alert_server")).gameObject;
		m_POPAlertCheat = ((Transform)GameObject.Find("RootInit").transform.Find("pop_alert_cheat")).gameObject;

		m_POPLoad = ((Transform)GameObject.Find("RootInit").transform.Find("pop_network_loading")).GetComponent<pop_network_loading>();
		m_UIServerStopAlert = ((Transform)m_POPAlertStop.transform.Find("text")).GetComponent<UILabel>();
		m_UIButtonExit = ((Transform)m_POPAlertStop.transform.Find("button_exit")).GetComponent<UISprite>();
		m_UIButtonUpdate = ((Transform)m_POPAlertStop.transform.Find("button_update")).GetComponent<UISprite>();
		m_UIButtonRetry = ((Transform)m_POPAlertStop.transform.Find("button_retry")).GetComponent<UISprite>();
	}
}
