using UnityEngine;

/// <summary>
/// Small helpers shared by the object pools and the character caches.
/// </summary>
public static class TSGlue
{
	/// <summary>
	/// Puts child under parent with no local offset, rotation or scale.
	/// </summary>
	public static void AttachChild(GameObject child, GameObject parent)
	{
		Transform tr = child.transform;
		tr.parent = parent.transform;
		tr.localPosition = Vector3.zero;
		tr.localRotation = Quaternion.identity;
		tr.localScale = Vector3.one;
	}

	/// <summary>
	/// Destroys the object; a missing (null or already destroyed) object is left alone.
	/// </summary>
	public static void SafeDestroy(this GameObject go)
	{
		if (go != null)
		{
			Object.Destroy(go);
		}
	}

	/// <summary>
	/// Stops a coroutine started on mb; a routine that was never started is left alone.
	/// </summary>
	public static void SafeStopCoroutine(this MonoBehaviour mb, Coroutine routine)
	{
		if (routine != null)
		{
			mb.StopCoroutine(routine);
		}
	}
}
