using UnityEngine;

/// <summary>
/// One boost of the boost popup. Index 0 weapon, 1 gold, 2 skill, 3 pet; each keeps its end time
/// (server time, ms) in DEF.gSkill_*.
/// </summary>
public class scroll_item_skill : MonoBehaviour {

	private int			m_Index;
	private pop_skill	m_POPSkill;

	private UISprite	m_UIFocus;

	long				getSkillTime{
		get{
			if( m_Index == 0 ) return DEF.gSkill_1_Weapon;
			else if( m_Index == 1 ) return DEF.gSkill_2_Gold;
			else if( m_Index == 2 ) return DEF.gSkill_3_Skill;
			else return DEF.gSkill_4_Pet;
		}
		set{
			if( m_Index == 0 ) DEF.gSkill_1_Weapon = value;
			else if( m_Index == 1 ) DEF.gSkill_2_Gold = value;
			else if( m_Index == 2 ) DEF.gSkill_3_Skill = value;
			else DEF.gSkill_4_Pet = value;
		}
	}

	/// <summary>
	/// Full colour while the boost runs, faded like the stage's boost icons otherwise.
	/// </summary>
	public Color RefreshIcon(){
		Color nColor	= DEF.COLOR(255,255,255);
		if( getSkillTime <= DEF.gServerTime ){
			nColor.a	= 0.2f;
		}
		return nColor;
	}

	/// <summary>
	/// The time left; an ended boost is cleared to 0, since the readers take any value above 0 as running.
	/// </summary>
	public string RefreshTime(){
		long nSkillTime		= (long)((getSkillTime-DEF.gServerTime)*0.001f);
		if( nSkillTime > 0 ){
			return DEF.GetIngTimeFormat(nSkillTime, true);
		}
		getSkillTime		= 0;
		return "00:00:00";
	}

	public void SetFocus(int nIndex){
		m_UIFocus.gameObject.SetActive(m_Index == nIndex);
	}

	public void OnClick(){
		m_POPSkill.SetFocus(m_Index);
	}

	public void Init(pop_skill nPOPSkill, int nIndex){
		m_Index			= nIndex;
		m_POPSkill		= nPOPSkill;
		m_UIFocus		= transform.Find("focus").GetComponent<UISprite>();
	}
}
