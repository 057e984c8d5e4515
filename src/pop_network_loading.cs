/*
 * Shows a loading popup with a rotating tip line and a randomly chosen hero. Awake caches the pop
 * motion and the child spine and labels, found by name. Load shows the object, plays the motion,
 * and clears the spine flag. LoadSpine is then retried on every FixedUpdate until the spine is
 * active, and sets the hero up once per Load.
 */
using Spine.Unity;
using UnityEngine;


public class pop_network_loading : MonoBehaviour
{
    public void Load()
    {
        this.gameObject.SetActive(true);
        this.m_UIPOP.Play();
        // Clearing the flag lets this showing pick a new hero; if the spine is not active yet,
        // FixedUpdate retries.
        this.m_SpineInit = false;
        this.LoadSpine();
        // m_TipTimer counts Load calls, so tips cycle in order: the 1st call shows TIP_1, the 8th
        // shows TIP_1 again.
        if ((this.m_TipTimer % 7) == 0)
        {
            this.m_UITip.text = (RootGlobal.GetString(RootGlobal.TAG.TIP_1));
        }
        else if ((this.m_TipTimer % 7) == 1)
        {
            this.m_UITip.text = (RootGlobal.GetString(RootGlobal.TAG.TIP_2));
        }
        else if ((this.m_TipTimer % 7) == 2)
        {
            this.m_UITip.text = (RootGlobal.GetString(RootGlobal.TAG.TIP_3));
        }
        else if ((this.m_TipTimer % 7) == 3)
        {
            this.m_UITip.text = (RootGlobal.GetString(RootGlobal.TAG.TIP_4));
        }
        else if ((this.m_TipTimer % 7) == 4)
        {
            this.m_UITip.text = (RootGlobal.GetString(RootGlobal.TAG.TIP_5));
        }
        else if ((this.m_TipTimer % 7) == 5)
        {
            this.m_UITip.text = (RootGlobal.GetString(RootGlobal.TAG.TIP_6));
        }
        else if ((this.m_TipTimer % 7) == 6)
        {
            this.m_UITip.text = (RootGlobal.GetString(RootGlobal.TAG.TIP_7));
        }
        this.m_TipTimer += 1;
    }


    public void Close()
    {
        // Only hides the object; m_TipTimer is kept, so the next Load continues the tip rotation.
        this.gameObject.SetActive(false);
    }


    private void Awake()
    {
        this.m_UIPOP = this.transform.GetComponent<pop_motion>();
        this.m_Spine = this.transform.Find("spine").GetComponent<SkeletonAnimation>();
        this.m_UIName = this.transform.Find("name").GetComponent<UILabel>();
        this.m_UITip = this.transform.Find("tip").GetComponent<UILabel>();
    }


    private void FixedUpdate()
    {
        this.LoadSpine();
    }


    private void LoadSpine()
    {
        if (this.m_SpineInit == false && this.m_Spine != null && this.m_Spine.isActiveAndEnabled == true)
        {
            // The flag is set before the setup, so the hero is chosen at most once per Load.
            this.m_SpineInit = true;
            // Random.Range(0, 100) yields 0 to 99; the modulo keeps the index below
            // LOCK_HERO_COUNT, and the same index picks the name from HERO_NAME.
            var hero_number = UnityEngine.Random.Range(0, 100) % DEF_Balancing_Hero.LOCK_HERO_COUNT;
            DEF_Balancing_Hero.SetHeroByStar(this.m_Spine, hero_number % DEF_Balancing_Hero.LOCK_HERO_COUNT, 8);
            DEF_HeroSpine.CharactorRePositionAtInfo(DEF_HeroSpine.SORT.LOADING_HERO, hero_number, this.m_Spine.gameObject);
            this.m_UIName.text = (RootGlobal.HERO_NAME[hero_number]);
        }
    }


    private int m_TipTimer = 0;
    private pop_motion m_UIPOP = null;


    private SkeletonAnimation m_Spine = null;
    private UILabel m_UIName = null;
    private UILabel m_UITip = null;


    private Vector3 m_TempVec = new Vector3();


    private bool m_SpineInit = false;
}
