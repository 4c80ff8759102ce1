/*
 * The Depth setter writes the value to the object's UIPanel and caches it; the getter returns only
 * the cached value.
 */
using UnityEngine;

public class UIPrefabInfo : MonoBehaviour {
	int depth = 0;
	public int Depth
	{
		get { return depth; }
		set { depth = UI_Utils.UIGetComponent<UIPanel>(gameObject).depth = value; }
	}
}
