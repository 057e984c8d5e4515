/*
 * Lets the player choose a ranking ID, checks it locally, registers it with the game server and
 * then hands control back to the ranking list. Awake resolves the widgets. Open_popNeed shows the
 * explanatory page, whose OK button switches to the ID entry page. OnClick_Make validates the
 * input and starts ShowNetworkPOP, which posts the ID and then reopens pop_ranking_list on every
 * outcome; that list's Open returns here if the saved ID is still shorter than three characters.
 */
using UnityEngine;
using System.Collections;

public class pop_ranking_id : MonoBehaviour {

    // Class
    private pop_motion m_UIPOP;
    private UISprite m_UIPOPID;
    private UISprite m_UIPOPNEED;
    private UIInput m_UIInput;
    private UILabel m_UINetwork;

    private pop_alert m_POPAlert;
    public pop_ranking_list m_POPRanking;
    public icon_gift        m_GiftIcon;

    public void Open_popNeed() {
        gameObject.SetActive(true);
        m_UIPOP.Play();
        m_UIPOPID.gameObject.SetActive(false);
        m_UIPOPNEED.gameObject.SetActive(true);
        MyGameCenter.Android_SetUserID();
    }
    public void OnClick_NeedPOP_OK() {
        Open_popID();
    }
    public void Open_popID() {
        m_UIPOP.Play();
        m_UIPOPID.gameObject.SetActive(true);
        m_UIPOPNEED.gameObject.SetActive(false);
    }
    public void OnClick_Close() {
        gameObject.SetActive(false);
    }
    public void OnClick_Make() {
        // IDs shorter than three characters are refused; three is the same minimum
        // pop_ranking_list.Open checks against the saved ID.
        if(m_UIInput.value.Length < 3) {
			m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_RANKING_ID_SHORT));
			return;
		}

        // The check runs on an uppercased copy, so a listed substring in any letter case is
        // refused, while the value sent later keeps the typed case.
        string tid = m_UIInput.value.ToUpper();
        if(tid.Contains("SEX") || tid.Contains("18") || tid.Contains("FUCK")) {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_DON_USE_ID));
            return;
        }
        m_UINetwork.gameObject.SetActive(true);
        StartCoroutine(ShowNetworkPOP());
    }
    
    private IEnumerator ShowNetworkPOP()
    {
        // The short wait lets the network label enabled by OnClick_Make show before the request
        // runs.
        yield return new WaitForSeconds(0.1f);

        WWWForm form = new WWWForm();
		form.AddField("page", "sc_ranking_makeid");
        form.AddField("rankid", m_UIInput.value);
        form.AddField("cloudid", DEF.gCloudID);
        form.AddField("stage", DEF.HeroBestHeroMode.ToString());
        
        WWW www = new WWW("http://game-server.example/sc_robin_gate", form); 
		while(!www.isDone);
        if (www.error == null) 
        {
            // Only the exact text SUCCESS stores and saves the ID; any other reply is reported as
            // an ID already taken.
            if(www.text == "SUCCESS") {
				m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_RANKING_ID_SUCCESS));
				DEF.gRankingID = m_UIInput.value;
                DEF.SAVE();
                MyIgaworks.SetUserID();
                OnClick_Close();
                m_GiftIcon.Refresh();
            } else {
                m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_RANKING_ID_EXIST));
            }
        } else {
			m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_NETWORK_ERROR));
        }

        // Runs after success and failure alike, so the list popup decides whether to come back
        // here.
        m_POPRanking.Open();

        m_UINetwork.gameObject.SetActive(false);
        yield return null;
    }
    void Awake() {
		m_POPAlert = GameObject.Find("RootInit").transform.Find("pop_alert").GetComponent<pop_alert>();
        m_UIPOP = transform.GetComponent<pop_motion>();
        m_UIPOPID = transform.Find("pop").GetComponent<UISprite>();
        m_UIPOPNEED = transform.Find("pop_need").GetComponent<UISprite>();
        m_UINetwork = transform.Find("pop_network").GetComponent<UILabel>();
        
        m_UIInput = m_UIPOPID.transform.Find("id").GetComponent<UIInput>();
    }

    /// <summary>
    /// Keeps only ASCII letters and digits among the first ten typed characters; the count includes
    /// dropped characters, so "a-b-c-d-e-fgh" becomes "abcde".
    /// </summary>
    public void onChangeInput()
    {
        string tSTR = m_UIInput.value;
        string tOut = string.Empty;
        int nCount = 0;
        foreach (char c in tSTR)
        {
            nCount++;

            if (nCount <= 10)
            {

                if (c >= 'a' && c <= 'z')
                {
                    tOut += c;
                }
                else if (c >= 'A' && c <= 'Z')
                {
                    tOut += c;
                }
                else if (c >= '0' && c <= '9')
                {
                    tOut += c;
                }
            }
        }
        
        m_UIInput.value = tOut;



    }
}
