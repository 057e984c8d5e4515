/*
 * Runs the skill popup, which keeps four skill timers and four video-cooldown timers in DEF as end
 * times in milliseconds of server time. Init must run first to find the child widgets and link the
 * confirm popup and rows back to this object. Open then shows the popup and pushes the focused
 * index to every row. The confirm popup calls back into SkillPlus, and a set gViedoReward flag is
 * consumed by the next UpdateSkillIcon call.
 */
using UnityEngine;

public class pop_skill : MonoBehaviour {
	public static bool	gViedoReward			= false;
	
	private int			m_Focus;
	/// <summary>
	/// Rows 0 to 3; this array's length also bounds the UpdateSkillIcon loop that indexes
	/// m_UIMainIcon and m_UIMainTime.
	/// </summary>
	private scroll_item_skill[]	m_ItemSkill		= new scroll_item_skill[4];
	
	public UILabel[]	m_UIMainTime	= new UILabel[4];
	public UISprite[]	m_UIMainIcon	= new UISprite[4];
	
	private pop_skill_confirm m_POPConfirm;
	
	private UISprite	m_UIVideoPlay;
	private UILabel		m_UIVideoTime;
	
	private pop_motion	m_POPMotion;
	
	public void Open(int nFocus){
		gameObject.SetActive(true);
		m_POPMotion.Play();
		SetFocus(nFocus);
	}
	
	public void SetFocus(int nIndex){
		m_Focus		= nIndex;
		for( int i=0;i<m_ItemSkill.Length;i++ ){
			m_ItemSkill[i].SetFocus(nIndex);
		}
	}
	
	/// <summary>
	/// nTime is in seconds and is stored as milliseconds. A timer above zero is extended from its
	/// current end, and a zero timer starts from server time T: 1800 seconds on a zero timer gives
	/// T + 1,800,000. Any other focus changes nothing but still saves.
	/// </summary>
	public void SkillPlus(int nFocus, long nTime){
		if( nFocus == 0 ){
			if( DEF.gSkill_1_Weapon > 0 ){
				DEF.gSkill_1_Weapon	+= nTime*1000;
			}else{
				DEF.gSkill_1_Weapon	= DEF.gServerTime + nTime*1000;
			}
		}else if( nFocus == 1 ){
			if( DEF.gSkill_2_Gold > 0 ){
				DEF.gSkill_2_Gold	+= nTime*1000;
			}else{
				DEF.gSkill_2_Gold	= DEF.gServerTime + nTime*1000;
			}
		}else if( nFocus == 2 ){
			if( DEF.gSkill_3_Skill > 0 ){
				DEF.gSkill_3_Skill	+= nTime*1000;
			}else{
				DEF.gSkill_3_Skill	= DEF.gServerTime + nTime*1000;
			}
		}else if( nFocus == 3 ){
			if( DEF.gSkill_4_Pet > 0 ){
				DEF.gSkill_4_Pet	+= nTime*1000;
			}else{
				DEF.gSkill_4_Pet	= DEF.gServerTime + nTime*1000;
			}
		}
		
		DEF.SAVE();
	}
	
	/// <summary>
	/// Maps m_Focus to that skill's video cooldown end; any focus other than 0, 1 or 2 uses the pet
	/// slot.
	/// </summary>
	long			getSkillTime{
		get{
			if( m_Focus == 0 ) return DEF.gSkill_1_Video_Weapon;
			else if( m_Focus == 1 ) return DEF.gSkill_2_Video_Gold;
			else if( m_Focus == 2 ) return DEF.gSkill_3_Video_Skill;
			else return DEF.gSkill_4_Video_Pet;
		}
		set{
			if( m_Focus == 0 ) DEF.gSkill_1_Video_Weapon = value;
			else if( m_Focus == 1 ) DEF.gSkill_2_Video_Gold = value;
			else if( m_Focus == 2 ) DEF.gSkill_3_Video_Skill = value;
			else DEF.gSkill_4_Video_Pet = value;
		}
	}
	
	public void OnClick_Video(){
		
		// The play sprite is active only when UpdateSkillIcon found the cooldown over, so a click
		// during cooldown does nothing.
		if( m_UIVideoPlay.gameObject.activeSelf ){
			MyUnityADS.ShowUnityAds(MyUnityADS.FROM.SKILL);
		}
	}
	
