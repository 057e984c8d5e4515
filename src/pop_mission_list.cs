/*
 * Mission list popup holding eleven cloned scroll_mission rows. Init builds the rows from a hidden
 * template, OnClick_Open shows the popup and refreshes every row, and OpenRewardPOP shows an inner
 * popup with a reward amount. CheckMission adds Time.deltaTime on each call, so it is polled;
 * every half second it recounts the cleared rows and shows that count on a badge label.
 */
using UnityEngine;

public class pop_mission_list : MonoBehaviour {
    private pop_motion m_UIPOP;
    private UIScrollView m_UIScroll;
    private UIGrid m_UIGrid;
    private scroll_mission[] m_UIScrollMission = new scroll_mission[11];
    private pop_motion m_POPReward;
    private UILabel m_POPRewardText;
    public UILabel m_UICount;
    private int m_Count;
    /// <summary>
    /// Starts at 1 so the first CheckMission call recounts at once instead of waiting half a
    /// second.
    /// </summary>
    private float m_Frame = 1.0f;

	public void OnClick_Open() {
        gameObject.SetActive(true);
        m_UIPOP.Play();
        for (int n = 0; n < m_UIScrollMission.Length; n++) {
            m_UIScrollMission[n].Refresh();
        }
	}

    public void OnClick_Close() {
        gameObject.SetActive(false);
    }

    public void OpenRewardPOP(int nReward) {
        m_POPRewardText.text = nReward.ToString();
        m_POPReward.Play();
    }

    public void Init() {
        m_UIPOP = transform.GetComponent<pop_motion>();
        m_UIScroll = transform.Find("pop").Find("Scroll View").GetComponent<UIScrollView>();
        m_UIGrid = m_UIScroll.transform.Find("Grid").GetComponent<UIGrid>();
        scroll_mission nMissionBase = m_UIGrid.transform.Find("scroll_mission").GetComponent<scroll_mission>();
        for (int n = 0; n < m_UIScrollMission.Length; n++) {
            // Each clone gets this popup and its index 0 to 10, and the template is hidden
            // afterwards.
            m_UIScrollMission[n] = Instantiate(nMissionBase, nMissionBase.transform.position, Quaternion.identity) as scroll_mission;
            m_UIScrollMission[n].transform.parent = nMissionBase.transform.parent;
            m_UIScrollMission[n].transform.localScale = new Vector3(1, 1, 1);
            m_UIScrollMission[n].gameObject.SetActive(true);
            m_UIScrollMission[n].Init(this, n);
        }
        nMissionBase.gameObject.SetActive(false);
        m_POPReward = transform.Find("pop").Find("pop_mission_reward").GetComponent<pop_motion>();
        m_POPRewardText = m_POPReward.transform.Find("pop").Find("cash").GetComponent<UILabel>();
    }

    public void CheckMission() {
        m_Frame += Time.deltaTime;
        if (m_Frame >= 0.5f) {
            m_Frame = 0.0f;
            m_Count = 0;
            for (int n = 0; n < m_UIScrollMission.Length; n++) {
                if (m_UIScrollMission[n].CheckClear()) {
                    m_Count++;
                }
            }
            // No cleared rows hides the badge rather than showing 0.
            if (m_Count == 0) {
                m_UICount.gameObject.SetActive(false);
            } else {
				m_UICount.gameObject.SetActive(true);
				m_UICount.text = m_Count.ToString();
            }
        }
    }
}
