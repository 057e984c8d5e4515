// Stand-in for the Spine Unity runtime (SkeletonAnimation, data assets, SkeletonUtility, the gauge example), written from this project's calls.
using System.Collections.Generic;
using UnityEngine;

namespace Spine.Unity
{
	// No art ships, so Resources.Load gives none of these and callers keep null.
	public class AtlasAsset : UnityEngine.Object
	{
		// Nothing is cached to clear.
		public void Clear() { }
	}

	public class SkeletonDataAsset : UnityEngine.Object
	{
		public AtlasAsset[] atlasAssets;

		// Nothing is cached to clear.
		public void Clear() { }
	}

	// Plays its AnimationState on the simulated clock (Time.deltaTime each Update).
	public class SkeletonAnimation : MonoBehaviour, IAnimationStateComponent, ISkeletonAnimation
	{
		public SkeletonDataAsset skeletonDataAsset;

		Skeleton m_Skeleton;
		AnimationState m_State;

		public event UpdateBonesDelegate UpdateLocal;
		public event UpdateBonesDelegate UpdateWorld;
		public event UpdateBonesDelegate UpdateComplete;

		public Skeleton skeleton { get { Initialize(false); return m_Skeleton; } }
		public AnimationState state { get { Initialize(false); return m_State; } }

		public Skeleton Skeleton { get { return skeleton; } }
		public AnimationState AnimationState { get { return state; } }

		// Name of the animation playing on track 0, or null.
		public string AnimationName
		{
			get
			{
				TrackEntry entry = state.GetCurrent(0);
				return (entry == null) ? null : entry.Animation.Name;
			}
		}

		// Builds a fresh skeleton and animation state (handlers included) when overwrite is set or
		// this component has none of its own yet (a copy made by Instantiate gets its own).
		public void Initialize(bool overwrite)
		{
			if (!overwrite && m_State != null && m_State.m_Owner == (object)this) return;
			m_Skeleton = new Skeleton();
			m_State = new AnimationState();
			m_State.m_Owner = this;
		}

		void Update()
		{
			state.Update(Time.deltaTime);
		}

		public void LateUpdate()
		{
			if (UpdateLocal != null) UpdateLocal(this);
			if (UpdateWorld != null) UpdateWorld(this);
			if (UpdateComplete != null) UpdateComplete(this);
		}
	}

	public class SkeletonUtilityBone : MonoBehaviour
	{
	}

	// Runs its registered constraints each time the skeleton animation on its object updates.
	public class SkeletonUtility : MonoBehaviour
	{
		readonly List<SkeletonUtilityConstraint> m_Constraints = new List<SkeletonUtilityConstraint>();
		ISkeletonAnimation m_Animated;

		void OnEnable()
		{
			m_Animated = GetComponent<ISkeletonAnimation>();
			if (m_Animated != null) m_Animated.UpdateLocal += UpdateLocal;
		}

		void OnDisable()
		{
			if (m_Animated != null) m_Animated.UpdateLocal -= UpdateLocal;
		}

		void UpdateLocal(ISkeletonAnimation animated)
		{
			foreach (SkeletonUtilityConstraint c in m_Constraints.ToArray()) c.DoUpdate();
		}

		public void RegisterConstraint(SkeletonUtilityConstraint constraint)
		{
			m_Constraints.Add(constraint);
		}

		public void UnregisterConstraint(SkeletonUtilityConstraint constraint)
		{
			m_Constraints.Remove(constraint);
		}
	}
}

namespace Spine.Unity.Examples
{
	// A gauge drawn by a skeleton; fillPercent runs from 0 (empty) to 1 (full).
	public class SpineGauge : MonoBehaviour
	{
		public float fillPercent = 0;
	}
}
