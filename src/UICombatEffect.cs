/*
 * Shows the tooltip object while the effect is pressed and hides it on release.
 */
using UnityEngine;

public class UICombatEffect : MonoBehaviour
{
    public GameObject Obj_ToolTip;


    public void OnPress_Effect()
    {
        Obj_ToolTip.SetActive(true);
    }

    public void OnRelease_Effect()
    {
        Obj_ToolTip.SetActive(false);
    }

}
