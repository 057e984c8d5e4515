/*
 * Drives a hero's Spine skeleton in the fight stage. Init wires the stage, the child HeroCrash and
 * the SkeletonAnimation, and must run before the stage methods; InitJustIntro caches only the
 * skeleton, which is enough for InitSpine and ResetCostume. Each stage method picks a looping
 * animation and a time scale, SetAngle tilts the rotation transform on z, and ResetCostume swaps
 * attachments from equipped item indices. Damage pushes the skeleton out for one physics tick,
 * which FixedUpdate undoes through the shared m_DamagePosion counter, and m_Other selects opponent
 * data and mirrored x positions.
 */
using UnityEngine;
using Spine.Unity;
using System.Text;

public class HeroSpine : MonoBehaviour 
{
    /// <summary>
    /// Z rotation applied to the own-side hero by SetFirstStage and Refresh; the opponent keeps its
    /// current angle.
    /// </summary>
    public const float BASE_ANGLE = 81;

    /// <summary>
    /// Knock-back counter: Damage sets it to 5 and each FixedUpdate with a positive value subtracts
    /// 5, so the offset lasts exactly one physics tick; Refresh clears it to 0.
    /// </summary>
    private int m_DamagePosion = 0;

    /// <summary>
    /// True for the opposing hero. Set by Init, it selects opponent equipment data and the positive
    /// x side.
    /// </summary>
    private bool m_Other = false;
    private InterfaceFightStage m_PageStage;
    public Transform m_HeroRotateSpine;

    private HeroCrash m_HeroCrash;

    /// <summary>
    /// Scratch vector and builder reused to avoid allocating per call; each method overwrites them
    /// before reading, so nothing carries over between calls.
    /// </summary>
    private Vector3 m_TempVec = new Vector3();
    private StringBuilder m_TempStr = new StringBuilder();
    
    private SkeletonAnimation m_Spine;

    private UILabel m_UITempInfo;

    public void InitJustIntro()
    {
        m_Spine = transform.GetComponent<SkeletonAnimation>();
    }

