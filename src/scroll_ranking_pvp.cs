using UnityEngine;

/// <summary>
/// One line of the PVP ranking; a tap shows that player's team in the ranking popup.
/// </summary>
public class scroll_ranking_pvp : MonoBehaviour {

	private int				m_Ranking;
	private string			m_ID;

	private pop_ranking_pvp	m_POPRanking;

	private UILabel			m_UINum;
	private UILabel			m_UIID;
	private UILabel			m_UIPoint;
	private UILabel			m_UIWin;
	private UILabel			m_UILose;

	public void Refresh(int nRanking, string nID, int nPoint, int nWin, int nLose) {
		m_Ranking		= nRanking;
		m_ID			= nID;
		gameObject.SetActive(true);

		m_UINum.text	= RootGlobal.TEXT[12].Replace("[%]", nRanking.ToString());
		m_UIID.text		= nID;
		m_UIPoint.text	= nPoint.ToString();
		m_UIWin.text	= nWin.ToString();
		m_UILose.text	= nLose.ToString();
	}

	/// <summary>
	/// The team is the hero data page_hero uploads (getHeroListNetworkData), made here for the
	/// player's own line.
	/// </summary>
	public void OnClick_Button() {
		// Another player's team: no request of the sources returns it, so nothing is shown.
		if (m_ID != DEF.gRankingID) return;

		m_POPRanking.RefreshHerosSpine(DEF_Balancing_Hero.getHeroListNetworkData(), m_Ranking, m_ID);
	}

	public void Init(pop_ranking_pvp nPOPRanking) {
		m_POPRanking	= nPOPRanking;

		m_UINum			= transform.Find("no").GetComponent<UILabel>();
		m_UIID			= transform.Find("id").GetComponent<UILabel>();
		m_UIPoint		= transform.Find("point").GetComponent<UILabel>();
		m_UIWin			= transform.Find("win").GetComponent<UILabel>();
		m_UILose		= transform.Find("lose").GetComponent<UILabel>();
	}
}
