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
	/// The team is the hero data the player uploaded from page_hero: the player's own is made here,
	/// another's is asked of the server by id.
	/// </summary>
	public void OnClick_Button() {
		string tData;
		if (m_ID == DEF.gRankingID) {
			tData = DEF_Balancing_Hero.getHeroListNetworkData();
		}
		else {
			WWWForm wf = new WWWForm();
			wf.AddField("page", "sc_robin_pvp_otherheroinfo");
			wf.AddField("id", DEF.gRankingID);
			wf.AddField("otherID", m_ID);

			WWW w = new WWW("http://ranking-gate.example/sc_robin_gate", wf);
			while (!w.isDone){}

			if (w.error != null) {
				DEF.DEBUG(w.error);
				return;
			}
			tData = w.text;
		}
		// The popup reads the six hero places at fields 7 to 12.
		if (tData.Split('$').Length < 13) return;

		m_POPRanking.RefreshHerosSpine(tData, m_Ranking, m_ID);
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