	public void OnClick_Small(){
		m_POPConfirm.Open( m_Focus, 1 );
	}
	public void OnClick_Big(){
		m_POPConfirm.Open( m_Focus, 2 );
	}
	public void OnClick_1Day(){
		m_POPConfirm.Open( m_Focus, 3 );
	}
	public void OnClick_25Day(){
		m_POPConfirm.Open( m_Focus, 4 );
	}
	public void OnClick_Close(){
		gameObject.SetActive(false);
	}
	
	public void Init(){
		m_POPConfirm			= transform.Find("pop_skill_confirm").GetComponent<pop_skill_confirm>();
		m_POPConfirm.Init(this);
		
		m_ItemSkill[0]		= transform.Find("Grid_Skill").Find("skill_1").GetComponent<scroll_item_skill>();
		m_ItemSkill[0].Init(this, 0);
		
		m_ItemSkill[1]		= transform.Find("Grid_Skill").Find("skill_2").GetComponent<scroll_item_skill>();
		m_ItemSkill[1].Init(this, 1);
		
		m_ItemSkill[2]		= transform.Find("Grid_Skill").Find("skill_3").GetComponent<scroll_item_skill>();
		m_ItemSkill[2].Init(this, 2);
		
		m_ItemSkill[3]		= transform.Find("Grid_Skill").Find("skill_4").GetComponent<scroll_item_skill>();
		m_ItemSkill[3].Init(this, 3);
		
		m_UIVideoPlay		= transform.Find("Grid_Button").Find("button_video").Find("play").GetComponent<UISprite>();
		m_UIVideoTime		= transform.Find("Grid_Button").Find("button_video").Find("time").GetComponent<UILabel>();
		
		m_POPMotion			= GetComponent<pop_motion>();
	}
	
	public void UpdateSkillIcon(){
		for( int i=0;i<m_ItemSkill.Length;i++ ){
			m_UIMainIcon[i].color	= m_ItemSkill[i].RefreshIcon();
			m_UIMainTime[i].text	= m_ItemSkill[i].RefreshTime();
		}
		
		// Remaining cooldown in whole seconds: an end 90,500 ms past server time gives 90. Zero or
		// less shows the play button and resets the stored end to 0.
		long nSkillTime		= (long)((getSkillTime-DEF.gServerTime)*0.001f);
		if( nSkillTime > 0 ){
			m_UIVideoPlay.gameObject.SetActive(false);
			m_UIVideoTime.gameObject.SetActive(true);
			m_UIVideoTime.text	= DEF.GetIngTimeFormat(nSkillTime, true);
		}else{
			m_UIVideoPlay.gameObject.SetActive(true);
			m_UIVideoTime.gameObject.SetActive(false);
			m_UIVideoTime.text	= "00:00:00";
			getSkillTime		= 0;
		}
		
		// Runs after the display step, so the new cooldown shows on the next call. It adds 1800
		// seconds and sets the cooldown end to 30*1000*60 = 1,800,000 ms, 30 minutes, past server
		// time.
		if( gViedoReward ){
			gViedoReward		= false;
			SkillPlus( m_Focus, 1800 );
			
			if( m_Focus == 0 ){
				DEF.gSkill_1_Video_Weapon	= DEF.gServerTime + 30*1000*60;
				MyFirebase.Log("Unity", "{\"Skill_WEAPON\":\"" + DEF.HeroBestHeroMode + "\"}");
			}else if( m_Focus == 1 ){
				DEF.gSkill_2_Video_Gold		= DEF.gServerTime + 30*1000*60;
				MyFirebase.Log("Unity", "{\"Skill_GOLD\":\"" + DEF.HeroBestHeroMode + "\"}");
			}else if( m_Focus == 2 ){
				DEF.gSkill_3_Video_Skill		= DEF.gServerTime + 30*1000*60;
				MyFirebase.Log("Unity", "{\"Skill_LEVEL\":\"" + DEF.HeroBestHeroMode + "\"}");
			}else if( m_Focus == 3 ){
				DEF.gSkill_4_Video_Pet		= DEF.gServerTime + 30*1000*60;
				MyFirebase.Log("Unity", "{\"Skill_PET\":\"" + DEF.HeroBestHeroMode + "\"}");
			}
		}
	}

}
