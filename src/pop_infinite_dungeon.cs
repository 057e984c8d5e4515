/*
 * Runs the infinite-dungeon popup: Init finds the child popups and labels and clones 24
 * starting-slot scroll items from a template, and it must run before Open. Open shows the intro
 * popup, and OpenAfterResult goes straight to the change popup after a run. Each slot index i maps
 * to DEF.gInfiniteStarting[i] (the chosen hero) and DEF.gInfiniteHeroCount[i] (calls left), which
 * the slots, CallHero, AddHeroCount and AutoCall all read or change. Energy pays for calls and
 * grows from the field, and FixedUpdate animates the shown number toward the real one. The static
 * gAuto flag tells the result popup whether a run was started in auto mode.
 */
using UnityEngine;


public class pop_infinite_dungeon : MonoBehaviour
{
    page_stage  m_PageStage;


    //1st
    pop_infinite_first m_POPFirst;

    //change
    pop_infinite_change m_POPChange;


    //result
    pop_infinite_result m_POPResult;
    public pop_hero_ticketbuy m_POPHeroTicket;


    /// <summary>
    /// Set by the two start handlers and read by pop_infinite_result, which shows its auto button
    /// while it is true and clears it when OK is pressed.
    /// </summary>
    static public bool gAuto = false;
    UILabel m_UIEnergy;
    UILabel m_UIEmbleBest;
    UILabel m_UIEmbleTotal;
    UILabel m_UIEmble;
    /// <summary>
    /// m_Energy is the real value, m_ShowEnergy is the number on the label, and m_ShowEnergyGab is
    /// how far the label moves per fixed update.
    /// </summary>
    int m_Energy;
    int m_ShowEnergy;
    int m_ShowEnergyGab;

    UIScrollView m_UIScroll;
    UIGrid m_UIGrid;
    /// <summary>
    /// Each clone's array index is its slot index into the DEF starting and count arrays.
    /// </summary>
    scroll_item_infinite_starting_field[] m_UIScrollHero = new scroll_item_infinite_starting_field[24]; 

    float m_AutoFrame = 0.0f;

    public void Open()
    {
        this.gameObject.SetActive(true);
        m_POPFirst.Open();
        m_POPChange.gameObject.SetActive(false);
        // Going through the setter restarts the label animation from whatever number is shown now.
        Energy = 3000;

        m_UIEmbleBest.text = DEF.gInfiniteBestTotal.ToString();
        m_UIEmbleTotal.text = DEF.gInfiniteIngTotal.ToString();
        m_UIEmble.text = "0";
        // Counts are refilled only when every open slot is at zero, so leftover counts from an
        // earlier session carry over.
        RefreshScroll(true, true);
    }



    public void OnClick_Close()
    {
        this.gameObject.SetActive(false);
        m_PageStage.OnClick_GoHero();
    }

    public void OpenSetStarting()
    {
        m_POPChange.Open();
    }


    /// <summary>
    /// Called from the result popup; it skips the intro popup and opens the change popup directly.
    /// </summary>
    public void OpenAfterResult()
    {
        Energy = 3000;
        m_UIEmble.text = "0";
        RefreshScroll(true, true);
        m_POPChange.Open();
    }



    //UTIL
    //////////
    public void OnClick_Start()
    {
        gAuto = false;
        // The setup and counts are saved before StartStageInfo begins play.
        DEF.SAVE();
        DEF.SAVE_NOW();
        m_PageStage.StartStageInfo((long)0, false, true, false, true);
    }
    
    
    public void OnClick_Start_Auto()
    {
        gAuto = true;
        DEF.SAVE();
        DEF.SAVE_NOW();
        m_PageStage.StartStageInfo((long)0, false, true, false, true);
    }

    public bool CheckAutoTicket()
    {
        // An exact zero opens the ticket shop and blocks auto start; any other value passes.
        if(DEF.gInfinityTicket == 0){
            m_POPHeroTicket.Open();
            return false;
        }
        return true;
    }

    public void RefreshInfinityButton()
    {
        m_POPChange.RefreshAutoButton();
    }

