/*
 * Base for constraint components on an object that has a SkeletonUtilityBone. Enabling registers
 * the instance with the nearest SkeletonUtility on this object or a parent, and disabling
 * unregisters it.
 */
using UnityEngine;

namespace Spine.Unity {
	[RequireComponent(typeof(SkeletonUtilityBone))]
	[ExecuteInEditMode]
	public abstract class SkeletonUtilityConstraint : MonoBehaviour {
		protected SkeletonUtilityBone utilBone;
		protected SkeletonUtility skeletonUtility;

		public abstract void DoUpdate();

		protected virtual void OnEnable () {
			utilBone = GetComponent<SkeletonUtilityBone>();
			skeletonUtility = transform.GetComponentInParent<SkeletonUtility>();
			skeletonUtility.RegisterConstraint(this);
		}

		protected virtual void OnDisable () {
			// Uses the reference cached in OnEnable.
			skeletonUtility.UnregisterConstraint(this);
		}
	}
}
