using UnityEngine;

/// <summary>
/// One line of the stage ranking. An entry of the server list is "id+best stage"; "0" hides the line.
/// </summary>
public class scroll_list_raking : MonoBehaviour {

	private int			m_Index;

	private UILabel		m_UINum;
	private UILabel		m_UIID;
	private UILabel		m_UIStage;
	private UISprite	m_UIGrade;

	public void Refresh(string nEntry) {
		string[] tInfo = nEntry.Split('+');
		if (tInfo.Length < 2) {
			gameObject.SetActive(false);
			return;
		}
		gameObject.SetActive(true);

		long tStage			= long.Parse(tInfo[1]);
		m_UINum.text		= RootGlobal.TEXT[12].Replace("[%]", (m_Index + 1).ToString());
		m_UIID.text			= tInfo[0];
		m_UIStage.text		= tStage.ToString();
		m_UIGrade.spriteName	= DEF_Balancing.getGradeSprite(DEF.Grade(tStage));
	}

	public void Init(int nIndex) {
		m_Index		= nIndex;

		m_UINum		= transform.Find("no").GetComponent<UILabel>();
		m_UIID		= transform.Find("id").GetComponent<UILabel>();
		m_UIStage	= transform.Find("stage").GetComponent<UILabel>();
		m_UIGrade	= transform.Find("grade").GetComponent<UISprite>();
	}
}
