/*
 * Coin-cost confirmation before making a ring: OK records the daily ring mission, hides the popup,
 * calls page_make_ring.Make and logs a Make_Ring event; No only hides it.
 */
using UnityEngine;

public class pop_make_confirm : MonoBehaviour
{
    UILabel m_UICoin;

    page_make_ring m_PageMakeRing;

    public void Open(long nCoin)
    {
        this.gameObject.SetActive(true);
        
        m_UICoin.text = nCoin.ToString();
    }

	public void OnClick_No()
    {
        this.gameObject.SetActive(false);
    }
	public void OnClick_OK()
    {
        DEF.MISSION_DO(EN_MISSION.TODAY_RING);
        this.gameObject.SetActive(false);
        m_PageMakeRing.Make();

        // The event data is built by hand as a JSON object with the market and the best value.
        MyFirebase.Log("Make_Ring", "{\"Market\":\"" + RootInit.MARKET + "\",\"Best\":\"" + DEF.HeroBestHeroMode + "\"}");
        
    }

    public void Init(page_make_ring nPageMakeRing)
    {
        m_PageMakeRing = nPageMakeRing;
        m_UICoin = transform.Find("pop").Find("coin").Find("count").GetComponent<UILabel>();
    }
}
