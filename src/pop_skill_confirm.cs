/*
 * Confirms one skill purchase chosen in pop_skill: Open records the skill and option and shows the
 * matching label. Cash options settle at once in OnClick_Cash, while the two store options only
 * start a purchase; the grant happens in FixedUpdate once gSkill1Day or gSkill25Day becomes true,
 * and it adds time to all four skills.
 */
using UnityEngine;

public class pop_skill_confirm : MonoBehaviour {
	public static bool			gSkill1Day			= false;
	public static bool			gSkill25Day			= false;
	
	private int					m_Focus;
	private int					m_Index;
	private int					m_Cash;
	
	private pop_motion			m_POP;
	
	private UILabel				m_UICash;
	private UILabel				m_UI1Day;
	private UILabel				m_UI25Day;
	
	private UILabel				m_UIBonus;
	
	private pop_skill			m_POPSkill;
	public pop_alert			m_POPAlert;
	
	public void Open(int nFocus, int nIndex){
		m_Focus			= nFocus;
		m_Index			= nIndex;
		
		m_POP.Play();
		
		// Clearing here drops any purchase result still pending from before this popup opened.
		gSkill1Day		= false;
		gSkill25Day		= false;
		
		m_UICash.gameObject.SetActive(false);
		m_UI1Day.gameObject.SetActive(false);
		m_UI25Day.gameObject.SetActive(false);
		m_UIBonus.gameObject.SetActive(false);
		
		if( m_Index == 1 ){
			m_UICash.gameObject.SetActive(true);
			m_UICash.text	= "100";	m_Cash	= 100;
		}else if( m_Index == 2 ){
			m_UICash.gameObject.SetActive(true);
			m_UICash.text	= "1000";	m_Cash	= 1000;
		}else if( m_Index == 3 ){
			m_UI1Day.gameObject.SetActive(true);
		}else if( m_Index == 4 ){
			m_UI25Day.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Price 100 adds 10800 seconds (3 hours) and price 1000 adds 86400 seconds (one day), to the
	/// focused skill only; the negated price is passed to DEF.UseCash.
	/// </summary>
	public void OnClick_Cash(){
		if( DEF.Cash >= m_Cash ){
			if( m_Index == 1 ) m_POPSkill.SkillPlus( m_Focus, 10800 );
			else if( m_Index == 2 ) m_POPSkill.SkillPlus( m_Focus, 86400 );
			DEF.UseCash(-m_Cash);	DEF.SAVE();
			m_POP.OnClick_Close();
		}else{
			m_POPAlert.Open( RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_CASH) );
		}
	}
	
	public void OnClick_1Day(){
		MyIAP.GetInstance().BuyItem("robin_skill_1day", "IOS_");
	}
	
	public void OnClick_25Day(){
		MyIAP.GetInstance().BuyItem("robin_skill_25day", "IOS_");
	}
	
	public void Init(pop_skill nPOPSkill){
		m_POPSkill			= nPOPSkill;
		
		m_POP				= GetComponent<pop_motion>();
		
		m_UICash			= transform.Find("pop").Find("cash").GetComponent<UILabel>();
		m_UI1Day			= transform.Find("pop").Find("1day").GetComponent<UILabel>();
		m_UI25Day			= transform.Find("pop").Find("25day").GetComponent<UILabel>();
		m_UIBonus			= transform.Find("pop").Find("get_cash").GetComponent<UILabel>();
	}
	
	/// <summary>
	/// Polled every physics step; each flag is cleared first so one purchase grants once. 86400
	/// seconds is one day and 31536000 seconds is 365 days per skill, and the bonus label shows the
	/// amount passed to DEF.UseCashIAP.
	/// </summary>
	void FixedUpdate(){
		if( gSkill1Day ){
			gSkill1Day		= false;
			m_POPSkill.SkillPlus( 0, 86400 );
			m_POPSkill.SkillPlus( 1, 86400 );
			m_POPSkill.SkillPlus( 2, 86400 );
			m_POPSkill.SkillPlus( 3, 86400 );
			
			m_UICash.gameObject.SetActive(false);
			m_UI1Day.gameObject.SetActive(false);
			m_UI25Day.gameObject.SetActive(false);
			m_UIBonus.gameObject.SetActive(true);
			m_UIBonus.text	= 100 + "";
			DEF.UseCashIAP(100);
		}
		
		if( gSkill25Day ){
			gSkill25Day		= false;
			m_POPSkill.SkillPlus( 0, 31536000 );
			m_POPSkill.SkillPlus( 1, 31536000 );
			m_POPSkill.SkillPlus( 2, 31536000 );
			m_POPSkill.SkillPlus( 3, 31536000 );
			
			m_UICash.gameObject.SetActive(false);
			m_UI1Day.gameObject.SetActive(false);
			m_UI25Day.gameObject.SetActive(false);
			m_UIBonus.gameObject.SetActive(true);
			m_UIBonus.text	= m_Cash+"";
			m_UIBonus.text	= 1000 + "";
			DEF.UseCashIAP(1000);
		}
	}
}
