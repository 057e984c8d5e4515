/*
 * Shows a star rating on six nested sprites; Init must run first to collect the chain, and Refresh
 * then colours it.
 */
using UnityEngine;

public class Icon_star : MonoBehaviour
{
    private UISprite[] m_UIStar = new UISprite[6];

    public void Refresh( int nStar )
    {
        gameObject.SetActive(true);

        for ( int i = 0; i < m_UIStar.Length; i++ )
        {
            // Uses <=, so nStar 2 lights stars 0 to 2 white.
            if (i <= nStar)
            {
                m_UIStar[i].color = DEF.COLOR(255, 255, 255);
            }
            else
            {
                m_UIStar[i].color = DEF.COLOR(0, 0, 0);
            }
        }


        // Above 5, the first nStar - 5 stars turn pink; for example 7 tints two.
        int nTemp = nStar - 5;
        for (int i = 0; i < nTemp; i++ )
        {
            m_UIStar[i].color = DEF.COLOR(255, 131, 131);
        }

    }

	public void Init()
	{
        m_UIStar[0] = transform.GetComponent<UISprite>();
        for (int i = 1; i < m_UIStar.Length; i++ )
        {
            m_UIStar[i] = m_UIStar[i - 1].transform.Find("star").GetComponent<UISprite>();
        }
	}
}
