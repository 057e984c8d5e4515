/*
 * Popup that sells one more ring slot: buying with enough cash passes the negated price to
 * UseCash, bumps the slot count, saves, and opens the main page's upgrade view for the new slot,
 * otherwise it shows a low-cash alert.
 */
using UnityEngine;


public class pop_open_ring_slot : MonoBehaviour
{
	private int m_OpenCash;
	private UILabel m_UICash;

	private page_main m_PageMain;
	public pop_alert m_UIPOPAlert;

	public void Open()
	{
		gameObject.SetActive(true);
		// Read on each open, so the label and the check in OnClick_Open use the same price.
		m_OpenCash = DEF_Balancing_Ring.getSlotOpenPrice();
		m_UICash.text = m_OpenCash.ToString();
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	public void OnClick_Open()
	{
		if(DEF.Cash >= m_OpenCash)
		{
			DEF.UseCash( -m_OpenCash );
			DEF.Slot++;
			DEF.SAVE();
			m_PageMain.RefreshSettingRing();
			// Slot-1 is the index of the slot just added: Slot going from 2 to 3 opens index 2.
			m_PageMain.OnClick_OpenRingUpgrade(DEF.Slot-1);
		}
		else
		{
			m_UIPOPAlert.Open( RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_CASH) );
		}
	}

	public void Init(page_main nPageMain)
	{
		m_PageMain = nPageMain;
		// Init must run before Open, which writes to this label.
		m_UICash = transform.Find("button").Find("cash").GetComponent<UILabel>();
	}
}
