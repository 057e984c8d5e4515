/*
 * Shows one gift entry of a gift popup and claims it from the game server. The popup calls Init
 * once to bind the child widgets, then Refresh with a '#'-separated record that fills the icon,
 * amount and text and decides which claim button appears. A click posts a form and starts a
 * coroutine that waits for the reply. GetGiftFinal then credits the reward using the fields
 * Refresh stored, replaces DEF.gGiftList, saves, and asks the popup to rebuild its list.
 * m_TouchGet blocks a second request until the coroutine ends, and FixedUpdate ticks the countdown
 * shown on the claim-all button.
 */
using UnityEngine;
using System;
using System.Collections;

public class scroll_item_gift : MonoBehaviour {
    /// <summary>
    /// Set when this row starts a claim request and cleared when its coroutine finishes, so
    /// repeated clicks on the row send only one request at a time.
    /// </summary>
    private bool                m_TouchGet;
    private int                 m_Index;
    
    /// <summary>
    /// Parsed from the record by Refresh and read later by the claim path, so Refresh must have run
    /// before any click.
    /// </summary>
    private int                 m_GiftIndex;
    private string              m_GiftSort;
    private long                m_GiftCount;
    private long                m_GiftTime;
    
    private UISprite            m_UIIconCash;
    private UISprite            m_UIIconGold;
    private UISprite            m_UIIconTicket;
    private UILabel             m_UICount;
    private UILabel             m_UIText;
    private pop_gift            m_POPGift;
    private UISprite            m_UIButton;
    private UISprite            m_UIButtonALL;
    private UILabel             m_UITime;
    private string[]            m_List;
    
    /// <summary>
    /// Seconds added up by FixedUpdate; it is reset after passing 1, so the countdown refreshes
    /// about once a second.
    /// </summary>
    private float               m_Frame;
    private string              m_StrTime;
	private System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder();

