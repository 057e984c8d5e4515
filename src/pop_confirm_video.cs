/*
 * Confirms an auto run of m_Count, started either plainly or with a doubled reward after a Unity
 * Ads video. Init links the stage-select popup. Open shows the first label and hides the second. A
 * finished video is signalled through the static gViedoReward flag, which FixedUpdate clears while
 * it swaps the labels. Both start handlers set pop_stage_select statics, call CheckStartAuto,
 * close the popup and log to Firebase.
 */
using UnityEngine;
using ScottGarland;

public class pop_confirm_video : MonoBehaviour 
{
    /// <summary>
    /// Static, so code outside this object can raise it. FixedUpdate clears it as it swaps the
    /// labels, so each raise is acted on once.
    /// </summary>
    public static bool gViedoReward = false;
    
    private int m_Count = 0;

    private pop_stage_select m_POPStageSelect = null;
    private pop_motion m_POP = null;
    private UILabel m_UIFirst = null;
    private UILabel m_UISecond = null;
    
    public void Open(int nCount)
    {
        this.m_POP.Play();
        this.m_Count = nCount;
        this.m_UIFirst.gameObject.SetActive(true);
        this.m_UISecond.gameObject.SetActive(false);
    }
    public void OnClick_Close()
    {
        this.gameObject.SetActive(false);
    }
    public void OnClick_Video()
    {
        MyUnityADS.ShowUnityAds(MyUnityADS.FROM.AUTO);
    }
    public void OnClick_JustStart()
    {
        // gDouble is 0 for the plain start and 2 for the doubled start.
        pop_stage_select.gDouble = 0;
        this.m_POPStageSelect.CheckStartAuto(0, this.m_Count);
        pop_stage_select.gAutoSort = this.m_Count;
        if (this.m_Count == 50)
        {
        }
        else if (this.m_Count == 500)
        {
            // Only a count of 500 takes 10 from DEF.gAuto50Count; counts of 50 and 1000 change
            // nothing here.
            DEF.gAuto50Count -= 10;
        }
        else if (this.m_Count == 1000)
        {
        }
        this.OnClick_Close();

        MyFirebase.Log("Auto_Free", "{\"STAGE_AUTO\":\"" + DEF.HeroBestHeroMode + "\"}");
    }
    public void OnClick_DoubleStart()
    {
        pop_stage_select.gDouble = 2;
        this.m_POPStageSelect.CheckStartAuto(0, this.m_Count);
        pop_stage_select.gAutoSort = this.m_Count;
        if (this.m_Count == 50)
        {
        }
        else if (this.m_Count == 500)
        {
            DEF.gAuto50Count -= 10;
        }
        else if (this.m_Count == 1000)
        {
        }
        this.OnClick_Close();
        
        MyFirebase.Log("Auto_Free_Video", "{\"STAGE_AUTO\":\"" + DEF.HeroBestHeroMode + "\"}");
    }

    public void Init(pop_stage_select nPOPStageSelect)
    {
        this.m_POPStageSelect = nPOPStageSelect;
        this.m_POP = transform.GetComponent<pop_motion>();
        this.m_UIFirst = transform.Find("first").GetComponent<UILabel>();
        this.m_UISecond = transform.Find("second").GetComponent<UILabel>();
    }
    private void FixedUpdate()
    {
        if (pop_confirm_video.gViedoReward)
        {
            pop_confirm_video.gViedoReward = false;
            this.m_UIFirst.gameObject.SetActive(false);
            this.m_UISecond.gameObject.SetActive(true);
        }
    }
}
