/*
 * Acts as the scene's root controller. Awake resets the static flags, runs DEF.LOAD and
 * RootGlobal.Init, finds and initializes each page and popup under its own transform by child
 * name, and ends on the intro page. The Go methods switch pages by toggling page GameObjects,
 * showing or hiding the ad banner and picking background music. FixedUpdate advances
 * DEF.gServerTime and polls the banner and the shop video button, while Update turns an Escape
 * press into the finish popup. Every Go method uses the page fields, so none may run before Awake
 * has filled them.
 */
using UnityEngine;
using System.Collections;

public class RootInit : MonoBehaviour 
{
	public static bool gCheat;
	public static bool gLoadBlock;
	public static bool gSaveBlock;

	public const string BLACK_ID = "sample_user";

	private page_bag m_PageBag;

	private page_intro m_PageIntro;
	private page_main m_PageMain;
	private page_stage m_PageStage;
	private page_shop m_PageShop;

	private page_pvp m_PagePVP;

	private page_hero m_PageHero;

	private pop_ranking_list m_POPRanking;

	public MySound m_Sound;

	private int m_MainCount;

	private float m_Frame;
	private Vector3 m_TempVec = new Vector3();

	public pop_motion m_POPFinish;

	public MyCloud m_MyCloud;


	public static string MARKET = "GOOGLE";

	private bool m_CheckBanner;

	void Awake()
	{
		Debug.Log("#########################################");
		Debug.Log("#########################################");
		Debug.Log("############  RONIN STORY  ##############");
		Debug.Log("#########################################");
		Debug.Log("#########################################");

		MyAndroidPlugin.GetInstance();

		Application.targetFrameRate = 60;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		gCheat = false;
		gLoadBlock = false;
		gSaveBlock = false;

		DEF.LOAD();

		RootGlobal.Init();

		// Pages are found by exact child name; a missing child or component makes this chain throw
		// a NullReferenceException, and the rest of Awake, GoIntro included, never runs.
		m_PageBag = transform.Find("page_bag").GetComponent<page_bag>();
		m_PageBag.Init(this);
		
		m_PageIntro = transform.Find("page_intro").GetComponent<page_intro>();
		m_PageIntro.Init(this);
		m_PageMain = transform.Find("page_main").GetComponent<page_main>();
		m_PageMain.Init(this);
		m_PageStage = transform.Find("page_stage").GetComponent<page_stage>();
		m_PageStage.Init(this);
		m_PageShop = transform.Find("page_shop").GetComponent<page_shop>();
		m_PageShop.Init();

		m_PagePVP = transform.Find("page_pvp").GetComponent<page_pvp>();
		m_PagePVP.Init(this);

		m_PageHero = transform.Find("page_hero").GetComponent<page_hero>();
		m_PageHero.Init(this);

		m_POPRanking = transform.Find("pop_ranking_list").GetComponent<pop_ranking_list>();
		m_POPRanking.Init();

		// Must stay after every lookup, since GoIntro uses the page fields set above.
		GoIntro();

		DEF.DEBUG("RootInit 4");
	}

	public void GoIntro()
	{
		m_PageIntro.gameObject.SetActive(true);
		m_PageMain.gameObject.SetActive(false);
		m_PageStage.gameObject.SetActive(false);
		m_PageHero.gameObject.SetActive(false);
		m_PagePVP.gameObject.SetActive(false);
		m_Sound.PlayBG_Intro();
	}

	public void GoStage()
	{
		GoStageWithHero(false);
	}

	public void GoPVP()
	{
		m_PageHero.gameObject.SetActive(false);
		m_PageMain.gameObject.SetActive(false);
		m_PagePVP.Open();
		m_Sound.PlayBG_Stage();
	}

	public void GoStageWithHero(bool nDungeon)
	{
		MyAdmob.GetInstance().HiddenBanner();
		m_PageHero.gameObject.SetActive(false);
		m_PageMain.gameObject.SetActive(false);
		m_PagePVP.gameObject.SetActive(false);
		// The dungeon flag goes in as the fourth argument; GoStageInfinit differs only in passing
		// false second and true fifth, with dungeon always false.
		m_PageStage.StartStageInfo(DEF.HeroBestHeroMode, true, false, nDungeon, false);
		m_Sound.PlayBG_Stage();
	}


	public void GoStageInfinit()
	{
		MyAdmob.GetInstance().HiddenBanner();
		m_PageHero.gameObject.SetActive(false);
		m_PageMain.gameObject.SetActive(false);
		m_PagePVP.gameObject.SetActive(false);
		m_PageStage.StartStageInfo(DEF.HeroBestHeroMode, false, false, false, true);
		m_Sound.PlayBG_Stage();
	}

