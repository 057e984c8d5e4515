/*
 * Keeps a gift-count badge up to date. Refresh posts the player's ranking ID to the game's gate
 * server and starts a coroutine. That coroutine reads a reply of the form "c_<count>" and shows
 * the badge when the count is above zero. Init must run first to cache the count label.
 */
using DS;
using DS2;
using DS2.IAP;
using DS2.Flow;
using DS2.UI;
using DS2.UI.Flow;
using DS2.UI.NGUI;
using DS2.UI.NGUI.Flow;
using DS2.UI.NGUI.RootPage;
using System;
using System.Collections;
using DS2.UI.NGUI.Menu;
using LitJson;
using UnityEngine;
using UnityEngine.Advertisements;

public class icon_gift: MonoBehaviour
{
	private UILabel m_UICount;

	//-----------------------------------
	public void Refresh()
	{
		int nVerCode = int.Parse (DEF.gInfo_VerCode);

		this.gameObject.SetActive (true);

		// An ID of length 0 or 1 sends no request. A length-1 ID gets neither a request nor the
		// Init placeholder, so the badge stays hidden.
		if (DEF.gRankingID.Length > 1) 
		{
			WWWForm form = new WWWForm ();
			form.AddField ("page", "sc_gift_client_info4");
			form.AddField ("id", DEF.gRankingID);
			form.AddField ("ver", -100);
			form.AddField ("market", RootInit.MARKET);
			form.AddField ("langauge", RootInit.LANGUAGE);
			WWW tWWW = new UnityEngine.WWW ("http://game-gate.example/gate", form);
			StartCoroutine (WaitGiftCount (tWWW));
		}
	}

	//-----------------------------------
	private IEnumerator WaitGiftCount (WWW tWWW)
	{
		// Waits for the request across frames, then updates the badge.
		yield return tWWW;
		DEF.DEBUG ("Gift Count : " + tWWW.text);
		if (tWWW.error == null)
		{
			if (tWWW.text.StartsWith ("c_"))
			{
				// A reply such as "c_5" gives 5. If the text after the prefix is not an integer,
				// int.Parse throws a FormatException, and the coroutine stops before it touches
				// the badge.
				int nCount = int.Parse (tWWW.text.Replace ("c_", ""));
				if (nCount > 0) 
				{
					m_UICount.gameObject.SetActive (true);
					m_UICount.text = nCount.ToString ();
				} 
				else 
				{
					m_UICount.gameObject.SetActive (false);
				}
			}
		}
		else
		{
			m_UICount.gameObject.SetActive (false);
		}
	}

	//-----------------------------------
	public void Init()
	{
		m_UICount = this.transform.Find("count").GetComponent<UILabel>();
		m_UICount.gameObject.SetActive(false);

		// With no ranking ID the badge shows the fixed text "3" instead of a fetched count.
		if (DEF.gRankingID.Length < 1)
		{
			m_UICount.gameObject.SetActive(true);
			m_UICount.text = "3";
		}
	}
}
