/*
 * Shows the end-of-match popup for a PvP game and, on request, reports the outcome to the ranking
 * server and displays the point and ranking change. Init must run first to resolve the child
 * widgets. Open then resets the popup and picks the game-over or time-over banner.
 * OnClick_GetResult starts UpdatePoint, which parses the server reply, rewrites the shared pop_pvp
 * player fields and fills the result panel. The network label also serves as a busy flag shared
 * between the click handler and the coroutine.
 */
using System;
using System.Text;
using System.Collections;
using UnityEngine;

public class pop_pvp_game_over : MonoBehaviour {

    // Variable
    private System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder();

    /// <summary>
    /// Outcome stored by Open and passed to UpdatePoint when the player asks for the result;
    /// m_TempStr above is a reused buffer, cleared with Remove before each line it builds.
    /// </summary>
    private bool m_Win;
    private page_pvp m_POPPvP;

    private pop_motion m_POP;

    private UISprite m_UIGameOver;
	private UISprite m_UITimeOver;
    private UILabel m_UINetwork;
    private UILabel m_UINetworkRetry;

    private pop_motion m_POPFinish;
    private pop_motion m_POPResult;
    private UILabel m_POPResultPoint;
    private UILabel m_POPResultRanking;
    private UILabel m_POPResultResult;
    private UILabel m_POPResultLoseTip;
    private UISprite m_POPResultResultEffect;

    /// <summary>
    /// Hides every result, finish and network sub-panel so a reopened popup starts from the banner
    /// alone; nTimeOver only chooses which banner is visible, while nWin is kept for the later
    /// server call.
    /// </summary>
    public void Open(bool nWin, bool nTimeOver) {
        m_Win = nWin;
        m_POP.Play();
        m_POPFinish.gameObject.SetActive(false);
        m_POPResult.gameObject.SetActive(false);
        m_UINetwork.gameObject.SetActive(false);
        m_UINetworkRetry.gameObject.SetActive(false);

		if(nTimeOver) {
			m_UIGameOver.gameObject.SetActive(false);
			m_UITimeOver.gameObject.SetActive(true);
		}
		else
		{
			m_UIGameOver.gameObject.SetActive(true);
			m_UITimeOver.gameObject.SetActive(false);
		}
    }
    public void OnClick_GetResult() {
        // An active network label means UpdatePoint is still running, so repeated clicks are
        // ignored until it hides the label again.
        if (!m_UINetwork.gameObject.activeSelf)
        {
            m_UINetworkRetry.gameObject.SetActive(false);
            m_UINetwork.gameObject.SetActive(true);
            m_UIGameOver.gameObject.SetActive(false);
			m_UITimeOver.gameObject.SetActive(false);
            StartCoroutine(UpdatePoint(m_Win));
        }
    }

    public void OnClick_GoMain() {
        gameObject.SetActive(false);
        m_POPPvP.OnClick_Go_Main();
    }

    public void Init(page_pvp nPOPPvP) {
        m_POPPvP = nPOPPvP;
        m_POP         = transform.GetComponent<pop_motion>();

        m_UIGameOver  = transform.Find("game_over").GetComponent<UISprite>();
		m_UITimeOver = transform.Find("time_over").GetComponent<UISprite>();
        m_UINetwork         = transform.Find("network").GetComponent<UILabel>();
        m_UINetworkRetry = transform.Find("network_retry").GetComponent<UILabel>();

        m_POPFinish = transform.Find("pop_ranking_finish").GetComponent<pop_motion>();
        m_POPResult = transform.Find("pop_result").GetComponent<pop_motion>();
        m_POPResultResult = m_POPResult.transform.Find("result").GetComponent<UILabel>();
        m_POPResultResultEffect = m_POPResultResult.transform.Find("effect").GetComponent<UISprite>();
        m_POPResultPoint = m_POPResult.transform.Find("point").GetComponent<UILabel>();
        m_POPResultRanking = m_POPResult.transform.Find("ranking").GetComponent<UILabel>();
        m_POPResultLoseTip = m_POPResult.transform.Find("lose_tip").GetComponent<UILabel>();
    }
    
