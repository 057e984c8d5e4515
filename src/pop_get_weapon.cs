/*
 * Runs the weapon draw popup. A paid draw costs 100 cash, and a video draw is allowed only while
 * gBonusWeaponTime is 0; both add ten random weapons through DoWeaponGatcha. Init must run first
 * because it clones one template icon into the ten result slots. The video path only starts the
 * ad; FixedUpdate finishes it when the static gUnityADS flag turns true, checks the inventory
 * again, sets the timer and performs the draw. Closing refreshes the main page.
 */
using UnityEngine;
using System.Text;


public class pop_get_weapon : MonoBehaviour
{
    pop_motion	    m_POPList;
    pop_motion      m_POPFirst;
    UILabel m_UIFirstTitle;
    UISprite m_ButtonOK;
    UISprite m_ButtonMore;

    page_main       m_PageMain;

    public pop_alert	m_POPAlert;


    Vector3         m_TempVec = new Vector3();
    /// <summary>
    /// Ten icons, so each draw yields ten weapons; Init fills the array.
    /// </summary>
    icon_weapon[] m_FocusIcon = new icon_weapon[10];
    StringBuilder m_TempStr = new StringBuilder();

    public static bool gUnityADS = false;


    public void Open()
	{
		gameObject.SetActive(true);
        

        
        m_POPList.gameObject.SetActive(false);
        m_POPFirst.gameObject.SetActive(true);
        m_POPFirst.Play();

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append(DEF_Balancing_Weapon.getWeaponLevel(true).ToString());
        // The title's "[%]" placeholder is replaced with the current weapon level.
        m_UIFirstTitle.text = RootGlobal.GetString(RootGlobal.TAG.TEXT_GET_WEAPON_LEVEL).Replace("[%]", m_TempStr.ToString());
        m_UIFirstTitle.gameObject.SetActive(true);

        m_ButtonOK.gameObject.SetActive(true);
        m_TempVec = m_ButtonOK.transform.localPosition;
        m_TempVec.x = -80;
        m_ButtonOK.transform.localPosition = m_TempVec;

        m_ButtonMore.gameObject.SetActive(true);
        m_TempVec = m_ButtonMore.transform.localPosition;
        m_TempVec.x = 80;
        m_ButtonMore.transform.localPosition = m_TempVec;

    }



    public void OnClick_Gatcha()
    {
        // A full inventory stops the draw before any cash is used.
        if (DEF_Balancing_Weapon.CheckInAllFull() == true)
        {
            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_WEAPON_OVER));
            return;
        }


        if (DEF.Cash >= 100)
        {
            DEF.UseCash(-100);

            DoWeaponGatcha();

            MyFirebase.Log("Gatcha_Weapon", "{\"Market\":\"" + RootInit.MARKET + "\",\"Best\":\"" + DEF.HeroBestHeroMode + "\"}");
        }
        else
        {

            m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_LESS_CASH));
        }
    }

    public void OnClick_Video()
    {
        // Offered only when gBonusWeaponTime is 0 and a server time is known. gUnityADS is cleared
        // first, so only a flag set after this call makes FixedUpdate draw.
        if (DEF.gBonusWeaponTime == 0 && DEF.gServerTime > 0)
        {
            gUnityADS = false;
            MyUnityADS.ShowUnityAds(MyUnityADS.FROM.BONUS_WEAPON);
        }
    }

    public void DoWeaponGatcha()
    {

        DEF.MISSION_DO(4);



        // Each of the ten slots gets its own weapon. Its kind is Random.Range(0, 6000) % 6, which
        // is 0 to 5 cast to WEAPON, and its level is whatever getWeaponLevel(true) returns. The
        // weapon is added to the list and shown in icon i.
        for (int i = 0; i < m_FocusIcon.Length; ++i)
        {
            int nRingSymbol = Random.Range(0, 100000) % 10000;
            int nWeaponLevel = DEF_Balancing_Weapon.getWeaponLevel(true);

            

            int nWeaponOrder = Random.Range(0, 6000) % 6;
            DEF_Balancing_Weapon.ListWeaponAdd((DEF_Balancing_Weapon.WEAPON)nWeaponOrder, nWeaponLevel);


            DEF.SAVE();
            

            m_POPFirst.gameObject.SetActive(false);
            m_POPList.gameObject.SetActive(true);
            m_POPList.Play();



 

            m_FocusIcon[i].Refresh((DEF_Balancing_Weapon.WEAPON)nWeaponOrder, nWeaponLevel);
          }
    }

    public void OnClick_Close()
	{
		gameObject.SetActive(false);
        m_PageMain.RefreshNew();
        m_PageMain.RefreshFull();

    }




    public void Init(page_main nPageMain)
    {
        m_PageMain = nPageMain;

        m_POPList = transform.Find("pop").GetComponent<pop_motion>();
        m_POPFirst = transform.Find("pop_first").GetComponent<pop_motion>();

        m_UIFirstTitle = m_POPFirst.transform.Find("title").GetComponent<UILabel>();

        icon_weapon origin = transform.Find("pop").Find("Grid").Find("icon").GetComponent<icon_weapon>();

        for (int i = 0; i < m_FocusIcon.Length; ++i)
        {
            // Each clone is placed under the template's parent and set to scale 1 after
            // reparenting. The template itself is hidden afterwards, so only the ten clones show.
            m_FocusIcon[i] = Instantiate(origin, origin.transform.position, Quaternion.identity) as icon_weapon;
            m_FocusIcon[i].transform.parent = origin.transform.parent;
            m_FocusIcon[i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            m_FocusIcon[i].gameObject.SetActive(true);
            m_FocusIcon[i].Init();


        }
        origin.gameObject.SetActive(false);

        m_ButtonOK = transform.Find("pop").Find("button").GetComponent<UISprite>();
        m_ButtonMore = transform.Find("pop").Find("button_more").GetComponent<UISprite>();




    }



    void FixedUpdate()
    {
        if (gUnityADS)
        {
            gUnityADS = false;

            if (DEF_Balancing_Weapon.CheckInAllFull() == true)
            {
                m_POPAlert.Open(RootGlobal.GetString(RootGlobal.TAG.ALERT_WEAPON_OVER));
                return;
            }

            // The timer is set only after the full-inventory check passes, to gServerTime plus
            // 1200000. OnClick_Video stays unavailable until gBonusWeaponTime is 0 again.
            DEF.gBonusWeaponTime = DEF.gServerTime + 1200000;
            DoWeaponGatcha();
        }

    }
}
