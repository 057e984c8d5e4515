/*
 * Shows one place of the infinite dungeon's summon bar and turns a tap into a hero call or the
 * lineup popup. Init caches the child widgets and must run before Refresh. Refresh takes the hero
 * from DEF.gInfiniteStarting and the calls left from its caller, hides every widget, and then
 * shows the lock, nothing, or the hero's icon with count and energy. OnClick acts on the state
 * that the last Refresh left behind.
 */
using UnityEngine;
using System.Text;

/// <summary>
/// One place of the infinite dungeon's summon bar: the hero set at starting place i, its calls
/// left and its energy cost.
/// </summary>
public class scroll_item_infinite_starting_field : MonoBehaviour {

	/// <summary>
	/// Position in DEF.gInfiniteStarting, also passed to CallHero as the place number.
	/// </summary>
	private int						m_Index;
	private int						m_Hero		= -1;
	/// <summary>
	/// Calls left, as passed to the last Refresh; OnClick tries no call at 0.
	/// </summary>
	private int						m_Count;

	private pop_infinite_dungeon	m_POPDungeon;
	private pop_infinite_change		m_POPChange;

	private button_motion			m_UIMotion;
	private UISprite				m_UIIcon;
	private UILabel					m_UIPlus;
	private Icon_star				m_UIStar;
	private UILabel					m_UICount;
	private UILabel					m_UIEnergy;
	private UISprite				m_UILock;

	private StringBuilder			m_TempStr = new StringBuilder();

	public void Refresh(int nCount) {
		m_Hero		= DEF.gInfiniteStarting[m_Index];
		m_Count		= nCount;

		// Everything is hidden first, so each branch below only turns on what it needs.
		m_UIIcon.gameObject.SetActive(false);
		m_UIStar.gameObject.SetActive(false);
		m_UIPlus.gameObject.SetActive(false);
		m_UICount.gameObject.SetActive(false);
		m_UIEnergy.gameObject.SetActive(false);
		m_UILock.gameObject.SetActive(false);

		// Places from gHeroOpen on are locked.
		if (DEF.gHeroOpen <= m_Index) {
			m_UILock.gameObject.SetActive(true);
			return;
		}
		// An open but empty place shows nothing, not even the lock, yet it stays clickable.
		if (m_Hero < 0) return;

		m_UIIcon.gameObject.SetActive(true);
		m_UIStar.gameObject.SetActive(true);
		m_UIPlus.gameObject.SetActive(true);
		m_UICount.gameObject.SetActive(true);
		m_UIEnergy.gameObject.SetActive(true);

		DEF_Balancing_Hero.RefreshIcon(m_Hero, m_UIIcon, m_UIStar, m_UIPlus, false);

		m_TempStr.Remove(0, m_TempStr.Length);
		// Shown as "left / max", e.g. "2 / 5".
		m_TempStr.Append(nCount.ToString());
		m_TempStr.Append(" / ");
		m_TempStr.Append(DEF_Balancing_Hero.MAX_COUNT(m_Hero, false).ToString());
		m_UICount.text	= m_TempStr.ToString();
		m_UIEnergy.text	= DEF_Balancing_Hero.ENERGY_NEED(m_Hero, false).ToString();
	}

	public void EffectMotion() {
		m_UIMotion.Play();
	}

	public void OnClick() {
		// Checks the lock widget rather than gHeroOpen, so it follows the last Refresh.
		if (m_UILock.gameObject.activeSelf) return;
		// An empty place opens the lineup popup; a set one calls its hero (the dungeon lowers the count).
		if (m_Hero < 0) {
			m_POPChange.Open();
		}
		else if (m_Count > 0 && m_POPDungeon.CallHero(m_Index, m_Hero)) {
			EffectMotion();
		}
	}

	public void Init(pop_infinite_dungeon nPOPDungeon, pop_infinite_change nPOPChange, int nIndex) {
		m_Index			= nIndex;
		m_POPDungeon	= nPOPDungeon;
		m_POPChange		= nPOPChange;

		m_UIMotion		= transform.GetComponent<button_motion>();
		m_UIIcon		= transform.Find("icon").GetComponent<UISprite>();
		m_UIPlus		= transform.Find("plus").GetComponent<UILabel>();
		m_UIStar		= transform.Find("Icon_star").GetComponent<Icon_star>();
		// The star widget is initialized once here, before Refresh uses it.
		m_UIStar.Init();
		m_UICount		= transform.Find("count").GetComponent<UILabel>();
		m_UIEnergy		= transform.Find("energy").GetComponent<UILabel>();
		m_UILock		= transform.Find("lock").GetComponent<UISprite>();
	}
}