    /// <summary>
    /// Rows whose m_Index is nMax or higher are hidden and skip parsing. Field 0 is the gift index
    /// sent to the server, 1 the kind, 2 the amount and 3 the display text. Field 4 is an end time,
    /// read only for kinds ending in '_'. With kind 'coin_' the gold icon and the claim-all button
    /// are shown; with 'cash' the cash icon and the single claim button are shown.
    /// </summary>
    public void Refresh(int nMax, string nInfo)
    {
        if (m_Index < nMax) {
            this.gameObject.SetActive(true);
        }
        else {
            this.gameObject.SetActive(false);
            return;
        }
        string [] strSprit = nInfo.Split('#');
        // All three icons are hidden first, so only the one matching the kind prefix ends up
        // visible.
        m_UIIconCash.gameObject.SetActive(false);
        m_UIIconGold.gameObject.SetActive(false);
        m_UIIconTicket.gameObject.SetActive(false);

        m_GiftIndex = int.Parse(strSprit[0]);
        m_GiftSort  = strSprit[1];
        m_GiftCount = long.Parse(strSprit[2]);

        if (m_GiftSort.StartsWith("cash")) {
            m_UIIconCash.gameObject.SetActive(true);
            m_UICount.text = m_GiftCount.ToString();
        }
        else if (m_GiftSort.StartsWith("coin")) {
            m_UIIconGold.gameObject.SetActive(true);
            m_UICount.text = m_GiftCount.ToString();
        }
        else if (m_GiftSort.StartsWith("ticket")) {
            m_UIIconTicket.gameObject.SetActive(true);
            m_UICount.text = m_GiftCount.ToString();
        }
        else {
            // An unknown kind hides the row, but the code below still runs and sets the buttons
            // and text.
            this.gameObject.SetActive(false);
        }

        m_UIButton.gameObject.SetActive(false);
        m_UIButtonALL.gameObject.SetActive(false);
        // A trailing '_' marks a timed gift. Field 4 must be present, and UpdateTime is called at
        // once so the label is filled without waiting a second.
        if (m_GiftSort.EndsWith("_")) {
            m_GiftTime = long.Parse(strSprit[4]);
            m_UIButtonALL.gameObject.SetActive(true);
            m_StrTime   = RootGlobal.GetIngTimeFormat(m_GiftTime - DEF.gServerTime);
            UpdateTime();
        }
        else {
            m_UIButton.gameObject.SetActive(true);
        }
        m_UIText.text = strSprit[3];
    }
    /// <summary>
    /// Sends page, player id and the gift index from the last Refresh; GetGift handles the reply.
    /// </summary>
    public void OnClick_Get()
    {
        if (m_TouchGet == false) {
            m_TouchGet = true;

            WWWForm formData = new WWWForm();
            formData.AddField("page", "sc_gift_client_get2");
            formData.AddField("id", DEF.gRankingID);   
            formData.AddField("index", m_GiftIndex);
            WWW www = new WWW("http://game-server.example/gate", formData);
            StartCoroutine (GetGift(www));
        }
    }
    private IEnumerator GetGift(WWW www)
    {
        // The popup is told a request is running before the coroutine waits on the reply.
        m_POPGift.NetworkStart();
        yield return www;
        if(www.error == null)
        {
            while(!www.isDone) {}
            DEF.DEBUG("[" + www.text + "]");

            string strResult = System.Text.Encoding.UTF8.GetString(www.bytes);
            // A reply starting with 'fail$' carries the server's current gift list after the
            // marker, and the pieces after each '$' are joined back without the separators. For
            // 'fail$@a@b' the list becomes '@a@b'. Splitting that on '@' gives three pieces, so
            // the count is 2, because each entry starts with '@'.
            if (strResult.StartsWith("fail$")) {
                string[] strResultSplit = strResult.Split('$');
                DEF.gGiftList = string.Empty;
                for ( int i = 1 ; i < strResultSplit.Length; i++ ) {
                    DEF.gGiftList += strResultSplit[i];
                }
                pop_gift.gGiftCount = DEF.gGiftList.Split('@').Length - 1;
                m_POPGift.RefreshList();
                m_POPGift.NetworkError();
            }
            else {
                // Any other successful reply is taken as the new gift list, and the reward is
                // credited.
                GetGiftFinal(strResult);
                m_POPGift.NetworkEnd();
            }
        }
        else {
            DEF.DEBUG("[" + www.error + "]");
            m_POPGift.NetworkError();
        }
        // Cleared on every path, success or error, so the row accepts clicks again.
        m_TouchGet = false;
        yield return null;
    }

