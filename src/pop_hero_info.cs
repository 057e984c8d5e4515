/*
 * Shows the player's level, EXP gauge, spendable level points and eight stat rows, and lets the
 * player spend one point on a chosen row. Init clones the "title" template row eight times, gives
 * each clone its index and hides the template. Each row calls OpenConfirm with its index.
 * OnClick_Confirm_OK then spends the point, applies STATE_LEVELUP, saves, and refreshes every row
 * and the point label.
 */
using UnityEngine;

public class pop_hero_info : MonoBehaviour {

	int m_Index;
	
	pop_motion m_POPMotion;
	pop_motion m_POPConfirm;
	
	UILabel m_UILevel;
	UISprite m_UILevelGage;
	UILabel m_UIEXP;
	UILabel m_UIPoint;
	
	/// <summary>
	/// The array is fixed at eight entries; Init fills every slot, so Open and OnClick_Confirm_OK
	/// rely on Init having run first.
	/// </summary>
	scroll_list_heroinfo[] m_UIInfo = new scroll_list_heroinfo[8];
	
	System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder();

	public void Open()
	{
		gameObject.SetActive(true);
		
		m_POPMotion.Play();
		
		for(int i=0;i<m_UIInfo.Length;i++)
		{
			m_UIInfo[i].Refresh();
		}
		
		// The shared builder is cleared before each label is composed, so no text carries over
		// between labels.
		m_TempStr.Remove(0,m_TempStr.Length);
		m_TempStr.Append("LV.");
		m_TempStr.Append(DEF.LEVEL().ToString());
		
		m_UILevel.text = m_TempStr.ToString();
		
		// The fill is shown EXP divided by its maximum, for example 30/120 gives 0.25. Because the
		// division is done in float, a maximum of zero yields Infinity or NaN instead of throwing.
		float aFillAmt = (float)DEF.gSHOWEXP;
		aFillAmt /= (float)DEF.gSHOWEXPMAX;
		
		m_UILevelGage.fillAmount = aFillAmt;
		
		m_TempStr.Remove(0,m_TempStr.Length);
		m_TempStr.Append(DEF.gSHOWEXP.ToString());
		m_TempStr.Append("/");
		m_TempStr.Append(DEF.gSHOWEXPMAX.ToString());
		m_UIEXP.text = m_TempStr.ToString();
		
		m_UIPoint.text = DEF.LevelPoint.ToString();
	}
	
	public void OnClick_Close()
	{
		gameObject.SetActive(false);
	}
	
	public void OpenConfirm(int nIndex)
	{
		// The index is kept until the player confirms, and it is the value passed to
		// STATE_LEVELUP.
		m_Index = nIndex;
		
		m_POPConfirm.Play();
	}
	
	public void OnClick_Confirm_OK()
	{
		DEF.LevelPoint --;
		
		DEF.STATE_LEVELUP(m_Index);
		
		DEF.SAVE();
		DEF.SAVE_NOW();
	
		m_POPConfirm.OnClick_Close();
		
		for(int i=0;i<m_UIInfo.Length;i++)
		{
			m_UIInfo[i].Refresh();
		}
		
		m_UIPoint.text = DEF.LevelPoint.ToString();
	}

	public void Init()
	{
		scroll_list_heroinfo aUI = transform.Find("Grid").Find("title").GetComponent<scroll_list_heroinfo>() as scroll_list_heroinfo;
		
		for(int i=0;i<m_UIInfo.Length;i++)
		{
			// Each clone starts at the template's world position and is reparented under the same
			// grid parent. Its scale is reset to 1 because assigning transform.parent keeps the
			// world scale.
			m_UIInfo[i] = Instantiate(aUI, aUI.transform.position, Quaternion.identity) as scroll_list_heroinfo;
			m_UIInfo[i].transform.parent = aUI.transform.parent;
			m_UIInfo[i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			m_UIInfo[i].gameObject.SetActive(true);
			
			m_UIInfo[i].Init(this, i);
		}
		
		aUI.gameObject.SetActive(false);
		
		m_UILevel = transform.Find("level").Find("level").GetComponent<UILabel>() as UILabel;
		m_UILevelGage = transform.Find("level").Find("gage").GetComponent<UISprite>() as UISprite;
		m_UIEXP = m_UILevelGage.transform.Find("exp").GetComponent<UILabel>() as UILabel;
		m_UIPoint = transform.Find("point").GetComponent<UILabel>() as UILabel;
		
		m_POPMotion = transform.GetComponent<pop_motion>();
		m_POPConfirm = transform.Find("pop_hero_info_confirm").GetComponent<pop_motion>();
	}
}
