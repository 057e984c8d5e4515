/*
 * Shows a message popup and stores what closing it should do. JUST_CLOSE only hides the popup,
 * while GAME_OFF and GAME_RESTART both log and call Application.Quit.
 */
using UnityEngine;

public class pop_alert : MonoBehaviour {

	public enum DO {
		JUST_CLOSE	= 0,
		GAME_OFF	= 1,
		GAME_RESTART= 2
	}

	private DO				m_DO;

	private pop_motion		m_UIPOP;
	private UILabel			m_UIText;

	public void Open(string nStr) {
		Open(nStr, DO.JUST_CLOSE);
	}
	public void Open(string nStr, DO nDO) {
		gameObject.SetActive(true);
		m_UIPOP.Play();
		m_UIText.text = nStr;
		m_DO	= nDO;
	}

	public void OnClick_Close() {
		if (m_DO==DO.JUST_CLOSE) {
			gameObject.SetActive(false);
		} else if (m_DO==DO.GAME_OFF) {
			DEF.DEBUG("GAME_OFF");
			Application.Quit();
		} else if (m_DO==DO.GAME_RESTART) {
			DEF.DEBUG("GAME_RESTART");
			Application.Quit();
		}
	}

	/// <summary>
	/// Caches the motion and label in Awake, so Open can be called as soon as the object has
	/// awoken.
	/// </summary>
	void Awake() {
		m_UIPOP		= transform.GetComponent<pop_motion>();
		m_UIText	= transform.Find("text").GetComponent<UILabel>();
	}

}
