/*
 * Level-up popup: Open raises DEF.LevelPoint and shows the level and points, then FixedUpdate
 * closes it and tells page_stage about one second later.
 */
using UnityEngine;


public class pop_level_up : MonoBehaviour
{
    float m_Timer;
    page_stage m_PageStage;
    pop_motion m_UIPOP;
    UILabel m_UILevel;
    UILabel m_UILevelPoint;
    

    public void Open()
    {
        m_UIPOP.Play();
        // Starting at 1 rather than 0 both enables the timer and means closing at 2 takes about
        // one second.
        m_Timer = 1.0f;
        DEF.LevelPoint ++;
        m_UILevel.text = DEF.LEVEL().ToString();
        m_UILevelPoint.text = DEF.LevelPoint.ToString(); 

    }


    public void LevelUP()
    {
        this.gameObject.SetActive(false);
        m_PageStage.EndLevelUP();
    }


    public void Init(page_stage nPageStage)
    {
        m_PageStage = nPageStage;
        m_UIPOP = this.GetComponent<pop_motion>();
        m_UILevel = transform.Find("level").GetComponent<UILabel>();
        m_UILevelPoint = transform.Find("point").GetComponent<UILabel>();
    }
	

	void FixedUpdate ()
    {
		if(m_Timer > 0.0f){
            m_Timer += Time.deltaTime;
            if(m_Timer > 2.0f){
                LevelUP();
            }
        }
	}
}
