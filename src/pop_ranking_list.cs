/*
 * Shows the ranking leaderboard for the saved ranking ID: a block check against the server, then a
 * list request whose reply fills up to 101 prebuilt rows and the player's own ranking line. Init
 * must run first to clone the row template and cache the labels. Open either starts ShowNetworkPOP
 * or, without a usable ID, sends the player to pop_ranking_id, which calls Open again after
 * registering. The list version returned by the server is kept between opens and sent back with
 * the next request.
 */
using UnityEngine;
using System.Collections;

public class pop_ranking_list : MonoBehaviour {

    // Value
    private int m_TotalRanking = 0;
    private int m_MyRanking = 0;
    /// <summary>
    /// Starts at -1 and is replaced by the version in each full list reply.
    /// </summary>
    private int m_ListVersion = -1;
    private string[]               m_UserList;
    /// <summary>
    /// Fixed pool of 101 row instances created in Init; rows beyond the received list are refreshed
    /// with "0".
    /// </summary>
    private scroll_list_raking[] m_UIItem = new scroll_list_raking[101];

    public  UILabel m_UIRankingInfo;

    // Class
    private pop_motion                  m_UIPOP;
    private UIScrollView                m_UIScroll;
    private UIGrid                      m_UIGrid;

    private UILabel                     m_UIMyTotal;
    private UILabel                     m_UIMyNum;
    private UILabel                     m_UIMyStage;
    private UILabel                     m_UIMyID;
    private UISprite                    m_UIMyGrade;

    private UILabel                     m_UIPOPNetwork;
    private UILabel                     m_UIPOPNetworkRetry;
    
    public  pop_ranking_id              m_POPRankingID;
    public GameObject m_UIPOPCheat;
    

    public void Open() {
        // Everything is hidden first, so the path without a usable ID leaves this popup closed.
        gameObject.SetActive(false);

        m_UIPOP.gameObject.SetActive(false);
        m_UIPOPNetworkRetry.gameObject.SetActive(false);
        m_UIPOPNetwork.gameObject.SetActive(false);

        if(DEF.gRankingID.Length >= 3) {
            // The object is activated before StartCoroutine because Unity does not start
            // coroutines on an inactive GameObject.
            gameObject.SetActive(true);
            m_UIPOP.gameObject.SetActive(false);
            m_UIPOPNetworkRetry.gameObject.SetActive(false);
            m_UIPOPNetwork.gameObject.SetActive(true);
            StartCoroutine(ShowNetworkPOP());
        } else {
            m_POPRankingID.Open_popNeed();
        }
    }
    
