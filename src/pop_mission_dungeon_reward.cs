/*
 * Claims the diamond reward of one mission dungeon level. Open stores the level index, shows the
 * popup with the unclaimed icon and claims at once through OnClick_GetReward. That method clears
 * the DEF flag, grants diamonds, saves and asks the parent popup to redraw its level grid. Init
 * must run first to link the parent and the widgets.
 */
using UnityEngine;
using System.Text;

/********************************************************/
/* 임무 던젼 보상 팝업 */
/********************************************************/
public class pop_mission_dungeon_reward : MonoBehaviour {
	private int m_Index;
	private int m_MinReward;
	private int m_MaxReward;
    private pop_motion m_UIPOP;
	private pop_mission_dungeon m_POPMissioinDungeon;
	private UISprite m_UIICon;
	private UILabel m_UIBounceCount;
	private UISprite m_UIResultIcon;
	private UILabel m_UIResultCount;
	private StringBuilder m_TempStr = new StringBuilder();

	public void Open(int nLevel) {
		m_Index = nLevel;
		gameObject.SetActive(true);
		m_UIPOP.Play();
		m_UIICon.gameObject.SetActive(true);
		m_UIResultIcon.gameObject.SetActive(false);
		OnClick_GetReward();
	}

	public void OnClick_GetReward() {
		// A zero flag means nothing is pending, so the popup just keeps the icon. The flag is
		// cleared before the grant, so a repeat click grants nothing.
		if (DEF.gMissionDungeonReward[m_Index] > 0) {
			DEF.gMissionDungeonReward[m_Index] = 0;
			// Simplifies to the index plus one: index 5 gives 6 and index 9 gives 10.
			int nCash = 5+(m_Index-5)+1;
            DEF.UseDiamond(nCash);
			DEF.SAVE();
			DEF.SAVE_NOW();
			m_UIResultCount.text = nCash.ToString();
			m_UIICon.gameObject.SetActive(false);
			m_UIResultIcon.gameObject.SetActive(true);
			m_POPMissioinDungeon.RefreshLevel();
			// Replays the pop animation so the result icon appears with the same scale bounce.
			m_UIPOP.Play();
		}
	}

	public void OnClick_Close() {
		gameObject.SetActive(false);
	}

    /********************************************************/
	/* 초기화 */
	/********************************************************/
	public void Init(pop_mission_dungeon nPOPMissioinDungeon) {
        m_UIPOP = transform.GetComponent<pop_motion>();
        m_POPMissioinDungeon = nPOPMissioinDungeon;
        m_UIICon = transform.Find("pop").Find("icon").GetComponent<UISprite>();
        m_UIBounceCount = m_UIICon.transform.Find("bonus").Find("cash").GetComponent<UILabel>();
        m_UIResultIcon = transform.Find("pop").Find("result_icon").GetComponent<UISprite>();
        m_UIResultCount = m_UIResultIcon.transform.Find("count").GetComponent<UILabel>();
	}
}
