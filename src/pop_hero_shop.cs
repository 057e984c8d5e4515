/*
 * Hero shop window with three tabs. Awake caches the tab sprites and titles and initialises the
 * artifact panel under the first tab. Open plays the popup motion and shows the artifact panel.
 * While tab 1's object is active, FixedUpdate has the artifact panel update its balance and
 * countdown on every physics step.
 */
using UnityEngine;

public class pop_hero_shop : MonoBehaviour {
	public page_hero m_PageHero;
	
    pop_motion m_POPMotion;
    UISprite m_UITap1;
    UISprite m_UITap2;
    UISprite m_UITap3;
    UILabel m_UITapTitle1;
    UILabel m_UITapTitle2;
    UILabel m_UITapTitle3;
    
    pop_hero_shop_artifact m_POPShopArtifact;

    public void Open()
    {
        gameObject.SetActive(true);
        m_POPMotion.Play();
        
        OnClick_Tap1();
    }

    public void OnClick_Close()
    {
        gameObject.SetActive(false);
    }

    public void OnClick_Tap1()
    {
        m_POPShopArtifact.Open();
    }

    void Awake()
    {
        m_POPMotion = transform.GetComponent<pop_motion>() as pop_motion;

        m_UITap1 = transform.Find("tap_1").GetComponent<UISprite>() as UISprite;
        m_UITap2 = transform.Find("tap_2").GetComponent<UISprite>() as UISprite;
        m_UITap3 = transform.Find("tap_3").GetComponent<UISprite>() as UISprite;
        m_UITapTitle1 = m_UITap1.transform.Find("title").GetComponent<UILabel>() as UILabel;
        m_UITapTitle2 = m_UITap2.transform.Find("title").GetComponent<UILabel>() as UILabel;
        m_UITapTitle3 = m_UITap3.transform.Find("title").GetComponent<UILabel>() as UILabel;
        
        // The artifact panel is a child of tab 1, which is why UpdateTap1 checks tab 1's
        // activeSelf before updating it.
        m_POPShopArtifact = m_UITap1.transform.Find("pop_hero_shop_artifact").GetComponent<pop_hero_shop_artifact>() as pop_hero_shop_artifact;
        m_POPShopArtifact.Init(this);
    }
    
    void FixedUpdate()
    {
        UpdateTap1();
    }

    void UpdateTap1()
    {
        if(m_UITap1.gameObject.activeSelf)
        {	
        	m_POPShopArtifact.UpdateRefresh();
        }
    }
}