    /// <summary>
    /// Same request as OnClick_Get with a different page value; GetGift_All handles the reply.
    /// </summary>
    public void OnClick_Get_All()
    {
        if (m_TouchGet == false) {
            m_TouchGet = true;

            WWWForm formData = new WWWForm();
            formData.AddField("page", "sc_gift_client_get_all2");
            formData.AddField("id", DEF.gRankingID);
            formData.AddField("index", m_GiftIndex);
            WWW www = new WWW("http://game-server.example/gate", formData);
            StartCoroutine (GetGift_All(www));
        }
    }
    private IEnumerator GetGift_All(WWW www)
    {
        m_POPGift.NetworkStart();
        yield return www;
        if(www.error == null)
        {
            string strResult = System.Text.Encoding.UTF8.GetString(www.bytes);
            // Otherwise the reply is matched against the gift index (field 0) of each entry in the
            // local list.
            if (strResult.Equals("ALREADY_GET")) {
                m_POPGift.NetworkError();
            }
            else {
                bool bGet = false;
                m_List = DEF.gGiftList.Split('@');
                // Every entry that does not match is appended back with its '@' prefix, so the
                // rebuilt string keeps the '@entry@entry' form. For the list '@5#coin#10@7#cash#2'
                // and the reply '7', bGet is set and the result is '@5#coin#10'.
                m_TempStr.Remove(0, m_TempStr.Length);
                
                for (int i = 0; i < m_List.Length; i++) {
                    if (m_List[i].Length > 0) {
                        if (m_List[i].Split('#')[0] == strResult) {
                            bGet = true;
                        }
                        else {
                            m_TempStr.Append('@');
                            m_TempStr.Append(m_List[i]);
                        }
                    }
                }
                
                // When no entry matches, the list stays as it was and the popup gets neither
                // NetworkEnd nor NetworkError.
                if (bGet) {
                    GetGiftFinal(m_TempStr.ToString());
                    m_POPGift.NetworkEnd();
                }
            }
        }
        else {
            DEF.DEBUG("[" + www.error + "]");
            m_POPGift.NetworkError();
        }
        m_TouchGet = false;
        yield return null;
    }
    /// <summary>
    /// Credits the amount to the currency chosen by the kind prefix and opens the result popup with
    /// the amount in the matching cash, gold or ticket slot. The new list is stored and counted
    /// before SAVE, so the saved state no longer holds the claimed gift.
    /// </summary>
    private void GetGiftFinal(string nRefreshList)
    {
        if (m_GiftSort.StartsWith("cash")) {
            DEF.DEBUG("GET CASH [" + m_GiftCount.ToString() + "]");
            DEF.UseCashIAP(m_GiftCount);
            m_POPGift.OpenResult(m_GiftCount, 0, 0);
        }
        else if (m_GiftSort.StartsWith("coin")) {
            DEF.DEBUG("GET GOLD [" + m_GiftCount.ToString() + "]");
            DEF.UseGoldIAP(m_GiftCount);
            m_POPGift.OpenResult(0, m_GiftCount, 0);
        }
        else if (m_GiftSort.StartsWith("ticket")) {
            DEF.DEBUG("GET TICKET [" + m_GiftCount.ToString() + "]");
            DEF.HeroTicket += m_GiftCount;
            m_POPGift.OpenResult(0, 0, m_GiftCount);
        }
        else {
            this.gameObject.SetActive(false);
        }
                
        DEF.gGiftList = nRefreshList;
        pop_gift.gGiftCount = DEF.gGiftList.Split('@').Length - 1;
        DEF.SAVE();
        DEF.SAVE_NOW();
        m_POPGift.RefreshList();
    }

    /// <summary>
    /// Must run before Refresh, because every widget field is looked up here by child name. The
    /// time label sits under button_all.
    /// </summary>
    public void Init(pop_gift nPOPGift, int nIndex)
    {
        m_Index             = nIndex;
        m_POPGift           = nPOPGift;

        m_UIIconCash        = this.transform.Find("icon_cash").GetComponent<UISprite>();
        m_UIIconGold        = this.transform.Find("icon_gold").GetComponent<UISprite>();
        m_UIIconTicket      = this.transform.Find("icon_ticket").GetComponent<UISprite>();
        m_UICount           = this.transform.Find("count").GetComponent<UILabel>();
        m_UIText            = this.transform.Find("text").GetComponent<UILabel>();
        m_UIButton          = this.transform.Find("button").GetComponent<UISprite>();
		m_UIButtonALL       = this.transform.Find("button_all").GetComponent<UISprite>();
        m_UITime            = m_UIButtonALL.transform.Find("time").GetComponent<UILabel>();
    }
    void FixedUpdate()
    {
        m_Frame += Time.deltaTime;
        if (m_Frame > 1) {
            m_Frame = 0;
            UpdateTime();
        }
    }
    private void UpdateTime()
    {
        // Only timed gifts show button_all, so other rows skip the countdown. The difference from
        // server time is scaled by 0.001 and truncated, so a difference of 90500 becomes 90.
        if (m_UIButtonALL.gameObject.activeSelf) {
            m_StrTime = RootGlobal.GetIngTimeFormat((long)((m_GiftTime - DEF.gServerTime) * 0.001f));
            // A null text from the formatter hides the row.
            if (m_StrTime == null) {
                this.gameObject.SetActive(false);
            }
            else {
                m_UITime.text = m_StrTime;
            }
        }
    }
}
