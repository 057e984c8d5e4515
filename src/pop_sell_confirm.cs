/*
 * Confirmation popup for selling rings: Open shows the coin amount, and OK hides the popup before
 * calling Sell on the page bound by Init.
 */
using UnityEngine;

public class pop_sell_confirm : MonoBehaviour
{
	// Parent...
	private page_sell_ring m_PageSellRing;

	// UI...
	private UILabel m_UICoin;

	// Func...
	public void Open(long nCoin)
	{
		gameObject.SetActive(true);

		m_UICoin.text = nCoin.ToString();
	}

	public void OnClick_No()
	{
		gameObject.SetActive(false);
	}

	public void OnClick_OK()
	{
		gameObject.SetActive(false);

		m_PageSellRing.Sell();
	}

	public void Init(page_sell_ring nPageSellRing)
	{
		m_PageSellRing = nPageSellRing;

		m_UICoin = transform.Find("pop").Find("coin").Find("count").GetComponent<UILabel>();
	}
}
