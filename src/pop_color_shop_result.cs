/*
 * Shows one color-ball purchase in two steps. Open records the pack sort, sets the price labels
 * and shows a confirm panel with all results hidden. OnClick_Buy then charges the diamonds, grants
 * random hero color balls, fills either a single icon or a grid of twelve, places the OK and MORE
 * buttons and saves. For the big packs, FixedUpdate then reveals the grid icons one at a time, and
 * Close is ignored until that reveal ends. Init must run once, from the shop, before Open.
 */
using UnityEngine;
using ScottGarland;

public class pop_color_shop_result : MonoBehaviour
{
    /// <summary>
    /// These are the four pack kinds; the shop and this popup both branch on them.
    /// </summary>
    public enum SORT : int
    {
        SMALL_SILVER,
        SMALL_GOLD,
        BIG_SILVER,
        BIG_GOLD,
    }
    /// <summary>
    /// Written by Open and read by OnClick_Buy and OnClick_More, so a repeat buys the same pack.
    /// </summary>
    private SORT m_Sort = SORT.SMALL_SILVER;
    private int m_Cash = 0;

    private Vector3 m_BTOKVec = new Vector3();
    private Vector3 m_BTMOREVec = new Vector3();

    /// <summary>
    /// Reveal state for the big packs: the next icon to show, whether a reveal is running (which
    /// also blocks Close), and the seconds counted since the last reveal.
    /// </summary>
    private int m_EffectIndex = 0;
    private bool m_EffectBig = false;
    private float m_Frame = 0f;

    private UISprite m_ButtonOK = null;
    private UISprite m_ButtonMORE = null;
    private UILabel m_UICashMore = null;
    private UIGrid m_UIBig = null;
    private icon_colorball_result m_UIIconSmallResult = null;
    /// <summary>
    /// Holds twelve clones made in Init. Its length sets both how many balls a big pack grants and
    /// how many steps the reveal takes.
    /// </summary>
    private icon_colorball_result[] m_UIIconBigResult = new icon_colorball_result[12];
    private pop_motion m_UIPOPMotion = null;

    private pop_color_shop m_POPShopColor = null;
    private pop_motion m_UIPOPConfirm = null;
    private UILabel m_UICashConfirm = null;
    
    public void Open(SORT nSort)
    {
        this.m_Sort = nSort;
        this.gameObject.SetActive(true);
        this.m_UIPOPMotion.Play();
        // Cleared on each Open so Close works during the confirm step, even if an earlier reveal
        // was cut short.
        this.m_EffectBig = false;

        if (nSort == SORT.SMALL_SILVER)
        {
            this.m_Cash = pop_color_shop.CASH_SMALL_SILVER;
        }
        else if (nSort == SORT.SMALL_GOLD)
        {
            this.m_Cash = pop_color_shop.CASH_SMALL_GOLD;
        }
        else if (nSort == SORT.BIG_SILVER)
        {
            this.m_Cash = pop_color_shop.CASH_BIG_SILVER;
        }
        else if (nSort == SORT.BIG_GOLD)
        {
            this.m_Cash = pop_color_shop.CASH_BIG_GOLD;
        }

        this.m_UICashConfirm.text = this.m_Cash.ToString();
        this.m_UICashMore.text = this.m_Cash.ToString();
        // The confirm panel is shown on each Open and hidden by OnClick_Buy.
        this.m_UIPOPConfirm.Play();
        this.m_ButtonOK.gameObject.SetActive(false);
        this.m_ButtonMORE.gameObject.SetActive(false);
        this.m_UIIconSmallResult.gameObject.SetActive(false);
        this.m_UIBig.gameObject.SetActive(false);
    }

