/*
 * Exposes the title label and layout grid of an attendance book panel.
 */
using UnityEngine;

public class UIAttendanceBook : MonoBehaviour
{
    public UILabel LBTitle = null;
    public UIGrid Grid = null;
    
    private void OnDisable()
    {
    }
}
