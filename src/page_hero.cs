/*
 * Drives the hero management screen. Init must run first: it finds every child widget and popup by
 * name, clones one icon per hero and six starting-slot entries, and passes this page into each
 * popup. Button handlers check game state in DEF and then open an alert or the matching popup. The
 * upgrade popups start page_hero_effect, which calls back into this page during its animation.
 * SetFocus and SetFocusSlot keep the focused hero and the focused starting slot in step. The
 * static gChangeList flag decides whether the hero list is uploaded to the server before the
 * mode-select popup opens.
 */
using UnityEngine;
using System.Collections;

public class page_hero : MonoBehaviour
{	

    /// <summary>
    /// Set on the first SelectMode tap so that gChangeList is forced true only once; OnClick_PVP
    /// clears it again when the player is sent off to register a ranking id.
    /// </summary>
    private bool m_FirstOpenMode;
    private bool m_PlusUPHeroSelectMode;

    /// <summary>
    /// Hero index shown in the detail popup; the level, plus and grade handlers act on it, and
    /// Update reads it for the level-up cost.
    /// </summary>
    private int m_Focus;

    private RootInit m_Root;
    private pop_motion m_POPMotion;

    private page_hero_effect m_PageEffect;

    private pop_select_mode m_POPSelectMode;
	private pop_hero_detail m_UIPOPHeroDetail;

	private pop_hero_levelup m_POPHeroLevelUP;
	private pop_hero_plus m_POPHeroPlus;
	private pop_hero_gradeup m_POPHeroGradeUP;
	private pop_hero_colorup m_POPHeroColorUP;

	private pop_hero_slotopen m_POPHeroSlotOpen;
	private pop_hero_buy m_POPHeroBuy;

    private pop_hero_weapon m_POPHeroWeapon;

    private pop_color_shop m_POPShopColor;

    public pop_network_loading m_POPLoding;

	private UILabel m_UIArtifact;
	private UILabel m_UIRuby;
	private UILabel m_UIDiamond;
	private UILabel m_UICoin;
	private UILabel m_UICount;
	private UILabel m_UICountTime;
	private UILabel m_UIBestStage;
    private UISprite m_UIBestStageGrade;
	private UILabel m_UINeedLevelUP;
	private UILabel m_UINeedPlusUP;

	public const int HERO_COUNT = 24 ;		
	/// <summary>
	/// One icon per hero, where the array index is the hero number; Init fills it by cloning a
	/// template.
	/// </summary>
	private scroll_icon_hero[] m_UIScrollHero = new scroll_icon_hero[HERO_COUNT];
	/// <summary>
	/// Matches DEF.gHeroStartingList element by element, where -1 marks an empty slot.
	/// </summary>
	private scroll_hero_starting[] m_UIScrollStarting = new scroll_hero_starting[6];
	private UIScrollView m_UIScroll;
	private UIGrid m_UIGrid;
	private UIGrid m_UIGridStarting;

    private pop_pvp m_POPPVP;

    public pop_alert m_POPAlert;
    public pop_ranking_id m_POPRanking;

    /// <summary>
    /// True when the lineup or hero data changed and should be sent to the server the next time the
    /// mode popup opens; OpenLoadingPOP clears it after the upload step.
    /// </summary>
    public static bool gChangeList = true;
    /// <summary>
    /// Slot that OnClick_SetOnStarting and OnClick_SetOffStarting write to; SetFocusSlot sets it.
    /// </summary>
    public static int FOCUS_STARTING = 0;

	private System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder();


	public void Open()
	{
		m_UIPOPHeroDetail.gameObject.SetActive(true);
		m_POPMotion.Play();

		m_UIScroll.ResetPosition();
		m_UIGrid.Reposition();
		
		for (int i=0; i<m_UIScrollHero.Length; i++)
		{
			m_UIScrollHero[i].Refresh();
		}

		// Focuses the hero in the first starting slot, or hero 0 when that slot is empty (-1).
		int nHero = DEF.gHeroStartingList[0];
		if (nHero < 0)
		{
			SetFocus(0, false);
		}
		else
		{
			SetFocus(nHero, false);
		}

		RefreshStarting();
	}

