/*
 * Runs the title screen. It blinks the touch prompt, shows the version name once it is known, and
 * resets the hero costume once the spine component becomes active. A touch after enough frames
 * hides the intro, goes to the main page and starts loading.
 */
using UnityEngine;

public class page_intro : MonoBehaviour
{
    RootInit m_RootInit;
    GameObject m_TextTouch;

    HeroSpine m_HeroSpine;

    UILabel m_UIVer;

    public pop_loading m_POPLoading;
    public pop_ranking_list m_POPRanking;

    public pop_motion m_POPLoadingTip;

    int m_Frame = 0;
    float m_TipFrame = 0;
    bool m_SpineInit = false;

    System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder();
    Vector3 m_TempVec = new Vector3();

    public void Init(RootInit nRootInit)
    {
        m_RootInit = nRootInit;
        m_UIVer = transform.Find("version").GetComponent<UILabel>();
        m_TextTouch = transform.Find("touch_text").gameObject;

        m_HeroSpine = transform.Find("HeroSpine").GetComponent<HeroSpine>();
        m_HeroSpine.InitJustIntro();
    }


    public void OnClick_Touch()
    {
        // Touches during the first 50 fixed frames are ignored.
        if (m_Frame > 50) 
        {
            gameObject.SetActive(false);
            m_RootInit.GoMain(false, false, false);
            m_POPLoading.Play();

            MyFirebase.Setting();
        }
    }

    void FixedUpdate()
    {
        LoadSpine();

        m_Frame++;
        // The prompt is visible for 15 of every 20 frames.
        if (m_Frame%20 < 15)
        {
            m_TextTouch.gameObject.SetActive(true);
        }
        else
        {
            m_TextTouch.gameObject.SetActive(false); 
        }

        if (DEF.gInfo_VerName.Length > 0)
        {
            // The StringBuilder is cleared and reused each frame.
            m_TempStr.Remove(0, m_TempStr.Length);
            m_TempStr.Append("ver ");
            m_TempStr.Append(DEF.gInfo_VerName);
            m_UIVer.text = m_TempStr.ToString();
        }

    }

    void LoadSpine()
    {
        // Runs only once, on the first tick where the spine component exists and is active and
        // enabled.
        if (m_SpineInit == false && m_HeroSpine.GetSpine() != null && m_HeroSpine.GetSpine().isActiveAndEnabled == true)
        {
            m_SpineInit = true;

            m_HeroSpine.ResetCostume();
        }
    }

}
