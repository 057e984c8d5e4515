/*
 * Drives a PvP ranking panel. Init must run first: it resolves each child widget by path and
 * clones a template row into 30 list rows. Open parses a '#'-separated list, fills the rows and
 * triggers the first row's click. RefreshHerosSpine parses one player's '$'-separated record into
 * heroes, star icons, rings and mission emblems, reading optional sections through a moving index.
 */
using UnityEngine;

public class pop_ranking_pvp : MonoBehaviour
{
	// Parent...
	private pop_pvp m_POPPvP;
	private pop_motion m_POPRankingInfo;

	// UI...
	private UIScrollView m_UIScroll;
	private UIGrid m_UIGrid;
	private UILabel m_UINameOther;

	private UIGrid m_UIOtherTeam;
	private UIGrid m_UIOtherTeamStarGrid;
	private UIGrid m_UIOtherTeamMissionGrid;
	private UIGrid m_UIOtherTeamRingGrid;

	private UILabel m_UITime;

	// Etc...
	private Vector3 m_TempVec = new Vector3();
	private System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder();

	/// <summary>
	/// Fixed pool of list rows filled by Init. Open shows at most 30 entries, one per row, and
	/// ignores any further entries in the data.
	/// </summary>
	private scroll_ranking_pvp[] m_UIItem = new scroll_ranking_pvp[30];
	/// <summary>
	/// Six hero slots, matched by index with the six star icons and with fields 7 to 12 of the
	/// record parsed by RefreshHerosSpine.
	/// </summary>
	private Spine.Unity.SkeletonAnimation[] m_OtherTeam = new Spine.Unity.SkeletonAnimation[6];
	private Icon_star[] m_OtherTeamStar = new Icon_star[6];

	private UISprite[] m_UIOtherMission = new UISprite[10];

	private UISprite[] m_UIOtherRing = new UISprite[5];
	private UISprite[] m_UIOtherRingBack = new UISprite[5];

	public void Open(string nData)
	{
		// Field 0 is the entry count. Fields 1 to count each hold a text value and three integers
		// separated by '+'.
		string[] aTemp = nData.Split('#');

		int nTotal = int.Parse(aTemp[0]);

		gameObject.SetActive(true);

		m_UIScroll.ResetPosition();
		m_UIGrid.Reposition();

		for(int i=0; i<m_UIItem.Length; ++i)
		{
			if(i < nTotal)
			{
				string[] nTemp = aTemp[i + 1].Split('+');
				m_UIItem[i].Refresh( i + 1, nTemp[0], int.Parse(nTemp[1]), int.Parse(nTemp[2]), int.Parse(nTemp[3]) );
			}
			else
				m_UIItem[i].gameObject.SetActive(false);
		}

		// With no entries, the loop above has hidden every row. Row 0 is then refreshed as rank 1
		// with the local ranking ID and the values 100, 0, 0.
		if(nTotal == 0)
		{
			m_UIItem[0].Refresh( 1, DEF.gRankingID, 100, 0, 0 );
		}

		// Invokes the first row's click handler after filling, so its logic runs as if the user
		// had tapped it.
		m_UIItem[0].OnClick_Button();
	}

	public void OnClick_RankRewardInfo()
	{
		m_POPRankingInfo.Play();
	}

	public void OnClick_Close()
	{
		// Two-step close: an open reward-info popup is closed first, and only a later call hides
		// the panel.
		if(m_POPRankingInfo.gameObject.activeSelf)
			m_POPRankingInfo.gameObject.SetActive(false);
		else
			gameObject.SetActive(false);
	}

