/*
 * Enums and interfaces shared across several namespaces: skeletal animation types and component
 * contracts, image-effect modes, tween direction and enable/disable rules, and the game's own
 * fight contracts and ID constants. Game code reaches a stage through InterfaceFightStage and
 * individual combatants through InterfaceFightUnit. Most of the stage calls carry a bool that
 * tells which team is acting.
 */
using System;
using Spine;
using UnityEngine;

namespace Spine
{
    public enum AttachmentType
    {
        Region,
        Boundingbox,
        Mesh,
        Linkedmesh,
        Path
    }
    public enum BlendMode
    {
        normal,
        additive,
        multiply,
        screen
    }
    /// <summary>
    /// Implementers expose an ordering value and also inherit Update, so a constraint can be driven
    /// anywhere an IUpdatable is.
    /// </summary>
    public interface IConstraint : IUpdatable
    {
        int Order
        {
            get;
        }
    }
    public interface IUpdatable
    {
        void Update();
    }
    public enum PositionMode
    {
        Fixed,
        Percent
    }
    public enum RotateMode
    {
        Tangent,
        Chain,
        ChainScale
    }
    public enum SpacingMode
    {
        Length,
        Fixed,
        Percent
    }
    /// <summary>
    /// Unload takes the texture as object, so any texture representation can be handed back.
    /// </summary>
    public interface TextureLoader
    {
        void Load(AtlasPage page, string path);
        void Unload(object texture);
    }
    public enum TextureWrap
    {
        MirroredRepeat,
        ClampToEdge,
        Repeat
    }
    /// <summary>
    /// Values combine as bit flags: OnlyTranslation is 7 = 1|2|4 and NoScaleOrReflection is 6 =
    /// 2|4. A test for NoScale (2) therefore also matches those two. Bit 4 has no name of its own.
    /// </summary>
    [Flags()]
    public enum TransformMode
    {
        Normal = 0,
        OnlyTranslation = 7,
        NoRotationOrReflection = 1,
        NoScale = 2,
        NoScaleOrReflection = 6
    }
}

namespace Spine.Unity
{
    public interface IAnimationStateComponent
    {
        AnimationState AnimationState
        {
            get;
        }
    }
    public interface ISkeletonAnimation
    {
        /// <summary>
        /// Each event passes the ISkeletonAnimation that raised it, through UpdateBonesDelegate.
        /// </summary>
        event UpdateBonesDelegate UpdateLocal;
        event UpdateBonesDelegate UpdateWorld;
        event UpdateBonesDelegate UpdateComplete;
        void LateUpdate();
        Skeleton Skeleton
        {
            get;
        }
    }
    public interface ISkeletonComponent
    {
        SkeletonDataAsset SkeletonDataAsset
        {
            get;
        }
        Skeleton Skeleton
        {
            get;
        }
    }
    public delegate void UpdateBonesDelegate(ISkeletonAnimation animated);
}

namespace Spine.Unity.Examples
{
    public enum SpineBeginnerBodyState
    {
        Idle,
        Running,
        Jumping
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public enum BloomScreenBlendMode
    {
        Screen,
        Add
    }
    public enum HDRBloomMode
    {
        Auto,
        On,
        Off
    }
    public enum LensflareStyle34
    {
        Ghosting,
        Anamorphic,
        Combined
    }
    public enum TweakMode34
    {
        Basic,
        Complex
    }
}

namespace AnimationOrTween
{
    /// <summary>
    /// Reverse is -1, Toggle 0 and Forward 1, so the sign of the value gives the direction.
    /// </summary>
    public enum Direction
    {
        Reverse = -1,
        Toggle,
        Forward
    }
    /// <summary>
    /// Uses the same -1/0/1 layout as Direction, so a condition value lines up with the direction
    /// it applies to.
    /// </summary>
    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable,
        DisableAfterForward
    }
    public enum EnableCondition
    {
        DoNothing,
        EnableThenPlay,
        IgnoreDisabledState
    }
}