	public void GoMain(bool nFromHero, bool nADSCounting, bool nAfterAuto)
	{
		MyAdmob.GetInstance().ShowBanner();
		m_PageMain.gameObject.SetActive(true);
		m_PageMain.RefreshStageText();
		m_PageMain.RefreshNew();
		m_PageMain.RefreshFull();
		m_PageStage.gameObject.SetActive(false);
		m_PageHero.gameObject.SetActive(false);
		m_PagePVP.gameObject.SetActive(false);
		// Ad counting and the main music restart happen only when not coming from the hero page
		// and counting is requested; otherwise the current music keeps playing.
		if (nFromHero == false && nADSCounting == true)
		{
			ShowPOPBannerAfterStage();
			m_Sound.PlayBG_Main();
		}
	}

	public void GoHero(bool nFromStage, bool nFrommPVP)
	{
		MyAdmob.GetInstance().HiddenBanner();

		m_PageIntro.gameObject.SetActive(false);
		m_PageMain.gameObject.SetActive(false);
		m_PageStage.gameObject.SetActive(false);
		m_PagePVP.gameObject.SetActive(false);
		m_PageHero.Open();
		if (nFrommPVP == true)
		{
			m_PageHero.OnClick_PVP();
		}
	}

	public void ShowPOPBannerAfterStage()
	{
		m_MainCount ++;
		// Every tenth counted call shows the popup and the rest only preload it: calls 1 to 9
		// load, call 10 shows, call 20 shows again.
		if (m_MainCount % 10 == 0)
		{
			MyAdmob.GetInstance().ShowPOP(false);
		}
		else
		{
			MyAdmob.GetInstance().LoadPOP();
		}
	}

	public void OpenRatePOP_First()
	{
		m_PageMain.OpenRatePOP_First();
	}

	public void OpenRatePOP_Second()
	{
		m_PageMain.OpenRatePOP_Second();
	}

	public void OpenBag()
	{
		m_PageBag.Open();
	}

	void FixedUpdate()
	{
		// Inside FixedUpdate, Time.deltaTime is the fixed step. Each time the sum passes 0.03 s,
		// 0.03 is taken off and 30 is added to gServerTime, about 1000 per second, which the icon
		// timers turn into seconds with *0.001. With a 0.02 s step the sum goes 0.02, then 0.04,
		// which ticks and leaves 0.01.
		m_Frame += Time.deltaTime;
		if (m_Frame > 0.03f)
		{
			m_Frame -= 0.03f;
			DEF.gServerTime += 30;
		}

		CheckBanner();

		m_PageShop.UpdateVideoButton();
	}

	void Update()
	{


		if(Input.GetKeyUp(KeyCode.Escape) == true)
		{
			DEF.DEBUG("BackKeyStart");
			// The flag keeps repeated Escape presses from stacking coroutines until BackKey clears
			// it.
			if(DEF.gBACKKEY == false)
			{
				DEF.gBACKKEY = true;
				DEF.DEBUG("BackKeyStart");
				StartCoroutine(BackKey());
			}
		}
	}

	IEnumerator BackKey()
	{
		// The popup opens only if gBACKKEY is still set after the 0.1 s wait, so clearing it
		// within that window cancels the popup.
		yield return new WaitForSeconds(0.1f);
		if(DEF.gBACKKEY == true)
		{
			DEF.gBACKKEY = false;
			OpenFinishPOP();
		}
	}

	public void OpenFinishPOP()
	{
		m_POPFinish.Play();
		MyAdmob.GetInstance().HiddenBanner();
		MyAdmob.GetInstance().ShowEndBanner();
	}

	public void OnClick_CloseFinishPOP()
	{
		m_POPFinish.OnClick_Close();
		MyAdmob.GetInstance().HiddenEndBanner();
	}

	public void OnClick_Exit()
	{
		m_MyCloud.BackUPData();
		Application.Quit();
	}

	public void OnClick_GoMarket()
	{
		if(MARKET.Equals("TSTORE"))
		{
			Application.OpenURL(DEF.TSTORE_URL);
		}
		else
		{
			Application.OpenURL("market://details?id="+DEF.gInfo_Package);
		}
	}

	void OnApplicationPause(bool pauseStatus)
	{
		// False means the app is resuming, so server time is requested again on each resume.
		if(pauseStatus == false)
		{
			MyCheckTime.GetInstance().getServerTime(true);
		}
	}

	public static string LANGUAGE
	{
		get
		{
			if (Application.systemLanguage == SystemLanguage.Korean)
			{
				return "Korean";
			}
			else
			{
				return "English";
			}
		}
	}

	private void CheckBanner()
	{
		if(DEF.g3000VIPRuby >= 0)
		{
			// The latch means the main page is raised to y 20 and the banner hidden once per
			// component lifetime, the first time g3000VIPRuby is zero or more.
			if(m_CheckBanner == false)
			{
				m_CheckBanner = true;
				m_TempVec = m_PageMain.transform.localPosition;
				m_TempVec.y = 20;
				m_PageMain.transform.localPosition = m_TempVec;
				MyAdmob.GetInstance().HiddenBanner();
			}
		}
	}
}