	public void OnClick_Close()
	{
        m_Root.GoMain (false, true, false);
        MyAdmob.GetInstance().ShowBanner();
	}

	public void OnClick_LevelUP()
	{
        // A hero above five stars that is already at max level gets no alert; the tap is ignored.
        if (DEF_Balancing_Hero.getHero(m_Focus, false).STAR > 5 && DEF_Balancing_Hero.IsHeroMaxLevel(m_Focus))
            return;

        // A gHeroOpen of zero or less means no hero is owned, so an alert is shown instead of a
        // popup.
        if (DEF.gHeroOpen <= 0)
        {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_NO_HERO));
        }
        else if (DEF_Balancing_Hero.IsHeroMaxLevel(m_Focus))
        {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_MAX_LEVEL_HERO));
        }
        else
        {
            m_POPHeroLevelUP.Open(m_Focus);
        }
	}

    public void OnClick_PlusUP()
	{
        if (DEF_Balancing_Hero.getHero(m_Focus, false).STAR > 5 && DEF_Balancing_Hero.IsHeroMaxPlus(m_Focus))
            return;

         if (DEF.gHeroOpen <= 0)
        {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_NO_HERO));
        }
        else if (DEF_Balancing_Hero.IsHeroMaxPlus(m_Focus))
        {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_MAX_PLUS_HERO));
        }
        else
        {
            // The false argument opens the plus popup in normal mode; OnClick_PlusUP_Select opens
            // it with true. The hero info text is closed so it does not sit over the popup.
            m_POPHeroPlus.Open(false, m_Focus);
            m_UIPOPHeroDetail.OnClick_CloseInfoText();
        }
	}
    public void OnClick_PlusUP_Select()
    {
        if (DEF.gHeroOpen <= 0)
        {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_NO_HERO));
        }
        else if (DEF_Balancing_Hero.IsHeroMaxPlus(m_Focus))
        {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_MAX_PLUS_HERO));
        }
        else
        {
            m_POPHeroPlus.Open(true, m_Focus);
        }
    }

    public void OnClick_Upgrade(int nHero)
	{
		// Five stars is the grade cap here, so a hero with STAR 5 gets the max-star alert.
		if (DEF_Balancing_Hero.getHero(nHero, false).STAR >= 5)
			m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_MAX_STAR_HERO));
		else
		m_POPHeroGradeUP.Open(nHero);
	}

	public void OnClick_ColorUP(int nHero)
	{
		m_POPHeroColorUP.Open(nHero);
	}

	public void OnClick_BuyHero(int nHero)
	{
		m_POPHeroBuy.Open(DEF_Balancing_Hero.getBuyPrice(nHero));
	}

	public void OpenSlotBuy()
	{
		m_POPHeroSlotOpen.Open();
	}

	public bool OnClick_Start()
	{
		// The start is refused unless at least one starting slot holds a hero; for example, a list
		// of all -1 shows the no-ready-hero alert and returns false.
		bool nReady = false;
		for (int i=0; i<DEF.gHeroStartingList.Length; i++)
		{
			if (DEF.gHeroStartingList[i] >= 0)
			{
				nReady = true;
				break;
			}
		}
		if (!nReady)
		{
			m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_NO_READY_HERO));
			return false;
		}

		m_Root.GoStageWithHero(false);

        return true;
	}
    public bool OnClick_Start_Dungeon()
    {
        // Modes unlock by the best stage reached, compared against thresholds kept on
        // pop_select_mode.
        if (DEF.HeroBestHeroMode < pop_select_mode.LOCK_MISSION_DUNGEON)
        {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_MISSION_LOCK_200STAGE));
            return false;
        }

        m_Root.GoStageWithHero(true);

        return true;
    }

    public bool OnClick_Start_Infinite()
    {
        if (DEF.HeroBestHeroMode < pop_select_mode.LOCK_INFINITE_DUNGEON)
        {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_INFINITE_LOCK_100STAGE));
            return false;
        }

        m_Root.GoStageInfinit();

        return true;
    }

    public bool OnClick_PVP()
    {
        if (DEF.HeroBestHeroMode < pop_select_mode.LOCK_PVP_DUNGEON)
        {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_PVP_LOCK_50STAGE));
            return false;
        }

        // An empty ranking id means the player has none yet. The page returns to main, the
        // registration prompt opens, and m_FirstOpenMode is reset so the next SelectMode tap
        // forces an upload again.
        if (DEF.gRankingID.Length < 1)
        {
            m_POPRanking.Open_popNeed();
            OnClick_Close();

            m_POPSelectMode.gameObject.SetActive(false);
            m_FirstOpenMode = false;

            return false;
        }
        else
        {
             page_stage.gModeDungeonInfinite = false;
             page_stage.gModeMissionDungeon = false;

            // Detail and select-mode popups are hidden so that only the PVP popup remains.
            m_UIPOPHeroDetail.gameObject.SetActive(false);
            m_POPSelectMode.gameObject.SetActive(false);

            m_POPPVP.Open();
        }

        return true;
    }

    public void OnClick_SelectMode()
    {
        // Only the first tap forces gChangeList, so the hero list is uploaded at least once before
        // modes are shown.
        if (!m_FirstOpenMode)
        {
            m_FirstOpenMode = true;
            gChangeList = true;
        }
        OpenSelectModePOP();
    }


	public void OnDetail()
	{
		m_UIPOPHeroDetail.gameObject.SetActive(true);	
		m_POPMotion.Play();
	}

	public void OnClick_SetOnStarting(int nHero)
	{
		// Writes the hero into the focused slot, refreshes icons, detail and slots, marks the list
		// changed, and saves.
		DEF.gHeroStartingList[FOCUS_STARTING] = nHero;
		RefreshHero();
		RefreshHeroInfo();
		RefreshStarting();

        gChangeList = true;

		DEF.SAVE();
		DEF.SAVE_NOW();
	}

	public void OnClick_SetOffStarting(int nHero)
	{
		// Empties the focused slot; nHero is not read, since FOCUS_STARTING alone picks the slot.
		DEF.gHeroStartingList[FOCUS_STARTING] = -1;
		RefreshHero();
		RefreshHeroInfo();
		RefreshStarting();

        gChangeList = true;

		DEF.SAVE();
		DEF.SAVE_NOW();
	}

	////////////////////
	// FOR HERO
    public void SetFocus(int nIndex, bool nMotion)
	{
		// Besides focusing the icons and the detail, this moves the slot focus to the slot already
		// holding this hero. Otherwise it moves to the first empty slot, but only if that slot's
		// index is within gHeroOpenStarting. Example: with list [3,-1,...], gHeroOpenStarting 0
		// and focus 5, slot 1 is the first empty one, but 1 > 0, so the slot focus stays where it
		// was.
		m_Focus = nIndex;
		for (int i=0; i<m_UIScrollHero.Length; i++) m_UIScrollHero[i].SetFocus(nIndex, nMotion);
		m_UIPOPHeroDetail.Open(nIndex);

        // The info text, if open, is rebuilt for the newly focused hero.
        if (m_UIPOPHeroDetail.IsOpenInfoText())
        {
            m_UIPOPHeroDetail.RefreshInfoText(0, 0, 0);
        }

        for (int i=0; i<m_UIScrollStarting.Length; i++)
		{
			if (DEF.gHeroStartingList[i] == m_Focus)
			{
                SetFocusSlot(i, false, false);
				return;
			}
		}
		for (int i=0; i<m_UIScrollStarting.Length; i++)
		{
			if (DEF.gHeroStartingList[i] < 0)
			{
				if (i <= DEF.gHeroOpenStarting) SetFocusSlot(i, false, false);
				return;
			}
		}
	}

	public bool IsOpenInfoText()
	{
		return m_UIPOPHeroDetail.IsOpenInfoText();
	}

	public void OpenHeroInfo(int nHero)
	{
		m_UIPOPHeroDetail.OnClick_OpenInfoText();
	}

	////////////////////
	// FOR STARTING
	public void SetFocusSlot(int nSlot, bool nRefreshInfo, bool nMotion)
	{
		// Static, so the slot choice outlives this page instance.
		FOCUS_STARTING = nSlot;
		for (int i=0; i<m_UIScrollStarting.Length; i++) m_UIScrollStarting[i].SetFocus(nSlot, nMotion);

		if (nRefreshInfo)
		{
			// SetFocus then finds this same slot and calls back with nRefreshInfo false, which
			// ends the recursion.
			int nHero = DEF.gHeroStartingList[nSlot];
			if (nHero >= 0)
			{
				m_UIPOPHeroDetail.Open(nHero);
                SetFocus(nHero, nMotion);
			}
		}
	}

	////////////////////
	// REFRESH
	public void RefreshHero()
	{
		// Redraws every hero icon from current DEF data.
		for (int i=0; i<m_UIScrollHero.Length; i++) m_UIScrollHero[i].Refresh();
	}

	public void RefreshHeroInfo()
	{
		// Also refreshes the info text when it is open, so shown stats track the hero's data.
		m_UIPOPHeroDetail.Refresh();
        if (m_UIPOPHeroDetail.IsOpenInfoText())
        {
            m_UIPOPHeroDetail.RefreshInfoText(0, 0, 0);
        }
	}

	public void RefreshStarting()
	{
		for (int i=0; i<m_UIScrollStarting.Length; i++) m_UIScrollStarting[i].Refresh();
	}


	////////////////////
	// LEVEL UP
	public void LevelUPHeroStart(int nSuccessRate, int nUPCount)
	{
		// Entry point from the level-up popup. The effect rolls the successes, calls
		// LevelUPHeroSelect at its midpoint, then calls LevelUPEffect each tick until the effect
		// ends.
		m_PageEffect.StartLevelUPEffect(page_hero_effect.SORT.LEVEL, nSuccessRate, nUPCount);
	}

	public void LevelUPHeroSelect()
	{
		SetFocus(m_Focus, false);
	}

	////////////////////
	// PLUS UP
	public void PlusUPHeroStart(bool nSelect, int nPlusUpCount)
	{
        // Stores the select flag, then runs the plus effect with a 100 rate, so the full count is
        // passed on.
        m_PlusUPHeroSelectMode = nSelect;
        m_PageEffect.StartLevelUPEffect(page_hero_effect.SORT.PLUS, 100, nPlusUpCount);
	}

	public void PlusUPHero()
	{
		SetFocus(m_Focus, false);
	}

	////////////////////
	// GRADE UP
	public void GradeUPHeroStart()
	{
		// A count of 0 is passed because the STAR branch of the effect uses no count and only
		// calls GradeUPHero at its end.
		m_PageEffect.StartLevelUPEffect(page_hero_effect.SORT.STAR, 100, 0);
	}

	/// <summary>
	/// Called by page_hero_effect when the STAR effect finishes. It refreshes all views, reloads
	/// the detail for the focused hero and closes its info text.
	/// </summary>
	public void GradeUPHero()
	{
		RefreshHero();
		RefreshStarting();
		RefreshHeroInfo();

        m_UIPOPHeroDetail.ChangeHero(m_Focus);
        m_UIPOPHeroDetail.RefreshInfoText(0, 0, 1);
        m_UIPOPHeroDetail.OnClick_CloseInfoText();

        // The event name uses the 1-based hero number (focus 4 gives Hero_GradeUP5), and the JSON
        // payload carries the best stage.
        MyFirebase.Log("Hero_GradeUP" + (m_Focus+1), "{\"Stage\":\"" + DEF.HeroBestHeroMode + "\"}");
	}

    public void OnClick_ColorShop()
    {
        m_POPShopColor.OnClick_Open();
    }
	////////////////////////////////
    
	public void Init(RootInit nRoot)
	{
		// Resolves children by fixed names, so renaming a child in the scene breaks this lookup.
		m_Root = nRoot;
		m_POPMotion = transform.GetComponent<pop_motion>();

		m_UIArtifact = transform.Find("soul").GetComponent<UILabel>();
		m_UIRuby = transform.Find("ruby").GetComponent<UILabel>();
        m_UIDiamond = transform.Find("diamond").GetComponent<UILabel>();
        m_UICoin = transform.Find("coin").GetComponent<UILabel>();
		m_UICount = transform.Find("count").GetComponent<UILabel>();
		m_UICountTime = m_UICount.transform.Find("time").GetComponent<UILabel>();
		m_UIBestStage = transform.Find("best_stage").GetComponent<UILabel>();
		m_UIBestStageGrade = transform.Find("grade").GetComponent<UISprite>();
		m_UINeedLevelUP = transform.Find("button_levelup").Find("need").GetComponent<UILabel>();
        m_UINeedPlusUP = transform.Find("button_gradeup").Find("need").GetComponent<UILabel>();
        m_UIPOPHeroDetail = transform.Find("pop_hero_detail").GetComponent<pop_hero_detail>();
		m_UIPOPHeroDetail.Init(this);
		////////////////////
		m_UIScroll = transform.Find("Scroll View").GetComponent<UIScrollView>();
		
		m_UIGrid = m_UIScroll.transform.Find("Grid").GetComponent<UIGrid>();
		scroll_icon_hero tempHero = m_UIGrid.transform.Find("scroll_icon_hero").GetComponent<scroll_icon_hero>();
		for (int i=0; i<m_UIScrollHero.Length; i++)
		{
			// Each clone is reparented under the template's parent with unit scale, so the grid
			// lays it out like the template.
			m_UIScrollHero[i] = Instantiate(tempHero,tempHero.transform.position, Quaternion.identity) as scroll_icon_hero;
			m_UIScrollHero[i].transform.parent = tempHero.transform.parent;
			m_UIScrollHero[i].transform.localScale = new Vector3(1,1,1);
			m_UIScrollHero[i].gameObject.SetActive(true);
			m_UIScrollHero[i].Init(this, i);
		}
        // The template stays in the grid but hidden, so only the clones show.
        tempHero.gameObject.SetActive(false);

		m_UIGridStarting = transform.Find("list_starting").GetComponent<UIGrid>();
		scroll_hero_starting tempHeroStarting = m_UIGridStarting.transform.Find("scroll_hero_starting").GetComponent<scroll_hero_starting>();
		for (int i=0; i<m_UIScrollStarting.Length; i++)
		{
			m_UIScrollStarting[i] = Instantiate(tempHeroStarting,tempHeroStarting.transform.position, Quaternion.identity) as scroll_hero_starting;
			m_UIScrollStarting[i].transform.parent = tempHeroStarting.transform.parent;
			m_UIScrollStarting[i].transform.localScale = new Vector3(1,1,1);
			m_UIScrollStarting[i].gameObject.SetActive(true);
			m_UIScrollStarting[i].Init(i, this);
		}
        tempHeroStarting.gameObject.SetActive(false);
        m_UIGridStarting.Reposition();
		////////////////////
		m_POPHeroLevelUP = transform.Find("pop_hero_levelup").GetComponent<pop_hero_levelup>();
		m_POPHeroLevelUP.Init(this);
		////////////////////
		m_POPHeroPlus = transform.Find("pop_hero_plus").GetComponent<pop_hero_plus>();
		m_POPHeroPlus.Init(this);
		////////////////////
		m_POPHeroGradeUP = transform.Find("pop_hero_gradeup").GetComponent<pop_hero_gradeup>();
		m_POPHeroGradeUP.Init(this);
		////////////////////
		m_POPHeroColorUP = transform.Find("pop_hero_colorup").GetComponent<pop_hero_colorup>();
		m_POPHeroColorUP.Init(this);
		////////////////////
		m_POPHeroSlotOpen = transform.Find("pop_hero_slotopen").GetComponent<pop_hero_slotopen>();
		m_POPHeroSlotOpen.Init(this);
		////////////////////
		m_POPHeroBuy = transform.Find("pop_hero_buy").GetComponent<pop_hero_buy>();
		m_POPHeroBuy.Init(this);
		////////////////////
		m_PageEffect = transform.Find("page_hero_effect").GetComponent<page_hero_effect>();
		m_PageEffect.Init(this);
		////////////////////
        m_POPPVP = transform.Find("pop_pvp").GetComponent<pop_pvp>();
        m_POPPVP.Init(this, nRoot);

        m_POPSelectMode = transform.Find("pop_select_mode").GetComponent<pop_select_mode>();
        m_POPSelectMode.Init(this);
        ////////////////////
        m_POPHeroWeapon = transform.Find("pop_hero_weapon").GetComponent<pop_hero_weapon>();
        m_POPHeroWeapon.Init();
        ///////////////////
        m_POPShopColor = transform.Find("pop_color_shop").GetComponent<pop_color_shop>();
        m_POPShopColor.Init();
    }
    

	void Update()
	{
		// Labels are rewritten every frame from DEF, so changes made elsewhere show without any
		// explicit refresh; the level-up cost follows m_Focus.
		m_UIArtifact.text = DEF.ARTIFACT.ToString();
        m_UIRuby.text = DEF.Cash.ToString();
		m_UIDiamond.text = DEF.Diamond.ToString();
		m_UICoin.text = DEF.GOLD.ToString();
		m_UIBestStage.text = DEF.HeroBestHeroMode.ToString();
		m_UIBestStageGrade.spriteName = DEF_Balancing.getGradeSprite(DEF.Grade(DEF.HeroBestHeroMode));
		m_UINeedLevelUP.text = DEF_Balancing_Hero.getCoinNeedToLevelUP(m_Focus).ToString();
    }
    

    public bool LevelUPEffect(int nTimer, int nLevelUP)
	{
		// Called each tick by page_hero_effect after its plus animation. A true return ends the
		// effect and triggers the save.
		return m_UIPOPHeroDetail.LeveUPEffect(nTimer, nLevelUP);
	}

    public bool PlusUPEffect(int nTimer, int nPlusUpCount)
    {
        return m_UIPOPHeroDetail.PlusUPEffect(nTimer, nPlusUpCount);
    }


    public void OpenSelectModePOP()
    {
        // In the Windows editor or for the listed cloud or ranking ids, gChangeList is cleared, so
        // the coroutine skips the upload and only shows the loading popup.
        if (Application.platform == RuntimePlatform.WindowsEditor
            || DEF.gCloudID == "CLOUD_ID_PLACEHOLDER" 
            || DEF.gRankingID == "tester01")
        {
            Debug.Log("No Update Hero Data");
            gChangeList = false;
        }

        StartCoroutine(OpenLoadingPOP());
    }

    IEnumerator OpenLoadingPOP()
    {
        // The loading popup stays up for at least one second, and longer if an upload runs.
        m_POPLoding.Load();

        yield return new WaitForSeconds(1.0f);

        if (gChangeList == true)
        {
            // The upload needs a ranking id longer than one character.
            if(DEF.gRankingID.Length > 1)
            {
                WWWForm wwwForm = new WWWForm();
                wwwForm.AddField("page", "sc_robin_pvp_getheroinfo");
                wwwForm.AddField("phone", DEF.gInfo_TEL);
                wwwForm.AddField("id", DEF.gRankingID);
                wwwForm.AddField("cloud", DEF.gCloudID);
                wwwForm.AddField("version", DEF.gInfo_VerCode);
                wwwForm.AddField("package", DEF.gInfo_Package);
                wwwForm.AddField("market", RootInit.MARKET);
                wwwForm.AddField("language", RootInit.LANGUAGE);
                wwwForm.AddField("best", DEF.HeroBestHeroMode.ToString());
                wwwForm.AddField("auto", DEF.gAutoType.ToString());
                // The form carries device, version, market and best-stage fields plus the encoded
                // hero list; the coroutine waits until the request completes.
                wwwForm.AddField("data", DEF_Balancing_Hero.getHeroListNetworkData());

                WWW www = new WWW("https://api.robin-game.example/sc_robin_gate", wwwForm);
                yield return www;
            }

            // Cleared whether or not the request was sent, so the next open skips the upload until
            // something changes again.
            gChangeList = false;
        }

        m_POPLoding.Close();
        // The PVP ticket display is updated before the mode popup opens.
        m_POPPVP.UpdateTicket();
        m_POPSelectMode.Open();

        yield return null;
    }
}
