/*
 * Hosts the hero weapon popup. Init caches three tab sprites with their title labels and wires the
 * artifact panel found under the first tab. Open shows the popup, plays its motion and opens that
 * artifact panel. Init must run before Open, since Open uses the cached motion and panel.
 */
using UnityEngine;

public class pop_hero_weapon : MonoBehaviour
{
    public page_hero m_PageHero;
    pop_motion m_POPMotion;
    UISprite m_UITap1;
    UISprite m_UITap2;
    UISprite m_UITap3;
    UILabel m_UITapTitle1;
    UILabel m_UITapTitle2;
    UILabel m_UITapTitle3;
    pop_hero_weapon_artifact m_POPWeaponArtifact;
    
    public void Open()
    {
        gameObject.SetActive(true);
        m_POPMotion.Play();

        // Opening always goes to the first tab, so the artifact panel picks its focus again every
        // time the popup opens.
        OnClick_Tap1();
    }

    public void OnClick_Close()
    {
        gameObject.SetActive(false);
    }
    public void OnClick_Tap1()
    {
        m_POPWeaponArtifact.Open();
    }

    public void Init()
    {
        m_POPMotion = transform.GetComponent<pop_motion>();
        {
            m_UITap1 = transform.Find("tap_1").GetComponent<UISprite>();
            m_UITap2 = transform.Find("tap_2").GetComponent<UISprite>();
            m_UITap3 = transform.Find("tap_3").GetComponent<UISprite>();
            m_UITapTitle1 = m_UITap1.transform.Find("title").GetComponent<UILabel>();
            m_UITapTitle2 = m_UITap2.transform.Find("title").GetComponent<UILabel>();
            m_UITapTitle3 = m_UITap3.transform.Find("title").GetComponent<UILabel>();
        }
        m_POPWeaponArtifact = m_UITap1.transform.Find("pop_hero_weapon_artifact").GetComponent<pop_hero_weapon_artifact>();
        m_POPWeaponArtifact.Init(this);
    }

    void FixedUpdate()
    {

    }
}
