using UnityEngine;

/// <summary>
/// One stat of the stat-point dialog (TEXT and DEF.STATE follow the RootGlobal.LABEL order).
/// </summary>
public class scroll_list_heroinfo : MonoBehaviour {

	private int				m_Index;
	private pop_hero_info	m_POPHeroInfo;

	private UILabel			m_UIName;
	private UILabel			m_UIValue;

	public void Refresh()
	{
		m_UIName.text	= RootGlobal.TEXT[m_Index];
		m_UIValue.text	= DEF.STATE(m_Index).ToString();
	}

	public void OnClick()
	{
		if (DEF.LevelPoint > 0)
		{
			m_POPHeroInfo.OpenConfirm(m_Index);
		}
	}

	public void Init(pop_hero_info nPOPHeroInfo, int nIndex)
	{
		m_Index			= nIndex;
		m_POPHeroInfo	= nPOPHeroInfo;

		m_UIName		= transform.Find("name").GetComponent<UILabel>();
		m_UIValue		= transform.Find("value").GetComponent<UILabel>();
	}
}
