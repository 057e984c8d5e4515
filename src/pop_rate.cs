/*
 * Runs a short rating prompt on one popup with three titles, showing exactly one at a time and
 * replaying the pop motion on each switch. Init must run first to cache them.
 */
using UnityEngine;

public class pop_rate : MonoBehaviour
{
	private pop_motion m_UIPOP;
	
	private UILabel m_UIText_1;
	private UILabel m_UIText_2;
	private UILabel m_UIText_3;

	public void OpenFirst()
	{
		m_UIPOP.Play();

		m_UIText_1.gameObject.SetActive(true);
		m_UIText_2.gameObject.SetActive(false);
		m_UIText_3.gameObject.SetActive(false);
	}

	public void OpenSecond()
	{
		m_UIPOP.Play();

		m_UIText_1.gameObject.SetActive(false);
		m_UIText_2.gameObject.SetActive(false);
		m_UIText_3.gameObject.SetActive(true);
	}

	public void OnClick_Text_1()
	{
		m_UIPOP.Play();

		m_UIText_1.gameObject.SetActive(false);
		m_UIText_2.gameObject.SetActive(true);
		m_UIText_3.gameObject.SetActive(false);
	}

	/// <summary>
	/// Dismisses the prompt and records the answer: gBonus is set to OK and saved, and a Rate event
	/// logs the market and version.
	/// </summary>
	public void OnClick_Text_2()
	{
		gameObject.SetActive(false);

		DEF.gBonus = "OK";
		DEF.SAVE();

		MyFirebase.Log("Rate", "{\"Market\":\"" + RootInit.MARKET + "\",\"Version\":\"" + DEF.gInfo_VerName + "\"}" );
	}

	/// <summary>
	/// Opens the store page, then hides the popup.
	/// </summary>
	public void OnClick_Text_3_OK()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");

		gameObject.SetActive(false);
	}

	public void OnClick_Text_3_NO()
	{
		gameObject.SetActive(false);
	}

	public void Init()
	{
		m_UIPOP = transform.GetComponent<pop_motion>();

		m_UIText_1 = transform.Find("title_1").GetComponent<UILabel>();
		m_UIText_2 = transform.Find("title_2").GetComponent<UILabel>();
		m_UIText_3 = transform.Find("title_3").GetComponent<UILabel>();

	}
}
