#region Using

using UnityEngine;

#endregion Using

/// <summary>
/// This script attaches a prefab to the specified slot. The prefab will become a child of this game object,
/// and will have the appropriate transform applied to it.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	#region var

    public InvBaseItem.Slot slot = InvBaseItem.Slot.None;

	GameObject mPrefab;
	GameObject mChild;

	#endregion
    
	public GameObject Attach(GameObject prefab)
	{
		// Attaching the same prefab again keeps the existing child and returns it.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			// Destroy the previous child
			if (mChild != null) Destroy(mChild);

			// Create the new child
			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = (GameObject)Instantiate(mPrefab, t.position, t.rotation);

				Transform ct = mChild.transform;
				// Setting the parent keeps the world pose, so the local values are reset to snap
				// the child to this point at unit scale.
				ct.parent = t;
				ct.localPosition = Vector3.zero;
				ct.localRotation = Quaternion.identity;
				ct.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
