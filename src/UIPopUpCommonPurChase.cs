/*
 * Declares a purchase popup that adds a grid reference to the popup base.
 */
using UnityEngine;

public class UIPopUpCommonPurChase : UIPopUpBase
{
    public UIGrid Grid;
    
    public UIPopUpCommonPurChase()
    {
    }
}
