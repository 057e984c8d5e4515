/*
 * Popup offering the next locked pet for cash. Init must run first to cache the parent page and
 * child widgets. Open shows the pet at DEF.gPetOpen, and OnClick_Buy unlocks it for 9000 cash,
 * saves, closes and refreshes the page, or alerts when cash is short.
 */
using UnityEngine;

using System.Text;

public class pop_pet_buy : MonoBehaviour
{
	pop_motion m_POP;
	page_upgrade_pet	m_PagePet;

	public pop_alert m_POPAlert;
	UISprite m_UIIcon;
	UILabel m_UIName;

	StringBuilder m_TempStr = new StringBuilder();

	public pop_pet_buy()
	{
		
	}

	public void Open()
	{
		this.m_POP.Play();
		this.m_UIIcon.spriteName = DEF_Balancing_Weapon.getPetSprite(DEF.gPetOpen);

		// Clears the reused builder so text from an earlier Open doesn't pile up.
		this.m_TempStr.Remove(0, this.m_TempStr.Length);
		this.m_TempStr.Append("[ffdd00]LV.");
		// The level is one-based, so gPetOpen 0 shows "LV.1".
		this.m_TempStr.Append((DEF.gPetOpen + 1).ToString());
		this.m_TempStr.Append(" ");
		this.m_TempStr.Append(RootGlobal.PET_NAME[DEF.gPetOpen]);
		this.m_UIName.text = this.m_TempStr.ToString();
	}

	public void OnClick_Buy()
	{
		if (DEF.Cash >= 9000)
		{
			// Selects the bought pet before gPetOpen moves on to the next locked one.
			DEF.gPetIndex = DEF.gPetOpen;
			DEF.gPetOpen++;
			DEF.UseCash(-9000);
			
			DEF.SAVE();

			this.OnClick_Close();
			this.m_PagePet.Refresh();
			this.m_PagePet.RefreshFocusPet();
		}
		else
		{
			this.m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_CASH));
		}
	}

	public void OnClick_Close()
	{
		this.m_POP.OnClick_Close();
	}
	
	public void Init(page_upgrade_pet nPagePet)
	{
		this.m_PagePet = nPagePet;

		this.m_POP = this.transform.GetComponent<pop_motion>();
		this.m_UIIcon = this.transform.Find("pop").Find("icon").GetComponent<UISprite>();
		this.m_UIName = this.transform.Find("pop").Find("title").GetComponent<UILabel>();
	}
}