    public void OnClick_Buy()
    {
        // The shop checked the balance before Open. This charges m_Cash through DEF.UseDiamond,
        // passing the price negated.
        DEF.UseDiamond(-this.m_Cash);

        this.m_UIPOPConfirm.gameObject.SetActive(false);
        this.m_ButtonOK.gameObject.SetActive(true);
        this.m_ButtonMORE.gameObject.SetActive(true);

        if (this.m_Sort == SORT.SMALL_SILVER)
        {
            this.m_UIIconSmallResult.gameObject.SetActive(true);
            this.m_UIBig.gameObject.SetActive(false);

            // Random.Range on integers excludes its maximum, so it returns 0 to 999; the modulo
            // maps that to a hero index from 0 to LOCK_HERO_COUNT-1. For example, with a count of
            // 7, a roll of 999 gives index 5.
            int nIndex = Random.Range(0, 1000) % DEF_Balancing_Hero.LOCK_HERO_COUNT;
            // Silver packs grant 5 of the chosen color ball and gold packs grant 10.
            DEF.UseHeroColorBall(nIndex, 5);
            this.m_UIIconSmallResult.Refresh(0, nIndex, 5, true);
            // Single results put the buttons at y -178; the grid results use -230 for the taller
            // layout.
            this.m_BTOKVec.Set(-100f, -178f, 0f);
            this.m_BTMOREVec.Set(100f, -178f, 0f);
        }
        else if (this.m_Sort == SORT.SMALL_GOLD)
        {
            this.m_UIIconSmallResult.gameObject.SetActive(true);
            this.m_UIBig.gameObject.SetActive(false);

            int nIndex = Random.Range(0, 1000) % DEF_Balancing_Hero.LOCK_HERO_COUNT;
            DEF.UseHeroColorBall(nIndex, 10);
            this.m_UIIconSmallResult.Refresh(0, nIndex, 10, true);
            this.m_BTOKVec.Set(-100f, -178f, 0f);
            this.m_BTMOREVec.Set(100f, -178f, 0f);
        }
        else if (this.m_Sort == SORT.BIG_SILVER)
        {
            this.m_UIIconSmallResult.gameObject.SetActive(false);
            this.m_UIBig.gameObject.SetActive(true);

            this.m_EffectIndex = 0;
            this.m_EffectBig = true;
            for (int i = 0; i < this.m_UIIconBigResult.Length; i++)
            {
                int nIndex = Random.Range(0, 1000) % DEF_Balancing_Hero.LOCK_HERO_COUNT;
                DEF.UseHeroColorBall(nIndex, 5);
                this.m_UIIconBigResult[i].Refresh(i, nIndex, 5, true);
                // Each icon is filled but then hidden, so FixedUpdate can show them one by one.
                this.m_UIIconBigResult[i].gameObject.SetActive(false);
            }

            // The grid is repositioned after the icons are hidden and again as each one appears.
            this.m_UIBig.Reposition();
            this.m_BTOKVec.Set(-100f, -230f, 0f);
            this.m_BTMOREVec.Set(100f, -230f, 0f);
        }
        else if (this.m_Sort == SORT.BIG_GOLD)
        {
            this.m_UIIconSmallResult.gameObject.SetActive(false);
            this.m_UIBig.gameObject.SetActive(true);

            this.m_EffectIndex = 0;
            this.m_EffectBig = true;
            for (int i = 0; i < this.m_UIIconBigResult.Length; i++)
            {
                int nIndex = Random.Range(0, 1000) % DEF_Balancing_Hero.LOCK_HERO_COUNT;
                DEF.UseHeroColorBall(nIndex, 10);
                this.m_UIIconBigResult[i].Refresh(i, nIndex, 10, true);
                this.m_UIIconBigResult[i].gameObject.SetActive(false);
            }

            this.m_UIBig.Reposition();
            this.m_BTOKVec.Set(-100f, -230f, 0f);
            this.m_BTMOREVec.Set(100f, -230f, 0f);
        }

        this.m_ButtonOK.transform.localPosition = this.m_BTOKVec;
        this.m_ButtonMORE.transform.localPosition = this.m_BTMOREVec;

        // Saving runs once, after the charge and every grant of this purchase.
        DEF.SAVE();
        DEF.SAVE_NOW();
    }
    public void OnClick_Close()
    {
        // Closing is ignored while a big-pack reveal is running.
        if (!this.m_EffectBig)
        {
            this.gameObject.SetActive(false);
        }
    }
    public void OnClick_More()
    {
        // The request goes back through the shop, so the balance check runs before Open is called
        // again.
        this.m_POPShopColor.More(this.m_Sort);
    }

    public void Init(pop_color_shop nPOPShopColor)
    {
        this.m_UIPOPMotion = transform.GetComponent<pop_motion>();

        this.m_POPShopColor = nPOPShopColor;
        this.m_ButtonOK = transform.Find("button").GetComponent<UISprite>();
        this.m_ButtonMORE = transform.Find("button_more").GetComponent<UISprite>();
        this.m_UICashMore = this.m_ButtonMORE.transform.Find("cash").GetComponent<UILabel>();

        this.m_UIIconSmallResult = transform.Find("icon_colorball_result").GetComponent<icon_colorball_result>();
        this.m_UIIconSmallResult.Init();

        this.m_UIBig = transform.Find("Grid").GetComponent<UIGrid>();
        icon_colorball_result nIcon = this.m_UIBig.transform.Find("icon_colorball_result").GetComponent<icon_colorball_result>();
        for (int i = 0; i < this.m_UIIconBigResult.Length; i++)
        {
            // Twelve clones of the grid template are made under the template's own parent. The
            // template is hidden afterwards, so only the clones appear in the grid.
            this.m_UIIconBigResult[i] = (icon_colorball_result)GameObject.Instantiate(nIcon, nIcon.transform.position, Quaternion.identity);
            this.m_UIIconBigResult[i].transform.parent = nIcon.transform.parent;
            // Setting transform.parent keeps the world transform, so the local scale is reset to 1
            // here.
            this.m_UIIconBigResult[i].transform.localScale = new Vector3(1f, 1f, 1f);
            this.m_UIIconBigResult[i].gameObject.SetActive(true);
            this.m_UIIconBigResult[i].Init();
        }
        nIcon.gameObject.SetActive(false);
        this.m_UIBig.Reposition();

        this.m_UIPOPConfirm = transform.Find("pop_confirm").GetComponent<pop_motion>();
        this.m_UICashConfirm = this.m_UIPOPConfirm.transform.Find("button").Find("cash").GetComponent<UILabel>();
    }
    private void FixedUpdate()
    {
        if (this.m_EffectBig)
        {
            // Inside FixedUpdate, Time.deltaTime gives the fixed step. With Unity's default 0.02 s
            // step, about every fifth or sixth step crosses 0.1 s, so one icon shows roughly every
            // 0.1 s.
            this.m_Frame += Time.deltaTime;
            if (this.m_Frame < 0.1f)
            {
                return;
            }
            this.m_Frame = 0f;

            if (this.m_Sort == SORT.BIG_SILVER || this.m_Sort == SORT.BIG_GOLD)
            {
                if (this.m_EffectIndex < this.m_UIIconBigResult.Length)
                {
                    this.m_UIIconBigResult[this.m_EffectIndex].gameObject.SetActive(true);
                    this.m_UIBig.Reposition();
                    this.m_EffectIndex++;
                }
                else
                {
                    // After the twelfth icon, one more tick clears the flag, and Close works
                    // again.
                    this.m_EffectBig = false;
                }
            }
        }
    }
}