	/// <summary>
	/// nRanking and nID only build the heading. nData must carry at least 13 '$' fields, since
	/// fields 7 to 12 are read without a length check.
	/// </summary>
	public void RefreshHerosSpine( string nData, int nRanking, string nID )
	{
		string[] aTemp = nData.Split('$');

		// Name
		DEF.DEBUG(nData);

		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append(nRanking.ToString());
		m_TempStr.Append("위 ");
		m_TempStr.Append(nID);
		m_UINameOther.text = m_TempStr.ToString();

		int nPosX = 0;
		// Team

		for(int i=0; i<6; ++i)
		{
			// Each hero field is weapon+star+plus+level. A negative weapon marks an empty slot,
			// and the rest of that field is not parsed.
			string[] nTemp = aTemp[7 + i].Split('+');

			int nWeapon = int.Parse(nTemp[0]);

			if(nWeapon >= 0)
			{
				int nStar = int.Parse(nTemp[1]);
				int nPlus = int.Parse(nTemp[2]);
				int nLevel = int.Parse(nTemp[3]);

				DEF.DEBUG("[STAR : " + nStar + "][PLUS : " + nPlus + "][LEVEL : " + nLevel + "]");

				DEF_Balancing_Hero.SetHeroByStar(m_OtherTeam[i], nWeapon, nStar);
				m_OtherTeamStar[i].Refresh(nStar);
				m_OtherTeam[i].gameObject.SetActive(true);

				m_TempVec.Set(50.0f, 50.0f ,0.0f);

				m_TempVec = DEF_Balancing_Hero.CharactorResize(nWeapon, m_TempVec, false);

				// The size from CharactorResize is applied only for weapons 22 and 23. Every other
				// hero is reset to the 50 by 50 base scale.
				if(nWeapon == 22 || nWeapon == 23)
					m_OtherTeam[i].transform.localScale = m_TempVec;
				else
				{
					m_TempVec.Set(50.0f, 50.0f ,0.0f);
					m_OtherTeam[i].transform.localScale = m_TempVec;
				}
			}
			else
			{
				// Each empty slot shifts both grids 45 units right. With two empty slots nPosX is
				// 90, so the team grid lands at x 162 and the star grid at x 147.
				nPosX += 45;
				m_OtherTeam[i].gameObject.SetActive(false);
				m_OtherTeamStar[i].gameObject.SetActive(false);
			}
		}

		m_UIOtherTeam.Reposition();
		m_TempVec.Set(72.0f + nPosX, -231.0f, 0.0f);
		m_UIOtherTeam.transform.localPosition = m_TempVec;
		m_UIOtherTeamStarGrid.Reposition();
		m_TempVec.Set(57.0f + nPosX, -262.0f, 0.0f);
		m_UIOtherTeamStarGrid.transform.localPosition = m_TempVec;

		// From field 13 on, the record is read in order through nNowPos: state values, five ring
		// IDs, an artifact count with its entries, then mission values. Each section is read only
		// if a field still exists at the cursor.
		int nNowPos = 13;
		if(aTemp.Length > nNowPos)
		{
		// State
			for(int i=0; i<pop_pvp.gOtherSTATE.Length; ++i)
			{
				// State entries are passed over, one per element of pop_pvp.gOtherSTATE, without
				// being read here.
				nNowPos ++;
			}
		}

		if(aTemp.Length > nNowPos)
		{
			//Ring Icon
			for(int i=0; i<5; ++i)
			{
				int nTemp = int.Parse(aTemp[nNowPos]);
				nNowPos ++;

				// A negative ring ID shows an empty icon on the grade_1 backing.
				if(nTemp < 0)
				{
					m_UIOtherRing[i].spriteName = string.Empty;
					m_UIOtherRingBack[i].spriteName = "grade_1";
				}
				else
				{
					m_UIOtherRing[i].spriteName = DEF_Balancing_Ring.getIconSprite(nTemp);
					m_UIOtherRingBack[i].spriteName = DEF_Balancing_Ring.getIconBackSprite(nTemp);
				}
			}

			m_UIOtherTeamRingGrid.Reposition();
		}


		if(aTemp.Length > nNowPos)
		{
			//ARTIFACT
			int nTotal = int.Parse(aTemp[nNowPos]);
			nNowPos ++;

			// Artifact entries are passed over by moving the cursor once per counted artifact, up
			// to the length of pop_pvp.gOtherArtifactList.
			for(int i=0; i<pop_pvp.gOtherArtifactList.Length; ++i)
			{
				if(i < nTotal)
				{
					nNowPos ++;
				}
			}
		}


		// All emblems are hidden first, so a record without mission data shows none left from the
		// previous player.
		for(int i=0; i<m_UIOtherMission.Length; ++i)
		{
			m_UIOtherMission[i].gameObject.SetActive(false);
		}

		if(aTemp.Length > nNowPos)
		{
			int [] nMission = new int [pop_pvp.gOtherMissionClear.Length];
			for(int i=0; i<nMission.Length; ++i)
			{
				nMission[i] = int.Parse(aTemp[nNowPos]);
				nNowPos ++;
			}

			int nViewPos = 0;
			// Mission values come in six triples. A triple with any positive value adds one
			// emblem, chosen by the last positive member, so (1, 0, 2) gives ranking_emblem_12 and
			// (1, 0, 0) gives ranking_emblem_11. Shown emblems are packed from slot 0.
			for(int k=0; k<6; ++k)
			{
				int n1 = nMission[3 * k + 0];
				int n2 = nMission[3 * k + 1];
				int n3 = nMission[3 * k + 2];

				if(n1 > 0 || n2 > 0  || n3 > 0)
				{
					m_UIOtherMission[nViewPos].gameObject.SetActive(true);

					if(n3 > 0)
						m_UIOtherMission[nViewPos].spriteName = "ranking_emblem_12";
					else if(n2 > 0)
						m_UIOtherMission[nViewPos].spriteName = "ranking_emblem_10";
					else if(n1 > 0)
						m_UIOtherMission[nViewPos].spriteName = "ranking_emblem_11";

					nViewPos ++;
				}
			}

			m_UIOtherTeamMissionGrid.Reposition();
		}
	}

