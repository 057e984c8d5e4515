/*
 * Confirms selling a weapon. Open computes the price from the level alone and shows it with the
 * weapon icon. Sell passes that price to DEF.UseGold before the upgrade page's SellWeapon runs.
 */
using UnityEngine;

public class pop_sell_weapon : MonoBehaviour
{
	// Check...
	private int m_Weapon = 0;
	private int m_Level = 0;
	private long m_Gold = 0;

	// UI...
	private pop_motion m_POPMotion;
	private page_upgrade_weapon m_PageUpgrade;
	private icon_weapon m_IconWeapon;
	private UILabel m_UICoin;

	// Func...
	public void Open( DEF_Balancing_Weapon.WEAPON nSort , int nLevel)
	{
		m_POPMotion.Play();

		m_Level = nLevel;
		m_Gold = DEF_Balancing_Weapon.getSellGold( m_Level );
		m_UICoin.text = m_Gold.ToString();

		m_IconWeapon.Refresh(nSort, m_Level);
	}

	//==========================
	public void OnClick_Sell()
	{
		// m_Gold is the price set by the last Open, so Open must run before this.
		DEF.UseGold(m_Gold);

		m_PageUpgrade.SellWeapon();

		gameObject.SetActive(false);
	}

	public void OnClick_No()
	{
		gameObject.SetActive(false);
	}

	//==========================
	public void Init( page_upgrade_weapon nPageUpgrade )
	{
		m_PageUpgrade = nPageUpgrade;
		m_POPMotion = transform.GetComponent<pop_motion>();

		m_IconWeapon = transform.Find("pop").Find("icon").GetComponent<icon_weapon>();
		m_IconWeapon.Init();
		
		m_UICoin = transform.Find("pop").Find("coin").GetComponent<UILabel>();
	}
}
