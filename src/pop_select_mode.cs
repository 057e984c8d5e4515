/*
 * Mode selection popup for the hero page. Open fills each mode's info label from saved progress
 * and locks modes 2 to 4 whose threshold the best hero mode has not reached. Each mode button asks
 * page_hero to start and closes only if that returns true. Init must run first to bind the page
 * and the labels.
 */
using UnityEngine;

public class pop_select_mode : MonoBehaviour
{
	// Defines
	public const int LOCK_INFINITE_DUNGEON = 100;
	public const int LOCK_MISSION_DUNGEON = 200;
	public const int LOCK_PVP_DUNGEON = 50;

	
	// Parent...
	private page_hero m_PageHero;

	// UI...
	private pop_motion m_POPMotion;
	
	private UILabel m_UIModeInfo1;
	private UILabel m_UIModeInfo2;
	private UILabel m_UIModeInfo3;
	private UILabel m_UIModeInfo4;

	private UISprite m_UIModeLock2;
	private UISprite m_UIModeLock3;
	private UISprite m_UIModeLock4;

	// Etc...
	public void Open()
	{
		gameObject.SetActive(true);
		
		m_POPMotion.Play();

		m_UIModeInfo1.text = (DEF.gHeroBestHeroMode - 1).ToString();
		m_UIModeInfo2.text = DEF.gInfiniteBestTotal.ToString();

		// Seconds until the mission dungeon's day time. Once it has passed, the label shows fixed
		// highlighted text instead of the ticket count.
		long n = (long)( (DEF.gMissionDungeonDayTime - DEF.gServerTime) * 0.001f );
		if(n < 0)
		{
			m_UIModeInfo3.text = "[ffdd00]입장가능";
		}
		else
		{
			m_UIModeInfo3.text = DEF.gMissionDungeonTicket.ToString();
		}
		
		m_UIModeInfo4.text = DEF.gHeroTicket.ToString();
		
		// Locks are cleared and set again on each open. With HeroBestHeroMode at 120, modes 2 and
		// 4 unlock while mode 3 stays locked below 200.
		m_UIModeLock2.gameObject.SetActive(false);
		m_UIModeLock3.gameObject.SetActive(false);
		m_UIModeLock4.gameObject.SetActive(false);
		
		if(DEF.HeroBestHeroMode < LOCK_INFINITE_DUNGEON)
		{
			m_UIModeLock2.gameObject.SetActive(true);
		}
		
		if(DEF.HeroBestHeroMode < LOCK_MISSION_DUNGEON)
		{
			m_UIModeLock3.gameObject.SetActive(true);
		}
		
		if(DEF.HeroBestHeroMode < LOCK_PVP_DUNGEON)
		{
			m_UIModeLock4.gameObject.SetActive(true);
		}
	}
	
	//================================================
	
	public void OnClick_Close()
	{
		gameObject.SetActive(false);
	}
	
	public void OnClick_Mode1_BestStage()
	{
		// The popup stays open when the page refuses to start the mode.
		if( m_PageHero.OnClick_Start() )
			gameObject.SetActive(false);
	}
	
	public void OnClick_Mode2_InfinitDungeon()
	{
		if( m_PageHero.OnClick_Start_Infinite() )
			gameObject.SetActive(false);
	}
	
	public void OnClick_Mode3_MissionDungeon()
	{
		if( m_PageHero.OnClick_Start_Dungeon() )
			gameObject.SetActive(false);
	}
	
	public void OnClick_Mode4_PVP()
	{
		if( m_PageHero.OnClick_PVP() )
			gameObject.SetActive(false);
	}
	
	//================================================

	public void Init( page_hero nPageHero )
	{
		m_PageHero = nPageHero;

		m_POPMotion = transform.GetComponent<pop_motion>();
		
		m_UIModeInfo1 = transform.Find("Scroll View").Find("Grid").Find("mode_1").Find("ranking").GetComponent<UILabel>();
		m_UIModeInfo2 = transform.Find("Scroll View").Find("Grid").Find("mode_2").Find("ranking").GetComponent<UILabel>();
		m_UIModeInfo3 = transform.Find("Scroll View").Find("Grid").Find("mode_3").Find("ranking").GetComponent<UILabel>();
		m_UIModeInfo4 = transform.Find("Scroll View").Find("Grid").Find("mode_4").Find("ranking").GetComponent<UILabel>();
		
		m_UIModeLock2 = transform.Find("Scroll View").Find("Grid").Find("mode_2").Find("lock").GetComponent<UISprite>();
		m_UIModeLock3 = transform.Find("Scroll View").Find("Grid").Find("mode_3").Find("lock").GetComponent<UISprite>();
		m_UIModeLock4 = transform.Find("Scroll View").Find("Grid").Find("mode_4").Find("lock").GetComponent<UISprite>();
	}
}
