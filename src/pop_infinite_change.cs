/*
 * Runs the screen shown before an infinite-dungeon run. It keeps best and current score totals,
 * lists 24 starting-hero entries and shows mission emblems. It hands the start, auto-start, reset
 * and readiness checks to the pop_infinite_dungeon passed to Init, so Init must come before Open.
 * It reads and changes shared DEF fields, and FixedUpdate keeps the "picked / open" hero count
 * current on every physics step.
 */
using UnityEngine;
using System.Text;

public class pop_infinite_change : MonoBehaviour {
    public pop_alert m_POPAlert;
    private pop_motion m_UIPOP;
    private pop_infinite_dungeon m_POPDungeon;
    private UILabel m_UICount;
    private UILabel m_UIRecordNow;
    private UILabel m_UIRecordTotal;
    private UILabel m_UIRecordBest;
    private UISprite m_UIButtonReset;
    private UISprite m_UIButtonAuto;

    private UIScrollView m_UIScroll;
    private UIGrid m_UIGrid;                    // 아이템의 수치들을 Grid형식으로 정렬시킬 Grid
    /// <summary>
    /// Init clones 24 entries. RefreshScroll and SetFocus loop over all of them.
    /// </summary>
    private scroll_item_infinite_starting[] m_UIScrollHero = new scroll_item_infinite_starting[24];     // Grid에 넣을 scroll_item_infinite_starting(스크립트)
    public void Open() {
        m_UIPOP.Play();
        // The list resets its scroll position on opening, and no entry starts focused.
        RefreshScroll(true);
        SetFocus(-1);

        // The best total only goes up. For example, if the best is 120 and the running total is
        // 150, the best becomes 150 before the totals are shown.
        if (DEF.gInfiniteBestTotal < DEF.gInfiniteIngTotal) {
            DEF.gInfiniteBestTotal = DEF.gInfiniteIngTotal;
        }
        // A non-zero first hero count turns auto mode off and zeroes the running total, and both
        // changes are saved at once. This runs after the best total was updated, so that total is
        // kept.
        if (DEF.gInfiniteHeroCount[0] > 0) {
            pop_infinite_dungeon.gAuto = false;
            DEF.gInfiniteIngTotal = 0;
            DEF.SAVE();
            DEF.SAVE_NOW();
        }
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append(DEF.gInfiniteBestTotal.ToString());
        m_UIRecordBest.text = m_TempStr.ToString();
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append(DEF.gInfiniteIngTotal.ToString());
        m_UIRecordTotal.text = m_TempStr.ToString();
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append(pop_infinite_result.gPoint.ToString());
        m_UIRecordNow.text = m_TempStr.ToString();

        // The reset button is dimmed to 0.2 alpha, and full opacity is restored only when the
        // dungeon reports that a reset is ready.
        m_UIButtonReset.alpha = 0.2f;
        if (m_POPDungeon.IsResetReady()) {
            m_UIButtonReset.alpha = 1.0f;
        }
        RefreshAutoButton();
        // If auto mode is still on at this point, the screen tries to start the next run at once
        // and hides itself if that works.
        if (pop_infinite_dungeon.gAuto == true) {
            OnClick_OK_Auto();
        }
        int re = 0;
        m_UIMyTeamMissionEmpty.gameObject.SetActive(false);
        for (int i = 0; i < m_UIMyMission.Length; ++i) {
            m_UIMyMission[i].gameObject.SetActive(false);
        }
        // Only the first 6 mission indices are checked, although 10 emblem slots exist. Each
        // minimum of 3 or more takes the next free slot, so emblems are packed from slot 0. For
        // example, minimums 3, 1 and 5 fill slot 0 with "ranking_emblem_10" and slot 1 with
        // "ranking_emblem_12".
        for (int i = 0; i < m_UIMyMission.Length; ++i) {
            if (i < 6) {
                int re2 = DEF_Balancing_Hero_Mission.GetListMissionMin(i);
                if (re2 >= 3) {
                    m_UIMyMission[re].gameObject.SetActive(true);
                    if (re2 == 3) {
                        m_UIMyMission[re].spriteName = "ranking_emblem_10";
                    }
                    else if (re2 == 4) {
                        m_UIMyMission[re].spriteName = "ranking_emblem_11";
                    }
                    else if (re2 == 5) {
                        m_UIMyMission[re].spriteName = "ranking_emblem_12";
                    }
                    re++;
                }
            }
        }
        // The grid is laid out again after the slots change, and the empty-missions label appears
        // when no emblem was placed.
        m_UIMyTeamMissionGrid.Reposition();
        if (re == 0) {
            m_UIMyTeamMissionEmpty.gameObject.SetActive(true);
        }
    }

    public void RefreshAutoButton() {
        // The auto button uses the "button_3" sprite when no infinity tickets are left and
        // "button_1" otherwise.
        if (DEF.gInfinityTicket == 0) {
            m_UIButtonAuto.spriteName = "button_3";
        }
        else {
            m_UIButtonAuto.spriteName = "button_1";
        }
    }