    /*===============================================================
        NETWORK
    ===============================================================*/
    private IEnumerator UpdatePoint(bool nWin) {
        // The server takes a win flag and a lose flag, each "OK" or "NO"; a loss swaps them to NO
        // and OK.
        string tWin = "OK";
        string tLose = "NO";
        if(!nWin) {
            tWin = "NO"; tLose = "OK";
        }

        string tPacket = pop_pvp.Network_GetRankingPointFrom(DEF.gRankingID, tWin, tLose);
        // A WAIT reply only plays the finish popup and leaves the stored points untouched; any
        // reply that is neither WAIT nor OK shows the retry label instead.
        if (tPacket.StartsWith("WAIT")) {
            m_POPFinish.Play();
        } else if(tPacket.StartsWith("OK")) {
            tPacket = tPacket.Replace("OK", string.Empty);

            // Old values are read from the shared fields before they are overwritten below. A
            // point total of exactly 100 shows the total player count as the ranking, so with
            // gMyPoint "100" and gMyTotal "900" the old ranking reads 900.
            long tOldPoint = int.Parse(pop_pvp.gMyPoint);
            long tOldRanking = int.Parse(pop_pvp.gMyRanking);
            if(tOldPoint == 100) { tOldRanking = int.Parse(pop_pvp.gMyTotal); }

            // With the OK prefix removed the reply begins with a separator, so index 0 is empty
            // and fields 1 to 5 are win, lose, point, ranking and total; for example
            // "OK$10$4$1230$57$900" gives point 1230 and ranking 57.
            string[] tList = tPacket.Split('$');

            pop_pvp.gMyWin = tList[1];
            pop_pvp.gMyLose = tList[2];
            pop_pvp.gMyPoint = tList[3];
            pop_pvp.gMyRanking = tList[4];
            pop_pvp.gMyTotal = tList[5];

            long tNewPoint = int.Parse(pop_pvp.gMyPoint);
            long tNewRanking = int.Parse(pop_pvp.gMyRanking);
            if(tNewPoint == 100) { tNewRanking = int.Parse(pop_pvp.gMyTotal); }
            
            m_POPResult.Play();
            if(nWin) {
                m_TempStr.Remove(0, m_TempStr.Length);
                // Builds e.g. "1200P > [ffdd00]1230P (+30)" from old 1200 and new 1230; the
                // bracket code is a colour tag read by the label.
                m_TempStr.Append(tOldPoint.ToString());
                m_TempStr.Append("P > [ffdd00]");
                m_TempStr.Append(tNewPoint.ToString());
                m_TempStr.Append("P");
                m_TempStr.Append(" (+");
                m_TempStr.Append((tNewPoint - tOldPoint).ToString());
                m_TempStr.Append(")");
                m_POPResultPoint.text = m_TempStr.ToString();

                m_TempStr.Remove(0, m_TempStr.Length);
                m_TempStr.Append(tOldRanking.ToString());
                m_TempStr.Append("위 > [ffdd00]");
                m_TempStr.Append(tNewRanking.ToString());
                m_TempStr.Append("위");
                m_POPResultRanking.text = m_TempStr.ToString();

                m_POPResultResult.text = "[ffdd00]WIN";
                m_POPResultResultEffect.gameObject.SetActive(true);

                // Only a win clears the stored opponent ID.
                DEF.gOtherID = string.Empty;
                m_POPResultLoseTip.gameObject.SetActive(false);
            } else {
                // The loss line subtracts new from old, so a drop from 1200 to 1180 reads "(-20)"
                // in red.
                m_TempStr.Remove(0, m_TempStr.Length);
                m_TempStr.Append(tOldPoint.ToString());
                m_TempStr.Append("P > [ff0000]");
                m_TempStr.Append(tNewPoint.ToString());
                m_TempStr.Append("P (-");
                m_TempStr.Append((tOldPoint - tNewPoint).ToString());
                m_TempStr.Append(")");
                m_POPResultPoint.text = m_TempStr.ToString();

                m_TempStr.Remove(0, m_TempStr.Length);
                m_TempStr.Append(tOldRanking.ToString());
                m_TempStr.Append("위 > [ff0000]");
                m_TempStr.Append(tNewRanking.ToString());
                m_TempStr.Append("위");
                m_POPResultRanking.text = m_TempStr.ToString();

                m_POPResultResult.text = "[ff0000]LOSE";
                m_POPResultResultEffect.gameObject.SetActive(false);
                m_POPResultLoseTip.gameObject.SetActive(true);
            }

            // After any OK reply the PvP refresh counter is reset and settings are written through
            // both save calls.
            DEF.gRefreshPVP = 0;
            DEF.SAVE();
            DEF.SAVE_NOW();
        } else {
            m_UINetworkRetry.gameObject.SetActive(true);
        }

        // Hidden for every reply kind, which also re-enables OnClick_GetResult after a WAIT or
        // failed reply.
        m_UINetwork.gameObject.SetActive(false);
        yield return null;
    }
}
