/*
 * Shows one level marker in the mission dungeon popup. Refresh locks levels beyond
 * DEF.gMissionDungeonLevel and shows a jewel while DEF.gMissionDungeonReward holds a positive
 * value for the level. A tap then claims that reward through pop_mission_dungeon.
 */
using UnityEngine;

public class scroll_icon_missiondungeon_lv : MonoBehaviour
{
	private int m_Index;

	private pop_mission_dungeon m_POPDungeon;

	private UISprite m_UIBack;

	private UISprite m_UILock;

	private UISprite m_UIDiamond;

	public scroll_icon_missiondungeon_lv()
	{
	}

	public void Refresh()
	{
		this.m_UIBack.spriteName = "grade_1";
		this.m_UILock.gameObject.SetActive(false);
		if (DEF.gMissionDungeonLevel < this.m_Index)
		{
			this.m_UILock.gameObject.SetActive(true);
			this.m_UIBack.spriteName = "main_10";
		}
		this.m_UIDiamond.gameObject.SetActive(false);
		if (DEF.gMissionDungeonReward[this.m_Index] > 0)
		{
			this.m_UIDiamond.gameObject.SetActive(true);
		}
	}

	public void OnClick_Touch()
	{
		// Claiming needs the jewel, no lock, and a level strictly below gMissionDungeonLevel. For
		// example, with gMissionDungeonLevel 3, level 3 is unlocked but not claimable, while level
		// 2 is.
		if (this.m_UIDiamond.gameObject.activeSelf && !this.m_UILock.gameObject.activeSelf && DEF.gMissionDungeonLevel > this.m_Index)
		{
			this.m_POPDungeon.OnClick_GetReward(this.m_Index);
		}
	}

	public void Init(pop_mission_dungeon nPOPDungeon, int nIndex)
	{
		this.m_Index = nIndex;
		this.m_POPDungeon = nPOPDungeon;
		this.m_UIBack = base.transform.GetComponent<UISprite>();
		this.m_UILock = base.transform.Find("lock").GetComponent<UISprite>();
		this.m_UIDiamond = base.transform.Find("jewel").GetComponent<UISprite>();
	}
}