    public void OnClick_OK() {
        if (!m_POPDungeon.IsReady()) {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_INFINITE_NOTREADY));
            return;
        }
        m_POPDungeon.OnClick_Start();
        gameObject.SetActive(false);
    }

    public void OnClick_OK_Auto() {
        // The ticket check comes before the readiness check. It returns with no alert of its own
        // here.
        if (!m_POPDungeon.CheckAutoTicket()) {
            return;
        }
        if (!m_POPDungeon.IsReady()) {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_INFINITE_NOTREADY));
            return;
        }
        m_POPDungeon.OnClick_Start_Auto();
        gameObject.SetActive(false);
    }

    public void RefreshScroll(bool nScrollInit) {
        for (int i = 0; i < m_UIScrollHero.Length; ++i) {
            m_UIScrollHero[i].Refresh();
        }
        m_UIGrid.Reposition();
        // The local entries are refreshed and laid out first. The dungeon popup's scroll is then
        // refreshed, with the reset flag passed through.
        m_POPDungeon.RefreshScroll(true, nScrollInit);
    }

    public void SetFocus(int nIndex) {
        for (int i = 0; i < m_UIScrollHero.Length; ++i) {
            m_UIScrollHero[i].SetFocus(nIndex);
        }
    }

    /// <summary>
    /// Reset clears every starting slot to -1 and every hero count to 0. It then refreshes the list
    /// and clears the focus, but it does not save anything.
    /// </summary>
    public void OnClick_Reset() {
        if (!m_POPDungeon.IsResetReady()) {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_INFINITE_RESET));
            return;
        }
        for (int i = 0; i < DEF.gInfiniteStarting.Length; ++i) {
            DEF.gInfiniteStarting[i] = -1;
        }
        for (int i = 0; i < DEF.gInfiniteHeroCount.Length; ++i) {
            DEF.gInfiniteHeroCount[i] = 0;
        }
        RefreshScroll(true);
        SetFocus(-1);
    }

    /// <summary>
    /// pop_infinite_change의 초기화 UI 셋팅
    /// </summary>
    public void Init(pop_infinite_dungeon nPOPDungeon) {
        m_UIPOP = this.transform.GetComponent<pop_motion>();
        m_POPDungeon = nPOPDungeon;
        m_UICount = transform.Find("pop").Find("count").GetComponent<UILabel>();
        m_UIRecordNow = transform.Find("pop").Find("now").GetComponent<UILabel>();
        m_UIRecordTotal = transform.Find("pop").Find("total").GetComponent<UILabel>();
        m_UIRecordBest = transform.Find("pop").Find("best").GetComponent<UILabel>();
        m_UIButtonReset = transform.Find("pop").Find("button_reset").GetComponent<UISprite>();

        m_UIScroll = this.transform.Find("pop").Find("Scroll View").GetComponent<UIScrollView>();
        m_UIGrid = m_UIScroll.transform.Find("Grid").GetComponent<UIGrid>();
        scroll_item_infinite_starting BASE = m_UIGrid.transform.Find("scroll_item_infinite_starting").GetComponent<scroll_item_infinite_starting>();
        for (int i = 0; i < m_UIScrollHero.Length; ++i) {
            m_UIScrollHero[i] = UnityEngine.Object.Instantiate(BASE, BASE.transform.position, Quaternion.identity) as scroll_item_infinite_starting;
            m_UIScrollHero[i].transform.parent = BASE.transform.parent;
            m_UIScrollHero[i].transform.localScale = new Vector3(1, 1, 1);
            // Unlike the template, each clone stays active and receives its index i. The template
            // is hidden after the loop.
            m_UIScrollHero[i].gameObject.SetActive(true);
            m_UIScrollHero[i].Init(this, i);
        }
        BASE.gameObject.SetActive(false);

        m_UIButtonAuto = transform.Find("pop").Find("button_ok_continue").GetComponent<UISprite>();

        m_UIMyTeamMissionEmpty = transform.Find("pop").Find("Empty_mission").GetComponent<UILabel>();
        m_UIMyTeamMissionGrid = transform.Find("pop").Find("Grid_mission").GetComponent<UIGrid>();
        for (int i = 0; i < m_UIMyMission.Length; ++i) {
            // The emblem slots are the children named "1" to "10" of the mission grid.
            m_UIMyMission[i] = m_UIMyTeamMissionGrid.transform.Find((i + 1).ToString()).GetComponent<UISprite>();
        }
    }

    private System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder();
    private UILabel m_UIMyTeamMissionEmpty;
    private UIGrid m_UIMyTeamMissionGrid;
    private UISprite[] m_UIMyMission = new UISprite[10];

    /// <summary>
    /// Counts the starting slots that hold a hero, meaning values of zero or more, and shows the
    /// count against DEF.gHeroOpen. For example, 3 filled slots with 8 open heroes show "3 / 8".
    /// </summary>
    void FixedUpdate() {
        int re = 0;
        for (int k = 0; k < DEF.gInfiniteStarting.Length; ++k) {
            if (DEF.gInfiniteStarting[k] >= 0) {
                re++;
            }
        }
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append(re.ToString());
        m_TempStr.Append(" / ");
        m_TempStr.Append(DEF.gHeroOpen.ToString());
        m_UICount.text = m_TempStr.ToString();
    }

}
