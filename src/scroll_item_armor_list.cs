/*
 * Renders one row of the armor set mission list and pays out its reward. Refresh builds the name
 * from RootGlobal.WEAPON_SET and the index. It compares the index with
 * DEF_Balancing_Weapon.getSetLevel() to show a claim button, a finished label or progress.
 * OnClick_GetReward passes the row's amount to DEF.UseCash, marks the mission finished, saves,
 * then refreshes.
 */
using System.Text;
using UnityEngine;

public class scroll_item_armor_list : MonoBehaviour
{
	private int m_Index;

	private int m_Cash;

	private UILabel m_UIName;

	private UISprite m_UIIcon;

	private UILabel m_UIFinish;

	private UISprite m_UIReward;

	private UILabel m_UIRewardCash;

	private UISprite m_UIIng;

	private UILabel m_UIRewardIngCash;

	private UILabel m_UIIngPercent;

	private StringBuilder m_TempStr = new StringBuilder();

	public scroll_item_armor_list()
	{
	}

	public void Refresh()
	{
		this.m_TempStr.Remove(0, this.m_TempStr.Length);
		// The name reads as the set name plus " +index", for example "... +3" for index 3, while
		// the icon sprite uses index+1.
		this.m_TempStr.Append(RootGlobal.WEAPON_SET[this.m_Index]);
		this.m_TempStr.Append(" +");
		this.m_TempStr.Append(this.m_Index.ToString());
		this.m_UIName.text = this.m_TempStr.ToString();
		this.m_UIName.color = DEF.COLOR(255f, 255f, 255f);
		this.m_TempStr.Remove(0, this.m_TempStr.Length);
		this.m_TempStr.Append("hero_full_icon_");
		this.m_TempStr.Append((this.m_Index + 1).ToString());
		this.m_UIIcon.spriteName = this.m_TempStr.ToString();
		this.m_UIFinish.gameObject.SetActive(false);
		this.m_UIReward.gameObject.SetActive(false);
		this.m_UIIng.gameObject.SetActive(false);
		// The reward is 100 per step, capped at 1000: index 0 gives 100, index 4 gives 500, and
		// index 9 or higher gives 1000.
		this.m_Cash = (this.m_Index + 1) * 100;
		this.m_Cash = ((this.m_Cash <= 1000) ? this.m_Cash : 1000);
		this.m_UIRewardCash.text = this.m_Cash.ToString();
		this.m_UIRewardIngCash.text = this.m_Cash.ToString();
		int setLevel = DEF_Balancing_Weapon.getSetLevel();
		// Rows up to the current set level count as reached, and the current level's name turns
		// gold. A negative DEF.ARMOR_MISSION value shows the claim button, the same state in which
		// OnClick_GetReward pays out.
		if (this.m_Index <= setLevel)
		{
			if (this.m_Index == setLevel)
			{
				this.m_UIName.color = DEF.COLOR(255f, 211f, 0f);
			}
			this.m_UIIcon.color = DEF.COLOR(255f, 255f, 255f);
			if (DEF.ARMOR_MISSION(this.m_Index) < 0)
			{
				this.m_UIReward.gameObject.SetActive(true);
			}
			else
			{
				this.m_UIFinish.gameObject.SetActive(true);
			}
		}
		else
		{
			this.m_UIIcon.color = DEF.COLOR(0f, 0f, 0f);
			this.m_UIIng.gameObject.SetActive(true);
			// Unreached rows show getSetIngCount over a fixed 6, with NGUI color tags around the
			// divisor.
			this.m_TempStr.Remove(0, this.m_TempStr.Length);
			this.m_TempStr.Append(DEF_Balancing_Weapon.getSetIngCount(this.m_Index).ToString());
			this.m_TempStr.Append("[ffdd00] / 6[-]");
			this.m_UIIngPercent.text = this.m_TempStr.ToString();
		}
	}

	public void OnClick_GetReward()
	{
		// The payout uses the same negative check as Refresh. SAVE runs before Refresh, so the
		// finished state is stored before the row redraws.
		if (DEF.ARMOR_MISSION(this.m_Index) < 0)
		{
			DEF.UseCash(this.m_Cash);
			DEF.ARMOR_MISSION_FINISH(this.m_Index);
			DEF.SAVE();
			this.Refresh();
		}
	}

	public void Init(int nIndex)
	{
		this.m_Index = nIndex;
		this.m_UIName = base.transform.Find("name").GetComponent<UILabel>();
		this.m_UIIcon = base.transform.Find("icon").GetComponent<UISprite>();
		this.m_UIFinish = base.transform.Find("finish").GetComponent<UILabel>();
		this.m_UIReward = base.transform.Find("reward").GetComponent<UISprite>();
		this.m_UIRewardCash = this.m_UIReward.transform.Find("cash").GetComponent<UILabel>();
		this.m_UIIng = base.transform.Find("ing").GetComponent<UISprite>();
		this.m_UIRewardIngCash = this.m_UIIng.transform.Find("cash").GetComponent<UILabel>();
		this.m_UIIngPercent = this.m_UIIng.transform.Find("percent").GetComponent<UILabel>();
		this.Refresh();
	}
}
