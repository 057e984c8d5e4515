/*
 * Runs the ring-combining page. The player selects rings from a scrolling list, and each Select or
 * UnSelect updates the running gold cost, the focus panel, the slot icons and a per-grade chance
 * table held in hundredths of a percent. OnClick_Make checks the selection count and the gold,
 * then opens a confirm popup. Make removes the selected rings from the shared ring list, rolls a
 * new ring from the chance table, saves, and reopens the page with the new ring selected. Init
 * must run before Open, because Init builds the icon clones and looks up every UI reference.
 */
using UnityEngine;
using System.Text;

public class page_make_ring : MonoBehaviour 
{
	//--------------------------------------------------------
	//
	// instance field
	//
	//--------------------------------------------------------
	// Select params
	private int m_FocusRing;
	/// <summary>
	/// Number of rings currently selected; IsFull compares it with the number of slots.
	/// </summary>
	private long m_MakeCount;
	/// <summary>
	/// Sum of the make prices of the selected rings; it is the amount checked against DEF.GOLD.
	/// </summary>
	private long m_MakeGold;
	private int m_MakeRing;
	// Common
	public pop_alert m_POPAlert;
	private page_upgrade_ring m_PageUpgradeRing;
	private pop_make_confirm m_POPMakeConfirm;
	// UI
	private UILabel m_UIEmptyText;
	private UISprite m_FocusIcon;
	private UISprite m_FocusIconBack;
	private UILabel m_FocusIconName;
	private UILabel m_FocusIconText;
	private UILabel m_UIMakeGold;
	private UIScrollView m_UIScroll;
	private UIGrid m_UIGrid;
	/// <summary>
	/// Sized once from the ring list length at construction, so there is one icon per ring present
	/// at that time.
	/// </summary>
	private scroll_icon_make_ring[] m_UIRing = new scroll_icon_make_ring[DEF_Balancing_Ring.GetListRing().Length];
	// Percent
	private StringBuilder m_TempStr = new StringBuilder();
	private UILabel[] m_UIGrade = new UILabel[(int)RootGlobal.GRADE.MAX];
	private UILabel[] m_UIPercent = new UILabel[(int)RootGlobal.GRADE.MAX];
	// Setting
	private UISprite[] m_SetIcon = new UISprite[(int)PlayerData.SLOT.MAX];
	private UISprite[] m_SetIconBack = new UISprite[(int)PlayerData.SLOT.MAX];
	private int[] m_GradeCount = new int[(int)RootGlobal.GRADE.MAX];
	/// <summary>
	/// Grade chances in hundredths of a percent, so 10000 means 100.0%.
	/// </summary>
	private int[] m_GradePercent = new int[(int)RootGlobal.GRADE.MAX];
	//--------------------------------------------------------
	//
	// instance method
	//
	//--------------------------------------------------------
	public void Open(int nSelect)
	{
        // Every selection counter and display is reset here, so each opening starts with nothing
        // selected.
        gameObject.SetActive(true);

		for(int i = 0; i < m_UIRing.Length; ++i)
			m_UIRing[i].Refresh();

		m_UIScroll.ResetPosition();
		m_UIGrid.Reposition();

		for(int i = 0; i < m_SetIcon.Length; ++i)
		{
			m_SetIcon[i].spriteName = string.Empty;
			m_SetIconBack[i].spriteName = "iconback_set";
		}
		for(int i = 0; i < m_GradePercent.Length; ++i)
		{
			m_GradePercent[i] = 0;
			m_GradeCount[i] = 0;
		}
		RefreshPercentText();

		m_MakeCount = 0;
		m_MakeRing = 0;
		m_MakeGold = 0;

		// The counters are zeroed before the icon is clicked, so the new ring's selection starts
		// from an empty state; otherwise only the gold label is reset, because RefreshText is not
		// called.
		if(nSelect >= 0)
			m_UIRing[nSelect].OnClick();
		else
			m_UIMakeGold.text = m_MakeGold.ToString();
	}
	public void Close()
	{
        gameObject.SetActive(false);
		// The upgrade page refreshes after making, because Make changes the shared ring list.
		m_PageUpgradeRing.RefreshHaveRingList();
		m_PageUpgradeRing.RefreshFocusToSlotRing();
	}
	public bool IsFull()
	{
		if(m_MakeCount >= (int)PlayerData.SLOT.MAX)
			return true;
		return false;
	}
	public void OnClick_Select_End()
	{
		m_FocusIconBack.gameObject.SetActive(false);
	}
	public void Select(int nRing)
	{
		m_FocusRing = nRing;
		++m_MakeCount;
		m_MakeGold += DEF_Balancing_Ring.getMakePrice(nRing);

		RefreshText(nRing);

		// Rings encode their grade in the thousands digit of the remainder, so a remainder of 3204
		// gives 3 - 1 = grade index 2.
		int nGrade = (nRing%DEF_Balancing_Ring.FocusValue)/1000 - 1;
		RefreshPercent(nGrade, true);
		RefreshPercentText();
	}
	public void UnSelect(int nRing)
	{
		m_FocusRing = nRing;
		--m_MakeCount;
		// Reverses Select exactly, so selecting and then unselecting a ring restores the count,
		// the gold and the grade tally.
		m_MakeGold -= DEF_Balancing_Ring.getMakePrice(nRing);

		RefreshText(nRing);

		int nGrade = (nRing%DEF_Balancing_Ring.FocusValue)/1000 - 1;
		RefreshPercent(nGrade, false);
		RefreshPercentText();
	}
	public void OnClick_Make()
	{
		int nCount = 0;
		// The grade tally counts one entry per selected ring, so this sum equals the selection
		// size.
		for(int i = 0; i < m_GradeCount.Length; ++i) nCount += m_GradeCount[i];
		if(nCount < 3)
		{
			m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_NEED_5RING));
			DEF.DEBUG("Need more than 3");
			return;
		}
		if(DEF.GOLD < m_MakeGold)
		{
			m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_GOLD));
			DEF.DEBUG("Less Gold");
			return;
		}
		// Making itself waits for the confirm popup; only the cost is passed to it.
		m_POPMakeConfirm.Open(m_MakeGold);
	}
	public void Make()
	{
		// Same Sort
		int nFocusRing = -1;
		// Stays true only while every selected ring shares the first selected ring's sort.
		bool nIsSame = true;
		bool bRet = true;
		while(bRet)
		{
			bRet = false;
			// After each removal the list shrinks and its indices shift, so the scan breaks out
			// and restarts from the start. OffSelect clears the flag, so a removed entry cannot
			// match again, and the loop ends once a pass finds nothing selected.
			for(int i = 0; i < DEF_Balancing_Ring.GetListRing().Length; ++i)
			{
				if(m_UIRing[i].IsSelected())
				{
					if(nFocusRing < 0)
						nFocusRing = DEF_Balancing_Ring.GetListRing()[i];
					else
						if(DEF_Balancing_Ring.getSort(nFocusRing) != DEF_Balancing_Ring.getSort(DEF_Balancing_Ring.GetListRing()[i]))
							nIsSame = false;

					m_UIRing[i].OffSelect();
					DEF_Balancing_Ring.ListRingRemove(i);
					DEF.DEBUG("Remove Index : " + i);

					bRet = true;
					break;
				}
			}
		}
		// Ring Refresh
		DEF_Balancing_Ring.ListRingRefresh();

		int nIndex = MakeRing(nIsSame, nFocusRing);

		// Passes the negated total; the save follows so the removed rings, the new ring and the
		// gold are stored together.
		DEF.UseGold(-m_MakeGold);
        DEF.SAVE();
        DEF.SAVE_NOW();
		// Reopening with the index returned by ListRingAdd makes the page focus the new ring.
		Open(nIndex);
	}
	//--------------------------------------------------------
	//
	// Interface
	//
	//--------------------------------------------------------
	public void Init(page_upgrade_ring nPageUpgradeRing)
	{
		m_PageUpgradeRing = nPageUpgradeRing;
		m_POPMakeConfirm = transform.Find("pop_make_confirm").GetComponent<pop_make_confirm>();
		m_POPMakeConfirm.Init(this);

		m_UIEmptyText = transform.Find("empty_text").GetComponent<UILabel>();
		m_FocusIconBack = transform.Find("focus_icon").GetComponent<UISprite>();
		m_FocusIcon = m_FocusIconBack.transform.Find("icon").GetComponent<UISprite>();
		m_FocusIconName = m_FocusIconBack.transform.Find("name").GetComponent<UILabel>();
		m_FocusIconText = m_FocusIconBack.transform.Find("text").GetComponent<UILabel>();
		m_UIMakeGold = transform.Find("button").Find("coin").GetComponent<UILabel>();
		m_UIScroll = transform.Find("Scroll View").GetComponent<UIScrollView>();
		m_UIGrid = m_UIScroll.transform.Find("Grid").GetComponent<UIGrid>();
		scroll_icon_make_ring UIRingTemp = m_UIGrid.transform.Find("scroll_icon_make_ring").GetComponent<scroll_icon_make_ring>();
		for(int i = 0; i < m_UIRing.Length; ++i)
		{
			// Clones the template icon once for each ring slot and places the clones under the
			// same grid parent. The template is then hidden, so only the clones show.
			m_UIRing[i] = Instantiate(UIRingTemp
			                          , UIRingTemp.transform.position
			                          , Quaternion.identity
			                          ) as scroll_icon_make_ring;
			m_UIRing[i].transform.parent = UIRingTemp.transform.parent;
			m_UIRing[i].transform.localScale = new Vector3(1, 1, 1);
			m_UIRing[i].gameObject.SetActive(true);
			m_UIRing[i].Init(this, i);
		}
		UIRingTemp.gameObject.SetActive(false);

		// UIPercent
		m_UIGrade[(int)RootGlobal.GRADE.GUN] 		= transform.Find("pop_ring_percent").Find("percent").Find("grade_1").GetComponent<UILabel>();
		m_UIGrade[(int)RootGlobal.GRADE.MYTHICAL] 	= transform.Find("pop_ring_percent").Find("percent").Find("grade_2").GetComponent<UILabel>();
		m_UIGrade[(int)RootGlobal.GRADE.LEGENDARY]	= transform.Find("pop_ring_percent").Find("percent").Find("grade_3").GetComponent<UILabel>();
		m_UIGrade[(int)RootGlobal.GRADE.EPIC] 		= transform.Find("pop_ring_percent").Find("percent").Find("grade_4").GetComponent<UILabel>();
		m_UIGrade[(int)RootGlobal.GRADE.SPECIAL] 	= transform.Find("pop_ring_percent").Find("percent").Find("grade_5").GetComponent<UILabel>();
		m_UIGrade[(int)RootGlobal.GRADE.RARE] 		= transform.Find("pop_ring_percent").Find("percent").Find("grade_6").GetComponent<UILabel>();

		m_UIPercent[(int)RootGlobal.GRADE.GUN] 			= m_UIGrade[(int)RootGlobal.GRADE.GUN].transform.Find("percent").GetComponent<UILabel>();
		m_UIPercent[(int)RootGlobal.GRADE.MYTHICAL] 	= m_UIGrade[(int)RootGlobal.GRADE.MYTHICAL].transform.Find("percent").GetComponent<UILabel>();
		m_UIPercent[(int)RootGlobal.GRADE.LEGENDARY] 	= m_UIGrade[(int)RootGlobal.GRADE.LEGENDARY].transform.Find("percent").GetComponent<UILabel>();
		m_UIPercent[(int)RootGlobal.GRADE.EPIC] 		= m_UIGrade[(int)RootGlobal.GRADE.EPIC].transform.Find("percent").GetComponent<UILabel>();
		m_UIPercent[(int)RootGlobal.GRADE.SPECIAL] 		= m_UIGrade[(int)RootGlobal.GRADE.SPECIAL].transform.Find("percent").GetComponent<UILabel>();
		m_UIPercent[(int)RootGlobal.GRADE.RARE] 		= m_UIGrade[(int)RootGlobal.GRADE.RARE].transform.Find("percent").GetComponent<UILabel>();

		for(int i = 0; i < m_UIGrade.Length; ++i)
		{
			m_UIGrade[i].text = RootGlobal.GRADE_NAME[i];
			m_UIPercent[i].text = "0.0%";
		}

		// Setting
		m_SetIconBack[(int)PlayerData.SLOT.FIRST] 		= transform.Find("setting_list").Find("selected_icon_1").GetComponent<UISprite>();
		m_SetIconBack[(int)PlayerData.SLOT.SECOND] 		= transform.Find("setting_list").Find("selected_icon_2").GetComponent<UISprite>();
		m_SetIconBack[(int)PlayerData.SLOT.THIRD] 		= transform.Find("setting_list").Find("selected_icon_3").GetComponent<UISprite>();
		m_SetIconBack[(int)PlayerData.SLOT.FOURTH] 		= transform.Find("setting_list").Find("selected_icon_4").GetComponent<UISprite>();
		m_SetIconBack[(int)PlayerData.SLOT.FIFTH] 		= transform.Find("setting_list").Find("selected_icon_5").GetComponent<UISprite>();	

		for(int i = 0; i < m_SetIconBack.Length; ++i)
			m_SetIcon[i] = m_SetIconBack[i].transform.Find("icon").GetComponent<UISprite>();	
	}
	//--------------------------------------------------------
	//
	// instance private
	//
	//--------------------------------------------------------
	private void RefreshText(int nRing)
	{
		// A negative ring hides the focus panel and shows the empty text instead.
		if(nRing >= 0)
		{	
			m_UIEmptyText.gameObject.SetActive(false);
			m_FocusIcon.gameObject.SetActive(true);
			m_FocusIconBack.gameObject.SetActive(true);
			m_FocusIconName.gameObject.SetActive(true);
			m_FocusIconText.gameObject.SetActive(true);

			m_FocusIcon.spriteName = DEF_Balancing_Ring.getIconSprite(nRing);
			m_FocusIconBack.spriteName = DEF_Balancing_Ring.getIconBackSprite(nRing);
			m_FocusIconName.text = DEF_Balancing_Ring.getName(nRing, 2);
			m_FocusIconText.text = DEF_Balancing_Ring.getText(nRing);
		}
		else
		{
			m_UIEmptyText.gameObject.SetActive(true);
			m_FocusIcon.gameObject.SetActive(false);
			m_FocusIconBack.gameObject.SetActive(false);
			m_FocusIconName.gameObject.SetActive(false);
			m_FocusIconText.gameObject.SetActive(false);
		}
		
		m_UIMakeGold.text = m_MakeGold.ToString();
	
		for(int i = 0; i < m_SetIcon.Length; ++i)
		{
			m_SetIcon[i].spriteName = string.Empty;
			m_SetIconBack[i].spriteName = "iconback_set";
		}

		// Fills the slots left to right with the selected icons in list order.
		int nIndex = 0;
		for(int i = 0; i < m_UIRing.Length; ++i)
		{
			if(m_UIRing[i].IsSelected())
			{
				int nFocus = m_UIRing[i].getRingIndex();
				m_SetIcon[nIndex].spriteName 	= DEF_Balancing_Ring.getIconSprite(nFocus);
				m_SetIconBack[nIndex].spriteName 	= DEF_Balancing_Ring.getIconBackSprite(nFocus);
				++nIndex;
			}
		}
	}
	private void RefreshPercent(int nGrade, bool nPlus)
	{
		if(nPlus)
			++m_GradeCount[nGrade];
		else
			--m_GradeCount[nGrade];

		// If Zero Devide protection
		int nTotalCount = 0; for(int i = 0; i < m_GradeCount.Length; ++i) nTotalCount += m_GradeCount[i];
		// Basis points per ring. With 3 rings, 10000/3 = 3333. With nothing selected the divisor
		// is skipped, and every count being zero keeps every entry at 0.
		int nC = 10000;
		if(nTotalCount > 0)nC = 10000/nTotalCount;

		for(int i = 0; i < m_GradeCount.Length; ++i)
			m_GradePercent[i] = m_GradeCount[i]*nC;

		// Each selected ring also adds fixed bonus chances to grades below its own, and rings of
		// higher grade give larger bonuses.
		for(int i = 0; i < m_GradeCount.Length; ++i)
			for(int j = 0; j < m_GradeCount[i]; ++j)
			{
				if(i == 0)
				{
					m_GradePercent[(int)RootGlobal.GRADE.MYTHICAL]   += 850;
					m_GradePercent[(int)RootGlobal.GRADE.LEGENDARY]  += 45;
					m_GradePercent[(int)RootGlobal.GRADE.EPIC]   	 += 5;
					m_GradePercent[(int)RootGlobal.GRADE.SPECIAL]    += 0;
					m_GradePercent[(int)RootGlobal.GRADE.RARE]       += 0;
				}
				else if(i == 1)
				{
					m_GradePercent[(int)RootGlobal.GRADE.LEGENDARY]  += 720;
					m_GradePercent[(int)RootGlobal.GRADE.EPIC]   	 += 35;
					m_GradePercent[(int)RootGlobal.GRADE.SPECIAL]    += 5;
					m_GradePercent[(int)RootGlobal.GRADE.RARE]       += 0;
				}
				else if(i == 2)
				{
					m_GradePercent[(int)RootGlobal.GRADE.EPIC]   	 += 600;
					m_GradePercent[(int)RootGlobal.GRADE.SPECIAL]    += 35;
					m_GradePercent[(int)RootGlobal.GRADE.RARE]   	 += 5;
				}
				else if(i == 3)
				{
					m_GradePercent[(int)RootGlobal.GRADE.SPECIAL]    += 500;
					m_GradePercent[(int)RootGlobal.GRADE.RARE]   	 += 20;
				}
				else if(i == 4)
				{
					m_GradePercent[(int)RootGlobal.GRADE.RARE]   	 += 400;
				}
				else
				{
					m_GradePercent[(int)RootGlobal.GRADE.RARE]   	 += 1500;
				}
			}

		// 100%
		int nOffset = -1;
		int nIndex = 0;
		for(int i = 0; i < m_GradePercent.Length; ++i)
		{
			if(m_GradePercent[i] > 0)
			{
				if(nOffset < 0)
				{
					nIndex = i;
					nOffset = 0;
				}
				else
				{
					nOffset += m_GradePercent[i];
				}
			}
		}
		if(nOffset >= 0)
		{
			m_GradePercent[nIndex] = 10000 - nOffset;
			// If the first entry goes negative, its deficit is carried into the next index and it
			// is clamped to 0; the last index has nowhere to carry.
			for(int i = 0; i < m_GradePercent.Length - 1; ++i)
			{
				if(m_GradePercent[i] < 0)
				{
					m_GradePercent[i+1] += m_GradePercent[i];
					m_GradePercent[i] = 0;
				}
			}
			nOffset = 0;
			for(int i = 0; i < m_GradePercent.Length; ++i)
				nOffset += m_GradePercent[i];

			DEF.DEBUG("Total : " + nOffset);
		}
	}
	private void RefreshPercentText()
	{
		for(int i = 0; i < m_GradePercent.Length; ++i)
		{
			// Converts hundredths to percent, so 8080 is shown as "80.8%" after the grade's colour
			// prefix.
			float fPercent = m_GradePercent[i] * 0.01f;
			m_TempStr.Remove(0, m_TempStr.Length);
			m_TempStr.Append(RootGlobal.GRADE_COLOR[i]);
			m_TempStr.Append(string.Format("{0:0.0}", fPercent));
			m_TempStr.Append("%");
			m_UIPercent[i].text = m_TempStr.ToString();
		}
	}
	private int MakeRing(bool nIsSame, int nRing)
	{
		// A random sort is used unless all consumed rings shared one sort, in which case that sort
		// is kept.
		int nSort = Random.Range(0, 1000)%DEF_Balancing_Ring.RING_SORT_COUNT;
		nSort = DEF_Balancing_Ring.BlockRing(nSort);
		// Same
		if(nIsSame)
			nSort = DEF_Balancing_Ring.getSort(nRing);

		int nLevel = Random.Range(0, 1000)%10;
		int nGrade = 0;
		// Gives a value from 0 to 10000. It is walked through the cumulative chances: with 8080
		// and 1800 at two consecutive indices, 8500 falls in the second, because 8080 ≤ 8500 <
		// 9880. If no bucket matches, the grade stays index 0.
		int nRandom = Random.Range(0, 100010)%10001;
		int nOffset = 0;
		for(int i = 0; i < m_GradePercent.Length; ++i)
		{
			nOffset += m_GradePercent[i];
			if(nRandom < nOffset)
			{
				nGrade = i;
				break;
			}
		}
		// Rebuilds the ring code from grade, level and sort. Grade index 3, level 7 and sort 4
		// give 4000 + 700 + 4 = 4704, which Select decodes back to grade 3.
		nGrade = (nGrade+1) * 1000;
		nLevel = nLevel * 100;

		m_MakeRing = nGrade+nLevel+nSort;


		m_PageUpgradeRing.OpenPOPGetRing(m_MakeRing, true);

		return DEF_Balancing_Ring.ListRingAdd(m_MakeRing);
	}
}
