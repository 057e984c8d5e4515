/*
 * Popup that raises a hero's star grade by spending that hero's color balls, starting at grade 5.
 * Open shows the next grade's preview and the balls owned against the balls needed.
 * OnClick_ColorUP checks the real grade and the ball count before spending and starting the hero
 * page's grade-up sequence. The spine preview is hidden while an alert is up, and FixedUpdate
 * shows it again once the alert closes.
 */
using UnityEngine;



public class pop_hero_colorup : MonoBehaviour
{
    int                             m_Hero;
    int                             m_NeedCount;

    UILabel                         m_UIName;
    Icon_star                       m_UIStar;

    page_hero                       m_PageHero;

    pop_motion                      m_UIPOP;

    public pop_alert                m_POPAlert;

    Spine.Unity.SkeletonAnimation   m_Spine;
    UILabel m_UICount;
    UISprite m_UIIcon;
    UILabel m_UIAlertText;

    System.Text.StringBuilder          m_TempStr = new System.Text.StringBuilder();
    public void                     Open(int nHero)
    {
        m_UIPOP.Play();

        m_Hero = nHero;

        m_UIName.text = DEF_Balancing_Hero.getHeroName(m_Hero);

        int tGrade = DEF_Balancing_Hero.getHero(m_Hero).STAR;
        // The grade is raised to at least 5 for display and lookup only, so a lower-star hero
        // previews grade 6 and the alert text below explains the requirement.
        if (tGrade < 5) 
        { 
            tGrade = 5; 
        }

        //이렇게 해야함
        m_UIStar.Refresh(tGrade + 1);


        DEF_Balancing_Hero.SetHeroByStar(m_Spine, m_Hero, tGrade + 1);
        DEF_HeroSpine.CharactorRePositionAtInfo(DEF_HeroSpine.SORT.GRADE_HERO, m_Hero, m_Spine.gameObject);

        // The cost table starts at grade 5, so grade 5 reads index 0 and grade 7 reads index 2.
        m_NeedCount = DEF_Balancing_Hero.NEED_COLORBALL_COUNT[tGrade - 5];

        m_TempStr.Remove(0, m_TempStr.Length);
        // A shortfall colors the owned count with NGUI's red tag; for example, 3 owned of 10 reads
        // "[ff0000]3 / 10".
        if (m_NeedCount > DEF.getHeroColorBall(m_Hero))
        {
            m_TempStr.Append("[ff0000]" + DEF.getHeroColorBall(m_Hero).ToString());
        }
        else
        {
            m_TempStr.Append(DEF.getHeroColorBall(m_Hero).ToString());
        }
        m_TempStr.Append(" / " + m_NeedCount);

        m_UICount.text = m_TempStr.ToString();
        m_UIIcon.spriteName = DEF_Balancing_Hero.getSpriteColorBallIcon(m_Hero);

        m_UIAlertText.gameObject.SetActive(false);
        if (DEF_Balancing_Hero.getHero(m_Hero).STAR < 5)
        {
            m_UIAlertText.gameObject.SetActive(true);
        }



    }

    public void                     OnClick_Close()
    {
        gameObject.SetActive(false);
    }

    public void                     OnClick_ColorUP()
    {
        // Checks the hero's real star value, not the clamped one from Open, so heroes below 5
        // stars get the alert.
        if (DEF_Balancing_Hero.getHero(m_Hero).STAR >= 5)
        {
            if (DEF.getHeroColorBall(m_Hero) >= m_NeedCount)
            {
                // The balls are spent and STAR raised before saving both ways, and the popup
                // closes before the page's grade-up sequence starts.
                DEF.UseHeroColorBall(m_Hero, -m_NeedCount);
                DEF_Balancing_Hero.getHero(m_Hero).STAR++;
                DEF.SAVE(); DEF.SAVE_NOW();

                OnClick_Close();

                m_PageHero.GradeUPHeroStart();
                OnClick_Close();
            }
            else
            {
                m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_NEED_COLORBALL));
                // The spine is hidden so it does not draw over the alert; FixedUpdate restores it
                // once the alert is inactive.
                m_Spine.gameObject.SetActive(false);
            }
        }
        else
        {
            m_Spine.gameObject.SetActive(false);
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_NEED_6STARMAX));
        }
    }

    public void                     Init(page_hero nPageHero)
    {
        m_UIPOP = transform.GetComponent<pop_motion>();

        m_PageHero = nPageHero;

        m_Spine = transform.Find("pop").Find("hero_spine").GetComponent<Spine.Unity.SkeletonAnimation>();

        m_UIName = transform.Find("pop").Find("name").GetComponent<UILabel>();
        m_UIStar = m_UIName.transform.Find("Icon_star").GetComponent<Icon_star>();
        m_UIStar.Init();

        m_UICount = transform.Find("pop").Find("count").GetComponent<UILabel>();
        m_UIIcon = transform.Find("pop").Find("colorball").Find("icon").GetComponent<UISprite>();
        m_UIAlertText = transform.Find("pop").Find("alert").GetComponent<UILabel>();
    }

    void                            FixedUpdate()
    {
        if (!m_POPAlert.gameObject.activeSelf)
        {
            if (!m_Spine.gameObject.activeSelf) { m_Spine.gameObject.SetActive(true); }
        }
    }

}
