/*
 * Shows one daily mission row. Init must run first, because it binds the child widgets by name.
 * Refresh then fills the text, level, count against goal, gauge, cash and the reward and finish
 * markers from DEF and DEF_Balancing. When CheckClear holds, OnClick_Reward passes the level's
 * cash to DEF.UseCash, raises the mission level, saves, redraws the row and opens the parent
 * popup's reward dialog.
 */
using UnityEngine;
using System.Text;

/// <summary>
/// One daily mission: progress toward the goal of its level, and the cash reward of that level.
/// </summary>
public class scroll_mission : MonoBehaviour {

	private int					m_Index;
	private pop_mission_list	m_POPMission;

	private UILabel				m_UIText;
	private UILabel				m_UILevel;
	private UILabel				m_UICount;
	private UISprite			m_UIGage;
	private UILabel				m_UICash;
	private UISprite			m_UIReward;
	private UISprite			m_UIFinish;

	/// <summary>
	/// Shared by both labels in Refresh, so it is emptied before each one is built.
	/// </summary>
	private StringBuilder		m_TempStr = new StringBuilder();

	public void Refresh() {
		long nCount		= DEF.MISSION(m_Index);
		long nMax		= DEF_Balancing.getMissionMaxBounce(m_Index);

		m_UIText.text	= RootGlobal.MISSION_TEXT[m_Index];

		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append("LV.");
		m_TempStr.Append(DEF.MISSION_LEVEL(m_Index).ToString());
		m_UILevel.text	= m_TempStr.ToString();

		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append(nCount.ToString());
		m_TempStr.Append(" / ");
		m_TempStr.Append(nMax.ToString());
		m_UICount.text	= m_TempStr.ToString();

		// Clamped at a full gauge; for example 30 of 50 gives 0.6. A goal of 0 with a count of 0
		// gives 1 rather than 0/0.
		m_UIGage.fillAmount	= nCount >= nMax ? 1.0f : (float)nCount / (float)nMax;
		m_UICash.text	= DEF_Balancing.getMissionCash(m_Index).ToString();

		m_UIReward.gameObject.SetActive(CheckClear());
		// The last level has no reward after it.
		m_UIFinish.gameObject.SetActive(DEF.MISSION_LEVEL(m_Index) >= DEF_Balancing.MISSION_MAX_LEVEL);
	}

	/// <summary>
	/// True when the progress has passed the goal of the level not yet claimed.
	/// </summary>
	public bool CheckClear() {
		return DEF_Balancing.getMissionNowLevel(m_Index) > DEF.MISSION_LEVEL(m_Index);
	}

	public void OnClick_Reward() {
		if (CheckClear()) {
			// Read once, so the same amount goes to UseCash and to the reward popup.
			int nCash	= DEF_Balancing.getMissionCash(m_Index);
			DEF.UseCash(nCash);
			DEF.MISSION_LEVELUP(m_Index);
			DEF.SAVE();
			// The row is redrawn before the popup opens, so it already shows the new level and a
			// hidden reward marker unless the next level is also cleared.
			Refresh();
			m_POPMission.OpenRewardPOP(nCash);
		}
	}

	public void Init(pop_mission_list nPOPMission, int nIndex) {
		m_Index			= nIndex;
		m_POPMission	= nPOPMission;

		m_UIText		= transform.Find("text").GetComponent<UILabel>();
		m_UILevel		= transform.Find("level").GetComponent<UILabel>();
		m_UICount		= transform.Find("count").GetComponent<UILabel>();
		m_UIGage		= transform.Find("gage").GetComponent<UISprite>();
		m_UICash		= transform.Find("cash").GetComponent<UILabel>();
		m_UIReward		= transform.Find("reward").GetComponent<UISprite>();
		m_UIFinish		= transform.Find("finish").GetComponent<UISprite>();
	}
}
