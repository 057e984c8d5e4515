/*
 * Shows how many of four event gifts remain, as 4 minus the four DEF.gEventGift values.
 */
using UnityEngine;

public class UI_Icon_Event : MonoBehaviour 
{
	private UILabel m_UICount;
	public pop_event_gift m_POPEvent;


	#region BUTTON EVENT

	public void OnClick_Open()
	{
		m_POPEvent.Open();
	}

	#endregion


	void Awake()
	{
		m_UICount = transform.Find("count").GetComponent<UILabel>();
	}

	void FixedUpdate()
	{
		int nRemoveCount = 4 - (DEF.gEventGift2 + DEF.gEventGift3 + DEF.gEventGift4 + DEF.gEventGift5);
		m_UICount.text = nRemoveCount.ToString();
		// At zero the label is hidden, and nothing here shows it again; with two values at 1 it
		// reads 2.
		if(nRemoveCount == 0)
		{
			if(m_UICount.gameObject.activeSelf == true)
			{
				m_UICount.gameObject.SetActive(false);
			}
		}

	}


}