    public void RefreshScroll(bool nSetting, bool nScrollInit)
    {
        if(nSetting){
            if(IsFullUesed()){
                for(int i = 0; i < DEF.gInfiniteHeroCount.Length; i++){
                    // Refills slot i to the maximum count for the hero chosen in that slot.
                    DEF.gInfiniteHeroCount[i] = DEF_Balancing_Hero.MAX_COUNT(DEF.gInfiniteStarting[i], false);
                }
            }
        }

        // This indexes gInfiniteHeroCount for each of the 24 items, so that array needs at least
        // 24 entries.
        for(int i = 0; i < m_UIScrollHero.Length; i++){
            m_UIScrollHero[i].Refresh(DEF.gInfiniteHeroCount[i]);
        }
        m_UIGrid.Reposition();

        if(nScrollInit)
            m_UIScroll.ResetPosition();
    }


    public void OpenResult(int nTotal)
    {
        m_POPResult.Open(nTotal);
    }

    public void UpdateEmble(long nTotalMove)
    {
        m_UIEmble.text = DEF_Balancing_Artifact.RewardArtifactCount(nTotalMove).ToString();
    }


    public bool IsFullUesed()
    {
        // Only the first gHeroOpen slots are checked; with gHeroOpen at 0 this returns true.
        for(int i = 0; i < DEF.gHeroOpen; i++){
            if(DEF.gInfiniteHeroCount[i] > 0){
                return false;
            }
        }

        return true;
    }

    public bool IsResetReady()
    {
        // Only slot 0 is looked at.
        if(DEF.gInfiniteHeroCount[0] > 0){
            return true;
        }

        return false;
    }


    public bool IsReady()
    {
        int tReady = 0;
        for(int i = 0; i < DEF.gInfiniteStarting.Length; i++){
            // A negative entry marks an empty slot; the result is true only when the filled count
            // equals gHeroOpen exactly.
            if(DEF.gInfiniteStarting[i] >= 0)
                tReady ++;
        }


        if(tReady == DEF.gHeroOpen)
            return true;


        return false;
    }


    ///////////////////   INIT


    public void Init(page_stage nPageStage)
    {
        m_PageStage = nPageStage;
        m_POPFirst = transform.Find("pop_infinite_first").GetComponent<pop_infinite_first>();
        m_POPFirst.Init(this);
        m_POPChange = transform.Find("pop_infinite_change").GetComponent<pop_infinite_change>();
        m_POPChange.Init(this);


        m_POPResult = transform.Find("pop_infinite_result").GetComponent<pop_infinite_result>();
        m_POPResult.Init(this, nPageStage);

        m_UIEnergy = transform.Find("energy").GetComponent<UILabel>();
        m_UIEmbleBest = transform.Find("emble_best").GetComponent<UILabel>();
        m_UIEmbleTotal = transform.Find("emble_total").GetComponent<UILabel>();
        m_UIEmble = transform.Find("emble").GetComponent<UILabel>();

        m_UIScroll = transform.Find("list").Find("Scroll View").GetComponent<UIScrollView>();
        m_UIGrid = m_UIScroll.transform.Find("Grid").GetComponent<UIGrid>();

        scroll_item_infinite_starting_field tPreStarting = m_UIGrid.transform.Find("scroll_item_infinite_starting_field").GetComponent<scroll_item_infinite_starting_field>();
        for(int i = 0; i < m_UIScrollHero.Length; i++){
            m_UIScrollHero[i] = Instantiate(tPreStarting, tPreStarting.transform.position, Quaternion.identity) as scroll_item_infinite_starting_field;
            m_UIScrollHero[i].transform.parent = tPreStarting.transform.parent;
            // Setting transform.parent keeps world scale, so the local scale is reset to 1 under
            // the grid.
            m_UIScrollHero[i].transform.localScale = new Vector3(1, 1 , 1);
            m_UIScrollHero[i].gameObject.SetActive(true);
            m_UIScrollHero[i].Init(this, m_POPChange, i);
        }
        // The template is hidden so that only the 24 clones are shown.
        tPreStarting.gameObject.SetActive(false);
    }

