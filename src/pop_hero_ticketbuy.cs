/*
 * Starts an in-app purchase for a monthly ticket and closes itself once the static gBuy flag
 * becomes true. Open does nothing when DEF.gHeroTicketTimeMonth is 0 or more. OnClick_BuyMonth
 * clears gBuy and requests the product. FixedUpdate watches the flag; when it is set, it closes
 * the popup, refreshes both dungeon popups' infinity buttons and clears the flag again.
 */
using UnityEngine;

public class pop_hero_ticketbuy : MonoBehaviour {

	/// <summary>
	/// The flag is public and static, so it can be set without a reference to this popup instance.
	/// </summary>
	public static bool gBuy = false;
	int m_Hero;
	
	public pop_stage_select m_POPSelect;
	public pop_infinite_dungeon m_POPInfinite;
	pop_motion m_POP;
	public pop_alert m_POPAlert;

	public void Open()
	{
		if(DEF.gHeroTicketTimeMonth >= 0L)
		{
			return;
		}

		gameObject.SetActive(true);
		m_POP.Play();
	}

	public void OnClick_Close()
	{
		gameObject.SetActive(false);
	}
	
	public void OnClick_BuyMonth()
	{
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			// Returns early in the Windows editor, so no store request is made there.
			return;
		}
		
		gBuy = false;

		MyIAP.GetInstance().BuyItem("infinity_fight", "IOS_");
	}

	void Awake()
	{
		m_POP = transform.GetComponent<pop_motion>();
	}

	void FixedUpdate ()
	{
		if(gBuy)
		{
			OnClick_Close();

			m_POPSelect.RefreshInfinityButton();
			m_POPInfinite.RefreshInfinityButton();
			
			gBuy = false;
		}
	}
}
