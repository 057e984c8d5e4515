/*
 * Trigger handler on a team hero that routes each collision by tag to its HeroTeamSpine: monster
 * projectiles and monster bodies deal damage, and hero or team arrows act only when they come from
 * the other side. Init has to set the owner before any collision.
 */
using UnityEngine;

public class HeroTeamCrash : MonoBehaviour 
{
    private HeroArrow m_CrashHeroArrow;
    private HeroTeamArrow m_CrashHeroTeamArrow;
    private HeroTeamSpine m_HeroTeamSpine;
    private MonsterArrow m_CrashMonsterArrow;

    public void Init(HeroTeamSpine nHeroTeamSpine)
    {
        m_HeroTeamSpine = nHeroTeamSpine;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("monster_arrow"))
        {
            m_CrashMonsterArrow = other.GetComponent<MonsterArrow>();
            // MonsterNum is read before Remove, and Remove returns the damage to apply.
            int nMonsterNum = m_CrashMonsterArrow.MonsterNum();

            long nDamage = m_CrashMonsterArrow.Remove();
            DEF_Balancing.Effect_At_StartCrush(m_HeroTeamSpine, m_CrashMonsterArrow.Monster().gameObject);
            m_HeroTeamSpine.DamageByMonster( nDamage, nMonsterNum);
        }
        else if (other.gameObject.tag.Equals("monster"))
        {
            long nDamage = other.GetComponent<Monster>().SelfCrushRemove();

            // Only positive body-crash damage is applied, passed with monster number 3.
            if(nDamage > 0)
                m_HeroTeamSpine.DamageByMonster( nDamage, 3);
        }
        else if (other.gameObject.tag.Equals("arrow"))
        {
            m_CrashHeroArrow = other.GetComponentInParent<HeroArrow>();
            // Same-side arrows pass through; Remove returns the arrow kind used for the damage.
            if (m_CrashHeroArrow.Other() != m_HeroTeamSpine.Other())
            {
                HeroArrow.SORT nSort = other.GetComponentInParent<HeroArrow>().Remove();
                m_HeroTeamSpine.DamageByArrow(false, false, nSort);
            }
        }
        else if (other.gameObject.tag.Equals("team_arrow"))
        {
            m_CrashHeroTeamArrow = other.GetComponentInParent<HeroTeamArrow>();
            if (m_CrashHeroTeamArrow.Other() != m_HeroTeamSpine.Other())
            {
                DEF_Balancing.Effect_At_StartCrush(m_HeroTeamSpine, m_CrashHeroTeamArrow.HeroSpine().gameObject);
                // Team arrow damage is resolved by CrashTeamArrow rather than by a damage call
                // here.
                DEF_Balancing.CrashTeamArrow(m_CrashHeroTeamArrow, m_HeroTeamSpine.gameObject);
            }
        }
    }
}
