/*
 * Loading overlay: Play shows it, stops the sound and starts the network loading motion. The first
 * fixed update posts device, account and purchase totals to a server once. After half a second the
 * panel fades out over eleven fixed updates, then hides itself and the motion and plays the sound
 * again. A reply of "BLOCK" opens the cheat popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using LitJson;

public class pop_loading : MonoBehaviour
{
    public MySound m_Sound;
    public GameObject m_UIPOPCheat;
    public pop_network_loading m_POPMotion;

    //Cloud
    bool m_SendUserInfo = false;
    
    int m_Timer = 0;
    float m_Frame;
    UIPanel m_UIPOP;
	public void Play()
    {
        this.gameObject.SetActive(true);
        m_UIPOP = transform.GetComponent<UIPanel>();
        // Cleared so that each Play sends user data once more.
        m_SendUserInfo = false;
        m_Timer = 0;
        m_Frame = 0f;
        m_Sound.Stop();
        m_POPMotion.Load();
    }


    void FixedUpdate ()
    {
        SendUserData();
        m_Frame += Time.deltaTime;

		// m_Frame is not reset between steps, so once past 0.5 seconds a fade step runs on every fixed update.
		if(m_Frame > 0.5f){
            // m_Timer 0 gives alpha 1.0 and 10 gives 0.0; the popup closes when it reaches 11.
            m_UIPOP.alpha = (10 - m_Timer) * 0.1f;
            m_Timer ++;
            if(m_Timer > 10){
                this.gameObject.SetActive(false);
                m_POPMotion.gameObject.SetActive(false);
                m_Sound.Play();
            }
        }
	}

    
    void SendUserData()
    {
        if (m_SendUserInfo == false)
        {
            m_SendUserInfo = true;

            WWWForm tForm = new WWWForm();
            // pass parameters in the form
            tForm.AddField("page", "sc_userdata");
            tForm.AddField("tel", DEF.gInfo_TEL);
            tForm.AddField("id", DEF.gRankingID);
            tForm.AddField("package", DEF.gInfo_Package);
            tForm.AddField("cloud", DEF.gCloudID);
            tForm.AddField("mail", DEF.gGooglePlayMail);
            tForm.AddField("versioncode", DEF.gInfo_VerCode);
            tForm.AddField("market", RootInit.MARKET);
            tForm.AddField("language", RootInit.LANGUAGE);


            tForm.AddField("cash", DEF.gTotalCash.ToString());
            tForm.AddField("gold", DEF.gTotalGold.ToString());
            tForm.AddField("best", DEF.HeroBestHeroMode.ToString());
            tForm.AddField("puchase", DEF.gPuchaseTotal.ToString());


            WWW tURL = new WWW("http://gate.example/user_gate", tForm);
            StartCoroutine(GetServerState(tURL));
            }
    }

    IEnumerator GetServerState(WWW www)
    {
        // The reply is only handled while this object stays active, because deactivating a
        // GameObject stops its coroutines.
        yield return www;

        if (www.error == null)
        {
            if(www.text == "BLOCK"){
                m_UIPOPCheat.gameObject.SetActive(true);
                Debug.Log("SEND USERDATA BLOCK"); 
            }else{
                Debug.Log("SEND USERDATA SUCCESS"); 
            }
            
        }
        else
        {
            // Any network error is only logged, and loading goes on.
            DEF.DEBUG("SEND USERDATA ERROR !!!!!!!!!!!!!!! : " + www.error);
        }
        yield return null;
    }
}
