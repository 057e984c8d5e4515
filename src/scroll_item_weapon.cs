using UnityEngine;

/// <summary>
/// One row of the gear upgrade list: the piece at this place of the bag, its focus and merge marks.
/// </summary>
public class scroll_item_weapon : MonoBehaviour {

	private int					m_Index;
	private int					m_Level			= -1;
	private int					m_OffTimer;
	private int					m_OnTimer;

	private page_upgrade_weapon	m_PageWeapon;

	private icon_weapon			m_UIIcon;
	private UISprite			m_UIIconSprite;
	private UISprite			m_UIFocus;
	private UISprite			m_UIFocusWith;
	private UISprite			m_UIEffect;

	public void Refresh(DEF_Balancing_Weapon.WEAPON nWeapon, int nLevel) {
		// A negative level is an empty place of the bag.
		m_Level					= nLevel;
		m_UIIcon.Refresh(nWeapon, nLevel);
		m_OffTimer				= 0;
		m_UIIconSprite.alpha	= 1.0f;
	}

	public int GetLevel() {
		return m_Level;
	}

	public void OffFocus() {
		m_UIFocus.gameObject.SetActive(false);
		m_UIFocusWith.gameObject.SetActive(false);
	}

	public void SetFocus(int nIndex) {
		m_UIFocus.gameObject.SetActive(m_Index == nIndex);
	}

	/// <summary>
	/// Marks this row as the merge partner when it holds the same level.
	/// </summary>
	public bool SetFocusWith(int nLevel) {
		if (nLevel >= 0 && m_Level == nLevel) {
			m_UIFocusWith.gameObject.SetActive(true);
			return true;
		}
		return false;
	}

	/// <summary>
	/// The merged piece fades out before the list is refreshed.
	/// </summary>
	public void StartOffEffect() {
		m_OffTimer				= 1;
	}

	/// <summary>
	/// The new piece flashes.
	/// </summary>
	public void StartOnEffect() {
		m_OnTimer				= 1;
		m_UIEffect.alpha		= 0.8f;
	}

	public void OnClick() {
		if (page_upgrade_weapon.gIngUpgrade) return;
		m_PageWeapon.SetFocus(m_Index);
	}

	void Update() {
		if (m_OffTimer > 0) {
			m_OffTimer++;
			float nVal = 1.0f - m_OffTimer * 0.16f;
			m_UIIconSprite.alpha = nVal > 0.0f ? nVal : 0.0f;
		}
		if (m_OnTimer > 0) {
			m_OnTimer++;
			float nVal = 0.8f - m_OnTimer * 0.08f;
			if (nVal > 0.0f) {
				m_UIEffect.alpha = nVal;
			} else {
				m_UIEffect.alpha = 0.0f;
				m_OnTimer = 0;
			}
		}
	}

	public void Init(page_upgrade_weapon nPageWeapon, int nIndex) {
		m_Index			= nIndex;
		m_PageWeapon	= nPageWeapon;

		m_UIIcon		= transform.Find("icon").GetComponent<icon_weapon>();
		m_UIIcon.Init();
		m_UIIconSprite	= m_UIIcon.GetComponent<UISprite>();
		m_UIFocus		= transform.Find("focus").GetComponent<UISprite>();
		m_UIFocusWith	= transform.Find("focus_with").GetComponent<UISprite>();
		m_UIEffect		= transform.Find("effect").GetComponent<UISprite>();
		m_UIEffect.alpha	= 0.0f;
		OffFocus();
	}
}