    private IEnumerator ShowNetworkPOP()
    {
        yield return new WaitForSeconds(0.1f);

        WWWForm form;
        WWW www;

        // Check Block
        form = new WWWForm();
        form.AddField("page", "sc_check_block");
        form.AddField("id", DEF.gRankingID);
        form.AddField("tel", DEF.gInfo_TEL);
        www = new WWW("http://game-server.example/sc_robin_gate", form);
        while (!www.isDone) ;
        if (www.error == null)
        {
            // A BLOCK reply shows the cheat notice and an error reply shows the retry label; the
            // list step below runs only while both of these stay hidden.
            if (www.text == "BLOCK")
            {
                m_UIPOPCheat.gameObject.SetActive(true);
                yield return null;
            }
        }
        else
        {
            m_UIPOPNetwork.gameObject.SetActive(false);
            m_UIPOPNetworkRetry.gameObject.SetActive(true);
            yield return null;
        }

        // List
        if (!m_UIPOPNetworkRetry.gameObject.activeSelf && !m_UIPOPCheat.gameObject.activeSelf)
        {
            form = new WWWForm();
            form.AddField("page", "sc_ranking_send_ver2");
            form.AddField("id", DEF.gRankingID);
            form.AddField("market", RootInit.MARKET);
            form.AddField("language", RootInit.LANGUAGE);
            form.AddField("best", DEF.HeroBestHeroMode.ToString());
            // Sends the cached list version for the server to compare against.
            form.AddField("version", m_ListVersion.ToString());

            www = new WWW("http://game-server.example/sc_robin_gate", form);
            while (!www.isDone);
            if (www.error == null)
            {
            // A reply not starting with OK is a full list in the form version$total$myRank$users,
            // with users separated by '#'. An OK reply has the form OK$myRank$total, with rank and
            // total in swapped order, and leaves the rows as they were.
            if(!www.text.StartsWith("OK")) {
                string[] tList = www.text.Split('$');
                m_ListVersion   = int.Parse(tList[0]);
                m_TotalRanking = int.Parse(tList[1]);
                m_MyRanking     = int.Parse(tList[2]);
                m_UserList      = tList[3].Split('#');

                m_UIScroll.ResetPosition();
                m_UIGrid.Reposition();

                // With three users, rows 0 to 2 get their entries and rows 3 to 100 get "0".
                for(int i=0; i<m_UIItem.Length; i++) {
                    if(m_UserList.Length > i) { m_UIItem[i].Refresh(m_UserList[i]);
                    } else { m_UIItem[i].Refresh("0");
                    }
                }
            } else {
                Debug.Log("+ = + = + = + = + = + List Version is down so List Not Changed + = + = + = + = + = +");
                string[] tValueList = www.text.Split('$');
                m_MyRanking = int.Parse(tValueList[1]);
                m_TotalRanking = int.Parse(tValueList[2]);
            }
            
                m_UIScroll.ResetPosition();
                m_UIGrid.Reposition();

                // My Ranking
                m_UIMyStage.text    = DEF.HeroBestHeroMode.ToString();
                m_UIMyGrade.spriteName = DEF_Balancing.getGradeSprite(DEF.Grade(DEF.HeroBestHeroMode));

                
                // Text entries 13 and 12 are templates whose [%] marker is replaced by the number,
                // e.g. a rank of 57 is put where [%] stood.
                m_UIMyTotal.text    = RootGlobal.TEXT[13].Replace("[%]", m_TotalRanking.ToString());
                m_UIMyID.text       = DEF.gRankingID;
                m_UIMyNum.text      = RootGlobal.TEXT[12].Replace("[%]", m_MyRanking.ToString());
                m_UIRankingInfo.text = RootGlobal.TEXT[12].Replace("[%]", m_MyRanking.ToString());

                // The rank is cached and saved so Init can show it on the next start before any
                // request.
                DEF.gRanking = m_MyRanking;
                DEF.SAVE();
            } else {
                m_UIPOPNetwork.gameObject.SetActive(false);
                m_UIPOPNetworkRetry.gameObject.SetActive(true);
                yield return null;
            }

            m_UIPOPNetwork.gameObject.SetActive(false);
            m_UIPOP.Play();
        }
        yield return null;
    }
    public void OnClick_Close() {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Clones the template row 101 times under the same grid parent, numbering each by its index,
    /// then hides the template so only the clones are filled.
    /// </summary>
    public void Init() {
        m_UIPOP                 = transform.Find("pop").GetComponent<pop_motion>();
        m_UIScroll              = transform.Find("pop").Find("Scroll View").GetComponent<UIScrollView>();
        m_UIGrid                = m_UIScroll.transform.Find("Grid").GetComponent<UIGrid>();
        scroll_list_raking    _UILineNum      = m_UIGrid.transform.Find("scroll_list_raking").GetComponent<scroll_list_raking>();
        for(int i = 0; i < m_UIItem.Length; i++) {
            m_UIItem[i]                 = Instantiate(_UILineNum, _UILineNum.transform.position, Quaternion.identity) as scroll_list_raking;
            m_UIItem[i].transform.parent    = _UILineNum.transform.parent;
            // Reparenting through transform.parent keeps the world scale, so the local scale is
            // set back to one.
            m_UIItem[i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            m_UIItem[i].gameObject.SetActive(false);
            m_UIItem[i].Init(i);
        }
        _UILineNum.gameObject.SetActive(false);

        m_UIMyNum               = transform.Find("pop").Find("my_ranking").Find("no").GetComponent<UILabel>();
        m_UIMyStage             = transform.Find("pop").Find("my_ranking").Find("stage").GetComponent<UILabel>();
        m_UIMyID                = transform.Find("pop").Find("my_ranking").Find("id").GetComponent<UILabel>();
        m_UIMyGrade             = transform.Find("pop").Find("my_ranking").Find("grade").GetComponent<UISprite>();
        m_UIMyTotal             = transform.Find("pop").Find("my_ranking").Find("total").GetComponent<UILabel>();

        m_UIPOPNetwork          = transform.Find("pop_network").GetComponent<UILabel>();
        m_UIPOPNetworkRetry     = transform.Find("pop_network_retry").GetComponent<UILabel>();

        // A positive saved rank fills both rank labels right away; zero or less leaves them
        // unchanged.
        if(DEF.gRanking > 0) { 
            m_UIMyNum.text      =  RootGlobal.TEXT[12].Replace("[%]", DEF.gRanking.ToString());
            m_UIRankingInfo.text = RootGlobal.TEXT[12].Replace("[%]", DEF.gRanking.ToString());
        }
        m_UIMyID.text = DEF.gRankingID;
    }
}