    public int Energy
    {
        get
        {
            return m_Energy;
        }

        set
        {
            m_Energy = value;
            // Integer quarter of the gap, with a minimum step of 1 either way: shown 0 → set 3000
            // gives 750, so four steps; shown 3000 → set 2990 gives -2, so five steps.
            m_ShowEnergyGab = (Energy - m_ShowEnergy) / 4;
            if(Energy > m_ShowEnergy){
                m_ShowEnergyGab = m_ShowEnergyGab == 0 ? 1 : m_ShowEnergyGab;
            }else{
                m_ShowEnergyGab = m_ShowEnergyGab == 0 ? -1: m_ShowEnergyGab;
            }
        }
    }


    public void GetEnergyFromField(bool nDie)
    { 
        if(nDie){
            // A hero death doubles the energy gained.
            Energy += DEF_Balancing_Hero.getEnergyFromInfinite() * 2;
        }else{
            Energy += DEF_Balancing_Hero.getEnergyFromInfinite();
        }

        int tEnergyMax = DEF_Balancing_Hero.getEnergyMaxFromStage();
        // This second assignment runs the setter again, so the step is worked out from the clamped
        // value.
        Energy = Energy > tEnergyMax ? tEnergyMax : Energy;
    }





    public bool CallHero(int nStartingListIndex, int nHero)
    {
        // Needs both calls left in the slot and enough energy; the count itself is lowered later
        // through AddHeroCount.
        if(DEF.gInfiniteHeroCount[nStartingListIndex] > 0 && Energy >= DEF_Balancing_Hero.ENERGY_NEED(nHero, false))   
        {
            Energy -= DEF_Balancing_Hero.ENERGY_NEED(nHero, false);
            m_PageStage.CreateTeamHero(nStartingListIndex, nHero, false);
            return true;
        }

        return false;
    }



    public void AddHeroCount(int nStartingListIndex)
    {
        // Lowers the slot's remaining count, then redraws without a refill or a scroll reset.
        DEF.gInfiniteHeroCount[nStartingListIndex] --;
        RefreshScroll(false, false);
    }



    //AUTO
    /////////////

    public bool AutoCall()
    {
        // Returns false only when the game is over and not playing; in every other case it returns
        // true, whether or not a hero was called.
        if(m_PageStage.CheckGameOver() && m_PageStage.IsPlay() == false)
            return false;


        m_AutoFrame += Time.deltaTime;
        if(m_AutoFrame > 1.0f){
            // The timer is zeroed rather than reduced, so time past one second is dropped and
            // there is at most one call each interval.
            m_AutoFrame = 0.0f;

            // Picks the first slot with calls left, for example counts [0,0,2] give 2; if none has
            // any, tIdx stays 0 and CallHero turns it down.
            int tIdx = 0;
            for(int i = 0; i < DEF.gInfiniteStarting.Length; i++){
                int tHero = DEF.gInfiniteStarting[i];
                if(DEF.gInfiniteHeroCount[i] > 0){
                    tIdx = i;
                    break;
                }
            }
            if(tIdx < DEF.gHeroOpen){
                int tHero = DEF.gInfiniteStarting[tIdx];
                if(CallHero(tIdx, tHero)){
                    m_UIScrollHero[tIdx].EffectMotion();
                }
            }
        }
        
        return true;
    }




    //DRAW
    ////////////
	void FixedUpdate ()
    {
        DrawEnergy();
	}



    void DrawEnergy()
    {
        // Steps toward the real value and clamps so the label never goes past it.
        if(m_ShowEnergy < Energy){
            m_ShowEnergy += m_ShowEnergyGab;
            m_ShowEnergy = m_ShowEnergy > Energy ? Energy : m_ShowEnergy;
        }else if(m_ShowEnergy > Energy){
            m_ShowEnergy += m_ShowEnergyGab;
            m_ShowEnergy = m_ShowEnergy < Energy ? Energy : m_ShowEnergy;
        }

        m_UIEnergy.text = m_ShowEnergy.ToString();
    }

}
