using UnityEngine;

/// <summary>
/// One pet of the pet page: owned pets can be chosen, the next one can be bought, later ones are locked.
/// </summary>
public class scroll_item_pet : MonoBehaviour {

	private int					m_Index;
	private page_upgrade_pet	m_PagePet;

	private UISprite			m_UIIcon;
	private UILabel				m_UIName;
	private UILabel				m_UIText;
	private UISprite			m_UILock;
	private UISprite			m_UIFocus;

	public void Refresh() {
		m_UIIcon.spriteName	= DEF_Balancing_Weapon.getPetSprite(m_Index);
		m_UIName.text		= RootGlobal.PET_NAME[m_Index];

		if (m_Index < DEF.gPetOpen) {
			m_UILock.gameObject.SetActive(false);
			m_UIIcon.color	= DEF.COLOR(255,255,255);
			m_UIText.text	= RootGlobal.GetString(RootGlobal.TAG.TEXT_PET_TEXT);
		}
		else {
			m_UILock.gameObject.SetActive(true);
			m_UIIcon.color	= DEF.COLOR(0,0,0);
			m_UIText.text	= string.Empty;
			// The next pet to buy: with it the gear found rises to +(index+1) (DEF_Balancing_Weapon.getWeaponLevel).
			if (m_Index == DEF.gPetOpen) {
				m_UIText.text	= RootGlobal.GetString(RootGlobal.TAG.TEXT_PET_LOCK).Replace("[%]", (m_Index + 1).ToString());
			}
		}
		Focus();
	}

	public void Focus() {
		m_UIFocus.gameObject.SetActive(DEF.gPetIndex == m_Index);
	}

	public void OnClick() {
		if (m_Index < DEF.gPetOpen) {
			DEF.gPetIndex	= m_Index;
			DEF.SAVE();
			m_PagePet.RefreshFocusPet();
		}
		else if (m_Index == DEF.gPetOpen) {
			m_PagePet.OpenBuy();
		}
	}

	public void Init(page_upgrade_pet nPagePet, int nIndex) {
		m_Index		= nIndex;
		m_PagePet	= nPagePet;

		m_UIIcon	= transform.Find("icon").GetComponent<UISprite>();
		m_UIName	= transform.Find("name").GetComponent<UILabel>();
		m_UIText	= transform.Find("text").GetComponent<UILabel>();
		m_UILock	= transform.Find("lock").GetComponent<UISprite>();
		m_UIFocus	= transform.Find("focus").GetComponent<UISprite>();
	}
}
