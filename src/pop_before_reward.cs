/*
 * Closing pays 1000 through UseCash once, since FocusStage moves to -100 below BASE_STAGE, then
 * saves and refreshes the stage text.
 */
using UnityEngine;

public class pop_before_reward : MonoBehaviour {

	public		const int	BASE_STAGE = 1;

	public page_main			m_PageMain;

	public void OnClick_Close() {
		if (DEF.FocusStage>=BASE_STAGE) {
			DEF.FocusStage = -100;
			// 역 퀘스트에 코인 1000개입니다
			DEF.UseCash(1000);
			DEF.SAVE();
			DEF.SAVE_NOW();
		}
		m_PageMain.RefreshStageText();
		gameObject.SetActive(false);
	}

}
