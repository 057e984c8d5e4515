/*
 * Drives the weapon gacha icon on each fixed step. While DEF.HeroBestHeroMode is 2 or less, only
 * the lock shows. Otherwise it counts down to DEF.gBonusWeaponTime, mirrored into the popup label,
 * and shows a ready mark and play button once the time expires. Each SetActive sits behind an
 * activeSelf check, so state changes only on transitions.
 */
using UnityEngine;

public class UI_Icon_WeaponGatcha : MonoBehaviour 
{
	private UILabel m_UITime;
	private UISprite m_UIReady;
	public UILabel m_UIPOPTime;
	public UISprite m_UIPlayButton;
	public UISprite m_UILock;

	void Awake()
	{
	
		m_UITime = transform.Find("time").GetComponent<UILabel>();
		m_UIReady = m_UITime.transform.Find("ready").GetComponent<UISprite>();
	}

	void FixedUpdate()
	{
		// Mode 2 shows only the lock, and mode 3 unlocks the countdown.
		if(DEF.HeroBestHeroMode <= 2)
		{
			if(m_UITime.gameObject.activeSelf == true)
			{
				m_UITime.gameObject.SetActive(false);
			}
			if(m_UIPlayButton.gameObject.activeSelf == true)
			{
				m_UIPlayButton.gameObject.SetActive(false);
			}
			if(m_UILock.gameObject.activeSelf == false)
			{
				m_UILock.gameObject.SetActive(true);
			}
		}
		else
		{
			if(m_UITime.gameObject.activeSelf == false)
			{
				m_UITime.gameObject.SetActive(true);
			}

			// Milliseconds become whole seconds, truncated, so anything under 1000 ms left already
			// counts as ready.
			long nTime = (long)((DEF.gBonusWeaponTime - DEF.gServerTime) * 0.001f);
			
			if (nTime > 0)
			{
				m_UITime.text = DEF.GetIngTimeFormat(nTime, false);
				m_UIPOPTime.text = m_UITime.text;
				if(m_UIReady.gameObject.activeSelf == true)
				{
					m_UIReady.gameObject.SetActive(false);
				}
				if(m_UIPOPTime.gameObject.activeSelf == false)
				{
					m_UIPOPTime.gameObject.SetActive(true);
				}
				if(m_UIPlayButton.gameObject.activeSelf == true)
				{
					m_UIPlayButton.gameObject.SetActive(false);
				}
				if(m_UILock.gameObject.activeSelf == true)
				{
					m_UILock.gameObject.SetActive(false);
				}
			}
			else
			{
				// Zeroing the time keeps later steps on this ready branch until something sets a
				// new time.
				DEF.gBonusWeaponTime = 0;
				m_UITime.text = "00:00";
				if(m_UIReady.gameObject.activeSelf == false)
				{
					m_UIReady.gameObject.SetActive(true);
				}
				if(m_UIPOPTime.gameObject.activeSelf == true)
				{
					m_UIPOPTime.gameObject.SetActive(false);
				}
				if(m_UIPlayButton.gameObject.activeSelf == false)
				{
					m_UIPlayButton.gameObject.SetActive(true);
				}
				if(m_UILock.gameObject.activeSelf == true)
				{
					m_UILock.gameObject.SetActive(false);
				}
			}

		}
	}


}
