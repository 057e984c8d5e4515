/*
 * Shows the time left until DEF.gBonusTime on each fixed step and swaps to a button once it
 * passes; the bonus popup opens only from that state.
 */
using UnityEngine;

public class UI_Icon_Bonus : MonoBehaviour 
{
	private UILabel m_UITime;
	private UISprite m_UIButton;
	public pop_bonus m_POPBonus;



	#region BUTTON EVENT

	public void OnClick_Open()
	{
		if(m_UIButton.gameObject.activeSelf == true && DEF.gBonusTime < DEF.gServerTime)
		{
			m_POPBonus.Open();
		}
	}

	#endregion


	void Awake()
	{
		m_UITime = transform.Find("time").GetComponent<UILabel>();
		m_UIButton = transform.Find("button").GetComponent<UISprite>();
	}

	void FixedUpdate()
	{
		// The millisecond gap is scaled to whole seconds and truncated, so 1500 gives 1, while 999
		// gives 0 and already counts as expired.
		long nTime = (long)((DEF.gBonusTime - DEF.gServerTime) * 0.001f);

		if (nTime > 0)
		{
			m_UITime.text = DEF.GetIngTimeFormat(nTime, false);
			if(m_UITime.gameObject.activeSelf == false)
			{
				m_UITime.gameObject.SetActive(true);
				m_UIButton.gameObject.SetActive(false);
			}
		}
		else
		{
			DEF.gBonusTime = 0;
			if(m_UIButton.gameObject.activeSelf == false)
			{
				m_UITime.gameObject.SetActive(false);
				m_UIButton.gameObject.SetActive(true);
			}
		}




	}


}
