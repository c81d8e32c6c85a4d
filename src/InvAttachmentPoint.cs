using UnityEngine;

/// <summary>
/// A mere 'marker' script that tags the object it's attached to as the point where the item will
/// get instantiated. Set the slot to indicate what type of equipment will go in this point.
/// UIEquipment script uses this information to instantiate the correct item in place of this.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Helper function that takes care of the instantiation process.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Same prefab keeps the existing child, with no new instance.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null)
			{
				Destroy(mChild);
			}

			// A null prefab only clears the point.
			if (mPrefab != null)
			{
				Transform par = transform;
				mChild = Instantiate(mPrefab, par.position, par.rotation) as GameObject;
				Transform ct = mChild.transform;
				// Local values are reset after parenting, so the item sits exactly at the point
				// whatever its scale.
				ct.parent = par;
				ct.localPosition = Vector3.zero;
				ct.localRotation = Quaternion.identity;
				ct.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