/// <summary>
/// Identifier strings for achievements and the best-stage leaderboard, used as given.
/// </summary>
public static class MyGameCenter_ID
{
    public const string achievement_stage200 = "ACHIEVEMENT_STAGE200_ID";
    public const string achievement_stage500 = "ACHIEVEMENT_STAGE500_ID";
    public const string achievement_stage10 = "ACHIEVEMENT_STAGE10_ID";
    public const string achievement_stage50 = "ACHIEVEMENT_STAGE50_ID";
    public const string leaderboard_best_stage = "LEADERBOARD_BEST_STAGE_ID";
    public const string achievement_stage100 = "ACHIEVEMENT_STAGE100_ID";
}

/// <summary>
/// Stage-level combat operations. The bool parameters (nOther, nAttackerOther, nFromOther and
/// similar) select the team that acts or is searched.
/// </summary>
internal interface InterfaceFightStage
{
    void StartStage();
    bool IsPVP();
    /// <summary>
    /// The percent is an int here but a float in the two HP-down methods below.
    /// </summary>
    void AttackMonsterOneKill(int nPercent, bool nAttackerOther);
    void AttackMonsterAllStop(int nTime, bool nAttackerOther);
    void AttackMonsterAllHPDown(float nPercent, bool nAttackerOther);
    void AttackMonsterDefenderHPDown(float nPercent, bool nAttackerOther);
    void GetEnergyFromField(bool nDie, bool nOther);
    void GetEnergy(int nEnergy, bool nOther);
    GameObject GetFrontTarget(bool nIsAttackOther, float nAttackerPosx);
    bool CanIAttackTarget(int nHero, Vector3 nVec, float nRange, bool nOther);
    bool IsMonsterInField();
    bool CanIAttackHero(Vector3 nVec, float nRange);
    void CreateTeamHero(int nStartingListIndex, int nHero, bool nCreateIsOther);
    void RemoveTeamHero(int nHero, bool nOther);
    void MakeTeamArrow(HeroTeamSpine nHero, bool nSkill);
    void DamageNearByTarget(int nAttackHero, int nGab, float nPosx, bool nDamagerIsOther);
    void MagicHero8_Heart(bool nAttakerIsOther);
    void MagicHero20_AllAttack(bool nAttakerIsOther);
    void MagicHero8Off(bool nOther);
    int IsPlayHero(int nHero, bool nFinderIsOther);
    int Hero19_GetDieCount(bool nHero19IsOther);
    void Hero19_Die(bool nHero19IsOther);
    /// <summary>
    /// Only damage and position are required; the rest default to false or 0.
    /// </summary>
    void StartDamageEffect(long nDamage, Vector3 nPos, bool nHead = false, int nMonster = 0, int nCreateCount = 0, bool nCritical = false, bool nSuperCrt = false, bool nNormal = false);
    void MakeArrow(int nCount, HeroArrow.SORT nSort);
    bool DamageTarget(bool nFromOther, float nPosX, int nHero);
    bool CheckGameOver();
    void GameOver(bool nTimeOver);
    void Clear();
    bool FindJobInMyTeamAtField(DEF_Balancing_Hero.JOB nJob, bool nOther = false);
}

/// <summary>
/// Operations on a single combatant: taking damage, status effects, push-back, removal and job
/// queries.
/// </summary>
internal interface InterfaceFightUnit
{
    bool DamageByTeamArrow(int nHero, float nMulti, bool nReflact);
    bool DamageByArrow(bool nHead, bool nSkill, HeroArrow.SORT nArrowSort);

    void HP_DOWN(float nPercent);
    void DamagedByMagicHero8();
    void Spine_IceOn();
    void Effect_Stop_Start(int nSecond);
    void DamageNearByTarget(int nHero, int nGab);
    /// <summary>
    /// Returns a long value from the removal to the caller.
    /// </summary>
    long Remove(bool nEffect);
    void PushBack(float nPush);
    bool FindHeroJobInField(DEF_Balancing_Hero.JOB nJob);
    bool IsJob(DEF_Balancing_Hero.JOB nJob);
    DEF_Balancing_Hero.JOB UnitJob();
}
