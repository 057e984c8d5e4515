/*
 * Shows the popup for a newly gained weapon. Open draws the icon and description for the given
 * sort and level and logs the event to Firebase, and Init must run first to find the icon and
 * text.
 */
using UnityEngine;

public class pop_new_weapon : MonoBehaviour {
    private icon_weapon m_Icon;
    private UILabel m_UIText;
    public MyCloud m_MyCloud;

    public void Open(DEF_Balancing_Weapon.WEAPON nSort, int nLevel) {
        gameObject.SetActive(true);
		m_Icon.Refresh(nSort, nLevel);
		m_UIText.text = DEF_Balancing_Weapon.getWeaponText(nSort, nLevel);
		//	파이어베이스
		MyFirebase.Log("Weapon", "{\"SORT\":\"" + nSort.ToString() + "\",\"LEVEL\":\"" + nLevel + "\"}");
	}

    public void OnClick_OK() {
        gameObject.SetActive(false);
    }

    public void Init() {
        m_Icon = transform.Find("pop").Find("icon").GetComponent<icon_weapon>();
        m_Icon.Init();
        m_UIText = transform.Find("pop").Find("text").GetComponent<UILabel>();
    }
}
