/*
 * Destroys every child under the infinite scroll view each time the component is disabled, so the
 * list must be refilled when it is shown again.
 */
using UnityEngine;

public class UIAttendanceInfinityList : MonoBehaviour
{
    public UIInfinityScrollView InfinityScrollView = null;

    private void OnDisable()
    {
        if(0 < InfinityScrollView.transform.childCount)
        {
            NGUITools.DestroyChildren(InfinityScrollView.transform);
        }

        Debug.Log("Clear");
    }
}
