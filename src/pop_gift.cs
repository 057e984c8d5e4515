/*
 * Shows the gift inbox popup. It asks the gift server for the player's gift list, parses the reply
 * into the shared DEF.gGiftList string, and fills a fixed pool of scroll items from it. Open
 * starts an asynchronous request through the GetGiftList coroutine, which shows the network
 * overlay until the reply arrives. ConnectGetInfo(true) instead blocks until the reply is in.
 * SetGiftInfo always ends in RefreshList, which also updates the gift-count icon, while OpenResult
 * shows a separate reward result panel.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Security;
using System.Security.Cryptography;


public class pop_gift : MonoBehaviour
{
    /// <summary>
    /// Static gift total that SetGiftInfo writes, so it is shared across instances.
    /// </summary>
    public static int gGiftCount = 0;

    public pop_ranking_id m_POPRankingID;
    public icon_gift m_UIGiftCount;

    pop_motion m_POP;

    GameObject m_UINetwork;
    UILabel m_UINetworkText;
    UISprite m_UINetworkClose;
    UILabel m_UIEmpty;
    UILabel m_UIResultCash;
    UILabel m_UIResultGold;
    UILabel m_UIResultTicket;

    UIScrollView m_UIScroll;
    UIGrid m_UIGrid;
    scroll_item_gift[] m_UIItem;

    pop_motion m_POPResult;

    string[] m_List;

    System.Text.StringBuilder          m_TempStr = new System.Text.StringBuilder();
    public void                     Open()
    {
        // Gifts are keyed by ranking ID, so with an empty ID the ranking-ID prompt opens instead
        // and no request is sent.
        if (DEF.gRankingID.Length < 1)
        {
            m_POPRankingID.Open_popNeed();
            return;
        }

        this.gameObject.SetActive(true);

        m_POP.Play();

        ConnectGetInfo(false);
    }

    public void ConnectGetInfo(bool nInit) {
        WWWForm tWWWForm = new WWWForm();
        tWWWForm.AddField("page", "sc_gift_client_info4");
        tWWWForm.AddField("id", DEF.gRankingID);

        // The init path sends ver -100 and the normal path sends ver 0; the server's reply to each
        // is handled by the same SetGiftInfo parser.
        if (nInit)
        {
            tWWWForm.AddField("ver", -100);
        }
        else
        {
            tWWWForm.AddField("ver", 0);
        }

        tWWWForm.AddField("market", RootInit.MARKET);
        tWWWForm.AddField("langauge", RootInit.LANGUAGE);

        WWW tWWW = new WWW("http://gift.example/sc_robin_gate", tWWWForm);

        // In init mode the call spins on isDone, so the caller's frame stalls until the reply
        // arrives, and SetGiftInfo runs only on a non-empty, error-free reply.
        if (nInit)
        {
            while (!tWWW.isDone)
            {
            }

            string tString = System.Text.Encoding.UTF8.GetString(tWWW.bytes);
            DEF.DEBUG("서버에서 주워 온 내용 출력 가즈아~~ : " + tString);

            if (tWWW.error == null)
            {
                if (tString.Length > 0)
                {
                    SetGiftInfo(tString);
                }
            }
        }
        else
        {
            StartCoroutine(GetGiftList(tWWW));
        }
    }

    /// <summary>
    /// Coroutine for the non-blocking path: it shows the in-progress overlay, waits for the
    /// request, then either hides the overlay and parses the packet, or switches the overlay to its
    /// error state with a close button.
    /// </summary>
    IEnumerator     GetGiftList(WWW www)
    {
        NetworkStart();
        yield return www;

        while (!www.isDone)
        {

        }

        string tPacket = System.Text.Encoding.UTF8.GetString(www.bytes);
        DEF.DEBUG("[" + tPacket + "]");

        if (www.error == null)
        {
            NetworkEnd();
            SetGiftInfo(tPacket);
        }
        else
        {
            DEF.DEBUG("ERROR [" + www.error + "]");

            NetworkError();
        }

        yield return null;
    }

    /// <summary>
    /// Packet forms: a reply starting with "empty" clears the list, "c_N" only sets the count (for
    /// example "c_3" gives 3 and leaves the list untouched), and anything else is taken as an
    /// '@'-separated list.
    /// </summary>
    private void SetGiftInfo(string nPacket)
    {
        //empty
        //c_0

        if (nPacket.StartsWith("empty"))
        {
            DEF.gGiftList = string.Empty;
        }
        else if (nPacket.StartsWith("c_"))
        {
            gGiftCount = int.Parse(nPacket.Replace("c_", string.Empty));
        }
        else
        {
            if (nPacket.Length == 0)
            {
                DEF.gGiftList = string.Empty;
                RefreshList();
                return;
            }

            try
            {
                // A reply beginning with '<' is ignored, so the previous list stays and is
                // redrawn.
                if (!nPacket.StartsWith("<"))
                {
                    DEF.gGiftList = nPacket;
                    m_List = nPacket.Split('@');

                    // The text before the first '@' is not a gift, so "x@a@b" splits into three
                    // parts and gives a count of 2.
                    gGiftCount = m_List.Length - 1;
                }
            }
            catch (Exception)
            {

            }
        }

        RefreshList();
    }

    /// <summary>
    /// Refreshes the gift-count icon before hiding so it reflects the latest parse.
    /// </summary>
    public void                         OnClick_Close()
    {
        m_UIGiftCount.Refresh();

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the visible list from DEF.gGiftList rather than m_List, so it also works after a
    /// reply that only updated the count.
    /// </summary>
    public void                         RefreshList()
    {
        m_UIEmpty.gameObject.SetActive(false);
        m_UIScroll.gameObject.SetActive(false);

        string[] tGiftList = DEF.gGiftList.Split('@');

        // An empty string splits into one element, so a cleared list lands here and shows the
        // empty label.
        if (tGiftList.Length <= 1)
        {
            m_UIEmpty.gameObject.SetActive(true);
        }
        else
        {
            m_UIScroll.gameObject.SetActive(true);

            for (int i = 0; i < this.m_UIItem.Length; i++)
            {
                this.m_UIItem[i].gameObject.SetActive(false);
            }

            // Entry i goes to item i-1, and at most the 20 pooled items are filled, so entries
            // beyond that are not shown; each item also receives the total entry count.
            for (int i = 1; i < tGiftList.Length && i - 1 < m_UIItem.Length; i++)
            {
                m_UIItem[i - 1].Refresh(tGiftList.Length - 1, tGiftList[i]);
            }

            this.m_UIScroll.ResetPosition();
            this.m_UIGrid.Reposition();
        }

        m_UIGiftCount.Refresh();
    }

    public void                     NetworkStart()
    {
        m_UINetwork.gameObject.SetActive(true);
        m_UINetworkText.text = RootGlobal.GetString(RootGlobal.TAG.ALERT_NETWORK_ING);
        m_UINetworkClose.gameObject.SetActive(false);
    }

    public void                     NetworkEnd()
    {
        m_UINetwork.gameObject.SetActive(false);
    }

    public void                     NetworkError()
    {
        m_UINetwork.gameObject.SetActive(true);
        m_UINetworkText.text = RootGlobal.GetString(RootGlobal.TAG.ALERT_NETWORK_ERROR);
        m_UINetworkClose.gameObject.SetActive(true);
    }


    /// <summary>
    /// Only one amount label is shown, checked in the order gold, cash, ticket. If all three are
    /// zero or less, the labels keep their earlier state and the panel still plays.
    /// </summary>
    public void OpenResult(long nCash, long nGold, long nTicket)
    {
        if (nGold > 0)
        {
            m_UIResultCash.gameObject.SetActive(false);
            m_UIResultGold.gameObject.SetActive(true);
            m_UIResultTicket.gameObject.SetActive(false);

            m_UIResultGold.text = nGold.ToString();
        }
        else if (nCash > 0)
        {
            m_UIResultCash.gameObject.SetActive(true);
            m_UIResultGold.gameObject.SetActive(false);
            m_UIResultTicket.gameObject.SetActive(false);

            m_UIResultCash.text = nCash.ToString();
        }
        else if (nTicket > 0)
        {
            m_UIResultCash.gameObject.SetActive(false);
            m_UIResultGold.gameObject.SetActive(false);
            m_UIResultTicket.gameObject.SetActive(true);

            m_UIResultTicket.text = nTicket.ToString();

        }

        m_POPResult.Play();
    }

    void                            Awake()
    {
        m_POP = transform.Find("pop").GetComponent<pop_motion>();
        m_POPResult = m_POP.transform.Find("pop_result").GetComponent<pop_motion>();
        m_UIEmpty = m_POP.transform.Find("empty").GetComponent<UILabel>();
        m_UIResultCash = m_POPResult.transform.Find("ruby").GetComponent<UILabel>();
        m_UIResultGold = m_POPResult.transform.Find("coin").GetComponent<UILabel>();
        m_UIResultTicket = m_POPResult.transform.Find("ticket").GetComponent<UILabel>();

        m_UIScroll = m_POP.transform.Find("Scroll View").GetComponent<UIScrollView>();
        m_UIGrid = m_UIScroll.transform.Find("Grid").GetComponent<UIGrid>();

        // The pool size of 20 caps how many gifts RefreshList can display.
        m_UIItem = new scroll_item_gift[20];

        // The scene's template item is cloned under its own parent and then hidden, so only the
        // clones appear in the grid, each told its index by Init.
        var tItem = m_UIGrid.transform.Find("scroll_item_gift").GetComponent<scroll_item_gift>();
        for (int i = 0; i < m_UIItem.Length; i++)
        {
            m_UIItem[i] = Instantiate(tItem, tItem.transform.position, Quaternion.identity);

            m_UIItem[i].transform.parent = tItem.transform.parent;
            m_UIItem[i].transform.localScale = new Vector3(1, 1, 1);
            m_UIItem[i].gameObject.SetActive(true);

            m_UIItem[i].Init(this, i);
        }

        tItem.gameObject.SetActive(false);

        m_UINetwork = m_POP.transform.Find("network").gameObject;
        m_UINetworkText = m_UINetwork.transform.Find("text").GetComponent<UILabel>();
        m_UINetworkClose = m_UINetwork.transform.Find("close").GetComponent<UISprite>();

    }

    private void                    Update()
    {
        // The back-key flag is consumed here; the popup closes only when the result panel is not
        // showing, so back does not dismiss the list behind it.
        if (DEF.gBACKKEY)
        {
            DEF.gBACKKEY = false;

            if (!m_POPResult.gameObject.activeSelf)
            {
                OnClick_Close();
            }
        }
    }

}
