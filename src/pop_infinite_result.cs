/*
 * Result popup for an infinite run: Open turns the distance into meters and artifact points,
 * updates the best and running totals, saves, and picks the OK or auto button. A three-second
 * countdown then closes it and reopens the dungeon setup.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;

public class pop_infinite_result : MonoBehaviour
{
    int m_Total = 0;
    public static int gPoint = 0;

    UILabel m_UINowTotal;
    UILabel m_UITotal;
    UILabel m_UIPoint;
    pop_motion   m_UIPOP;
    pop_infinite_dungeon m_POPDungeon;
    page_stage  m_PageStage;

    //auto
    UISprite m_UIButtonOK;
    UISprite m_UIButtonAuto;
    UILabel m_UIButtonAutoTime;
    float m_Frame = 0.0f;
    int m_RetryTime = 3;

    System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder();

    //hero
    ////////////
    public void Open(int nTotal)
    {
        // Integer division by 500, so 1250 becomes 2 m.
        m_Total = nTotal / 500;
        // The points come from the meters, not from the raw total.
        gPoint = DEF_Balancing_Artifact.RewardArtifactCount(m_Total);

        // The best is only ever raised.
        if(DEF.gBestInfinite < gPoint){
            DEF.gBestInfinite = gPoint;
        }
        
        // The distance is added to the running total before the labels are drawn, so the total label
        // already includes this run.
        DEF.gInfiniteIngTotal += m_Total;
        
        m_UIPOP.Play();
        m_TempStr.Remove(0, m_TempStr.Length);m_TempStr.Append(m_Total.ToString());m_TempStr.Append("m");
        m_UINowTotal.text = m_TempStr.ToString();
        m_TempStr.Remove(0, m_TempStr.Length);m_TempStr.Append(DEF.gInfiniteIngTotal.ToString());m_TempStr.Append("m");
        m_UITotal.text = m_TempStr.ToString();
        m_UIPoint.text = gPoint.ToString();
        // UseArtifact is called with the points before both saves run.
        DEF.UseArtifact(gPoint);

        DEF.SAVE();
        DEF.SAVE_NOW();


        m_Frame = 0.0f;
        // The countdown restarts on every Open.
        m_RetryTime = 3;
        
        if(pop_infinite_dungeon.gAuto){
            m_UIButtonOK.gameObject.SetActive(false);
            m_UIButtonAuto.gameObject.SetActive(true);            
        }else{
            m_UIButtonOK.gameObject.SetActive(true);
            m_UIButtonAuto.gameObject.SetActive(false);
        }

    }

    public void OnClick_OK()
    {
        pop_infinite_dungeon.gAuto = false;
        this.gameObject.SetActive(false);
        m_POPDungeon.OpenAfterResult();
    }


    public void Init(pop_infinite_dungeon nPOPDungeon, page_stage nPageStage)
    {
        m_UIPOP = this.GetComponent<pop_motion>();
        m_POPDungeon = nPOPDungeon;
        m_PageStage = nPageStage;
        m_UINowTotal = transform.Find("pop").Find("move").GetComponent<UILabel>();
        m_UITotal = transform.Find("pop").Find("move_total").GetComponent<UILabel>();
        m_UIPoint = transform.Find("pop").Find("point").GetComponent<UILabel>();

        m_UIButtonOK = transform.Find("pop").Find("button_ok").GetComponent<UISprite>();
        m_UIButtonAuto = transform.Find("pop").Find("button_auto").GetComponent<UISprite>();
        m_UIButtonAutoTime = m_UIButtonAuto.transform.Find("time").GetComponent<UILabel>();
    }




    void FixedUpdate ()
    {
        m_Frame += Time.deltaTime;
        if(m_Frame >= 1.0f){
            m_Frame = 0.0f;
            m_RetryTime --;
        }
        
        m_UIButtonAutoTime.text = m_RetryTime.ToString();
		if(m_RetryTime == 0){
            this.gameObject.SetActive(false);
            m_POPDungeon.OpenAfterResult();
            m_RetryTime = 3;
        }
	}
}
