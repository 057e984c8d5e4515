/*
 * Mission popup with two tab sprites; Awake caches the parts and starts the mission list, and Open
 * always shows the first tab.
 */
using UnityEngine;

public class pop_mission : MonoBehaviour
{
    
    pop_motion m_POPMotion;

    UISprite m_UITap1;
    UISprite m_UITap2;

    //tap
    pop_hero_mission m_POPMission;


    public void Open()
    {
        this.gameObject.SetActive(true);
        m_POPMotion.Play();
        OnClick_Tap1();
    }


    public void OnClick_Close()
    {
        this.gameObject.SetActive(false);
    }

    public void OnClick_Tap1()
    {
        m_POPMission.Open();
    }

    void Awake()
    {
        m_POPMotion = this.GetComponent<pop_motion>();

        m_UITap1 = transform.Find("tap_1").GetComponent<UISprite>();
        m_UITap2 = transform.Find("tap_2").GetComponent<UISprite>();

        // The mission list is a child of the first tab sprite and is started once in Awake.
        m_POPMission = m_UITap1.transform.Find("pop_hero_mission").GetComponent<pop_hero_mission>();
        m_POPMission.Init();
    }
}
