/*
 * Shows and claims a daily ruby package. FixedUpdate refreshes the button state each physics step
 * from the timestamp DEF.g3000VIPRuby, and OnClick_Reward grants the rubies once the server time
 * has moved past the last claim.
 */
using UnityEngine;

public class pop_ruby_package : MonoBehaviour
{
	// Parent...
	private page_shop m_PageShop;

	// UI...
	private UISprite m_UIButton_After;
	private UISprite m_UIButton_Before;

	private UISprite  m_UIButton_After_ButtonReward;
	private UILabel m_UIButton_After_Time;

	// Etc...
	public void Init( page_shop nPageShop )
	{
		m_PageShop = nPageShop;

		m_UIButton_After = transform.Find("button_after").GetComponent<UISprite>();
		m_UIButton_Before = transform.Find("button_before").GetComponent<UISprite>();
		m_UIButton_After_Time = m_UIButton_After.transform.Find("time").GetComponent<UILabel>();
		m_UIButton_After_ButtonReward = m_UIButton_After.transform.Find("button").GetComponent<UISprite>();
	}

	public void OnClick_Reward()
	{
		// A server time refresh is requested first. The check uses the same scaled values as
		// Refresh, and on success it stores the base time, so Refresh switches to the countdown.
		MyCheckTime.GetInstance().getServerTime(true);

		if(DEF.gServerTimeBase/1000*60*60 > DEF.g3000VIPRuby/1000*60*60 )
		{
			DEF.UseCashIAP( 1000 );
			DEF.g3000VIPRuby = DEF.gServerTimeBase;
			DEF.SAVE();
		}
	}

	private void FixedUpdate()
	{
		Refresh();
	}

	private void Refresh()
	{
		// A negative timestamp shows the before button. SetActive is called only when the state
		// differs.
		if(DEF.g3000VIPRuby < 0)
		{
			if(m_UIButton_After.gameObject.activeSelf)
				m_UIButton_After.gameObject.SetActive(false);

			if(!m_UIButton_Before.gameObject.activeSelf)
				m_UIButton_Before.gameObject.SetActive(true);
		}
		else
		{
			if(!m_UIButton_After.gameObject.activeSelf)
				m_UIButton_After.gameObject.SetActive(true);

			if(m_UIButton_Before.gameObject.activeSelf)
				m_UIButton_Before.gameObject.SetActive(false);

			if( DEF.gServerTimeBase/1000*60*60 == DEF.g3000VIPRuby/1000*60*60 )
			{
				m_UIButton_After_Time.gameObject.SetActive(true);
				m_UIButton_After_ButtonReward.gameObject.SetActive(false);

				// Seconds left until 24 hours after the base time. With the server time one hour
				// past the base, this is 82800.
				long n = (long)( (DEF.gServerTimeBase + (1000 * 60 * 60 * 24) - DEF.gServerTime) * 0.001f );
				m_UIButton_After_Time.text = DEF.GetIngTimeFormat(n, false);
			}
			else if( DEF.gServerTimeBase/1000*60*60 > DEF.g3000VIPRuby/1000*60*60 )
			{
				m_UIButton_After_Time.gameObject.SetActive(false);
				m_UIButton_After_ButtonReward.gameObject.SetActive(true);
			}
		}
	}
}