    public void InitSpine()
    {
        GetSpine().state.SetAnimation(0, "wait", true);
        GetSpine().state.TimeScale = 1;
        

        // GetSpine only returns the cached field, so Init or InitJustIntro must have run before
        // this.
        ResetCostume();
    }
    public void SetFirstStage()
    {
        GetSpine().state.SetAnimation(0, "wait", true);
        GetSpine().state.TimeScale = 1;

        // Only the own side resets its tilt; the opponent's rotation transform is left as it is.
        if (m_Other)
        {
            DEF.DEBUG("[ OTHER DATA ]");
        }
        else
        {
            SetAngle(BASE_ANGLE);
            DEF.DEBUG("[ MY DATA ]");
        }

        // Each stat reads element 0 of the slot's equipped list and passes m_Other so opponent
        // values are used for the other side; the results are only logged.
        long ARROW = DEF_Balancing_Weapon.STATE_ATT(DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.ARROW)[0], m_Other);
        long HELMET = DEF_Balancing_Weapon.STATE_CRT(DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.HELMET)[0], m_Other);
        long ARMOR = DEF_Balancing_Weapon.STATE_HP(DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.ARMOR)[0], m_Other);
        long WING = DEF_Balancing_Weapon.STATE_PUSH(DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.WING)[0], m_Other);
        long BOW = DEF_Balancing_Weapon.STATE_SPD(DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.BOW)[0], m_Other);

        DEF.DEBUG("ATT      : " + ARROW);
        DEF.DEBUG("CRT      : " + HELMET);
        DEF.DEBUG("HP       : " + ARMOR);
        DEF.DEBUG("tPUSH    : " + WING);
        DEF.DEBUG("tSPEED   : " + BOW);
        
        ResetCostume();
    }
    public void Refresh()
    {
        // Cancels any pending knock-back so FixedUpdate will not reposition the skeleton.
        m_DamagePosion = 0;

        if (m_Other)
        {
        }
        else
        {
            SetAngle(BASE_ANGLE);
        }
        
        // Attack loops at double speed; m_Spine is used directly, so Init or InitJustIntro must
        // have run.
        m_Spine.state.SetAnimation(0, "attack", true);
        m_Spine.state.TimeScale = 2;
    }

    public void SetAngle(float tAngle)
    {
        // eulerAngles returns a copy, so z is changed on the scratch vector and written back; x
        // and y keep their current values.
        m_TempVec = m_HeroRotateSpine.eulerAngles;
        m_TempVec.z = tAngle;
        m_HeroRotateSpine.eulerAngles = m_TempVec;
    }
    public Vector3 GetAngle()
    {
        return m_HeroRotateSpine.eulerAngles;
    }

    public SkeletonAnimation GetSpine()
    {
        return m_Spine;
    }

    public void GameOver(bool nTimeOver)
    {
        // The stage is told about the end of the fight first, then the finish animation loops at
        // normal speed; nTimeOver is passed through unchanged.
        m_PageStage.GameOver(nTimeOver);

        GetSpine().state.SetAnimation(0, "finish", true);
        GetSpine().state.TimeScale = 1;
    }

    public void Damage()
    {
        m_PageStage.StartDamageEffect(0, transform.localPosition, false, 0, 0, false, false, true);
        // Arms the counter and shoves the skeleton to x = 513 (opponent) or -513 (own side),
        // leaving y and z as they are; the next FixedUpdate sets x to ±503, giving a 10-unit jolt.
        m_DamagePosion = 5;

        m_TempVec = m_Spine.transform.localPosition;
        if(m_Other == true)
        {
            m_TempVec.x = 513;
        }
        else
        {
            m_TempVec.x = -513;
        }
        
        m_Spine.transform.localPosition = m_TempVec;
    }

    public void Init(GameObject nStage, bool nOther)
    {
        m_Other = nOther;
        m_PageStage = nStage.GetComponent<InterfaceFightStage>();

        m_HeroCrash = transform.Find("HeroCrash").GetComponent<HeroCrash>();
        m_HeroCrash.Init(this, nStage);

        m_Spine = transform.GetComponent<SkeletonAnimation>();

        m_UITempInfo = transform.Find("temp_info").GetComponent<UILabel>();
    }

    void FixedUpdate()
    {
        // Runs once per Damage, because 5 minus 5 reaches 0 in this pass. The rest x is fixed at
        // ±503 here rather than restored from before the hit.
        if (m_DamagePosion > 0)
        {
            m_TempVec = m_Spine.transform.localPosition;
            if(m_Other == true)
            {
                m_TempVec.x = 503;
            }
            else
            {
                m_TempVec.x = -503;
            }
            m_Spine.transform.localPosition = m_TempVec;

            m_DamagePosion -= 5;
        }
    }

    private void SetSlot(string nSlot, string nAttach)
    {
        // Slots the skeleton lacks are skipped, so the costume code runs on skeletons that have
        // only some of these slots.
        if(m_Spine.skeleton.FindSlot(nSlot) != null)
        {
            m_Spine.skeleton.SetAttachment(nSlot, nAttach);
        }
    }
    public void ResetCostume()
    {
        // Attachment keys are 1-based, so item index 0 maps to armor_1, and opponent keys come
        // from pop_pvp instead. Armor, shoes and bow keys are clamped to 21 (index 25 gives 26,
        // then armor_21); helmet and wing keys are not clamped.
        int nArmorkey = DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.ARMOR)[0] + 1;

        if(m_Other)
            nArmorkey = pop_pvp.gOtherARMOR + 1;
        
        if (nArmorkey >= 21)
            nArmorkey = 21;

        // The builder is cleared before each name, and one key feeds the armor and both glove
        // attachments.
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("armor_");
        m_TempStr.Append(nArmorkey);

        SetSlot("armor_1", m_TempStr.ToString());

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("glove_left_");
        m_TempStr.Append(nArmorkey);

        SetSlot("glove_left_1", m_TempStr.ToString());

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("glove_right_");
        m_TempStr.Append(nArmorkey);

        SetSlot("glove_right_1", m_TempStr.ToString());


        int nShoesKey = DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.SHOES)[0] + 1;

        if (m_Other)
            nShoesKey = pop_pvp.gOtherSHOES + 1;

        if (nShoesKey >= 21)
            nShoesKey = 21;

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("shoes_");
        m_TempStr.Append(nShoesKey);
        // The shoe body attachment carries an extra suffix: key 3 gives shoes_3_1.
        m_TempStr.Append("_1");

        SetSlot("shoes_1_1", m_TempStr.ToString());

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("shoes_left_");
        m_TempStr.Append(nShoesKey);

        SetSlot("shoes_left_1", m_TempStr.ToString());

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("shoes_right_");
        m_TempStr.Append(nShoesKey);

        SetSlot("shoes_right_1", m_TempStr.ToString());

        int nBowKey = DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.BOW)[0] + 1;

        if (m_Other)
            nBowKey = pop_pvp.gOtherBOW + 1;

        if (nBowKey > 21)
            nBowKey = 21;

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("bow_");
        m_TempStr.Append(nBowKey);

        SetSlot("bow_1", m_TempStr.ToString());

        int nHelmetKey = DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.HELMET)[0] + 1;

        if (m_Other)
            nHelmetKey = pop_pvp.gOtherHELMET + 1;


        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("helmet_");
        m_TempStr.Append(nHelmetKey);

        SetSlot("helmet_1", m_TempStr.ToString());

        int nWingKey = DEF_Balancing_Weapon.GetListWeapon(DEF_Balancing_Weapon.WEAPON.WING)[0] + 1;

        if (m_Other)
            nWingKey = pop_pvp.gOtherWING + 1;

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("wing_");
        m_TempStr.Append(nWingKey);

        SetSlot("wing_1", m_TempStr.ToString());
    }
}