	public void SetTimeText( string nStrTime )
	{
		m_UITime.text = nStrTime;
	}

	public void Init(pop_pvp nPOPPvP)
	{
		m_POPPvP = nPOPPvP;

		m_UIScroll = transform.Find("Scroll View").GetComponent<UIScrollView>();
		m_UIGrid = m_UIScroll.transform.Find("Grid").GetComponent<UIGrid>();

		scroll_ranking_pvp nUI = m_UIGrid.transform.Find("scroll_ranking_pvp").GetComponent<scroll_ranking_pvp>();

		for(int i=0; i<m_UIItem.Length; ++i)
		{
			// Each clone is parented beside the template, given unit scale, activated and bound to
			// this panel. The template is hidden afterwards, so only the clones show.
			m_UIItem[i] = Instantiate< scroll_ranking_pvp >(nUI, nUI.transform.position, Quaternion.identity);
			m_UIItem[i].transform.parent = nUI.transform.parent;
			m_UIItem[i].transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
			m_UIItem[i].gameObject.SetActive(true);

			m_UIItem[i].Init(this);
		}

		nUI.gameObject.SetActive(false);


		// Other
		m_UIOtherTeam = transform.Find("focusteam").GetComponent<UIGrid>();
		m_OtherTeam[0] = m_UIOtherTeam.transform.Find( "hero1" ).GetComponent<Spine.Unity.SkeletonAnimation>();
		m_OtherTeam[1] = m_UIOtherTeam.transform.Find( "hero2" ).GetComponent<Spine.Unity.SkeletonAnimation>();
		m_OtherTeam[2] = m_UIOtherTeam.transform.Find( "hero3" ).GetComponent<Spine.Unity.SkeletonAnimation>();
		m_OtherTeam[3] = m_UIOtherTeam.transform.Find( "hero4" ).GetComponent<Spine.Unity.SkeletonAnimation>();
		m_OtherTeam[4] = m_UIOtherTeam.transform.Find( "hero5" ).GetComponent<Spine.Unity.SkeletonAnimation>();
		m_OtherTeam[5] = m_UIOtherTeam.transform.Find( "hero6" ).GetComponent<Spine.Unity.SkeletonAnimation>();

		m_UIOtherTeamStarGrid = transform.Find("focusteam_star").GetComponent<UIGrid>();
		m_OtherTeamStar[0] = m_UIOtherTeamStarGrid.transform.Find( "hero1" ).GetComponent<Icon_star>();
		m_OtherTeamStar[1] = m_UIOtherTeamStarGrid.transform.Find( "hero2" ).GetComponent<Icon_star>();
		m_OtherTeamStar[2] = m_UIOtherTeamStarGrid.transform.Find( "hero3" ).GetComponent<Icon_star>();
		m_OtherTeamStar[3] = m_UIOtherTeamStarGrid.transform.Find( "hero4" ).GetComponent<Icon_star>();
		m_OtherTeamStar[4] = m_UIOtherTeamStarGrid.transform.Find( "hero5" ).GetComponent<Icon_star>();
		m_OtherTeamStar[5] = m_UIOtherTeamStarGrid.transform.Find( "hero6" ).GetComponent<Icon_star>();


		m_UIOtherTeamMissionGrid = transform.Find("focusteam_else_info").Find("mission").GetComponent<UIGrid>();
		for(int i=0; i<m_UIOtherMission.Length; ++i)
		{
			m_UIOtherMission[i] = m_UIOtherTeamMissionGrid.transform.Find( (i + 1).ToString() ).GetComponent<UISprite>();
		}

		m_UIOtherTeamRingGrid = transform.Find("focusteam_else_info").Find("ring").GetComponent<UIGrid>();
		for(int i=0; i<m_UIOtherRing.Length; ++i)
		{
			m_UIOtherRing[i] = m_UIOtherTeamRingGrid.transform.Find( (i + 1).ToString() ).GetComponent<UISprite>();
			m_UIOtherRingBack[i] = m_UIOtherRing[i].transform.Find( "back" ).GetComponent<UISprite>();
		}

		for(int i=0; i<m_OtherTeamStar.Length; ++i)
		{
			m_OtherTeamStar[i].Init();
		}
		m_UINameOther = transform.Find("name").GetComponent<UILabel>();

		m_POPRankingInfo = transform.Find("pop_ranking_result_info").GetComponent<pop_motion>();


		m_UITime = transform.Find("time").GetComponent<UILabel>();
	}
}
