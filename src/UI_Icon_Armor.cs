using UnityEngine;

public class UI_Icon_Armor : MonoBehaviour 
{
	private UILabel m_UILevel;
	private UILabel m_UICount;

	void Awake()
	{
		m_UILevel = transform.Find("level").GetComponent<UILabel>();
		m_UICount = transform.Find("count").GetComponent<UILabel>();
	}

	void FixedUpdate()
	{

		m_UILevel.text = DEF_Balancing_Weapon.getSetLevel().ToString();
		int nCount_0 = 0;
		// The loop includes the set level itself, so level 3 checks missions 0 to 3.
		for(int i=0; i<=DEF_Balancing_Weapon.getSetLevel(); i++)
		{
			if(DEF.ARMOR_MISSION(i) < 0)
			{
				nCount_0++;
			}
		}
		// The count text is refreshed whenever the badge is on; the badge hides
		// when the count falls to zero.
		if(m_UICount.gameObject.activeSelf == false)
		{
			if(nCount_0 > 0)
			{
				m_UICount.gameObject.SetActive(true);
				m_UICount.text = nCount_0.ToString();
			}
			else
			{
				m_UICount.gameObject.SetActive(false);
			}
		}
		else
		{
			if(nCount_0 == 0)
			{
				m_UICount.gameObject.SetActive(false);
			}
			else
			{
				m_UICount.text = nCount_0.ToString();
			}
		}



	}


}
