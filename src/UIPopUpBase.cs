/*
 * Holds references to a popup's title label and two description labels.
 */
using UnityEngine;

public class UIPopUpBase : MonoBehaviour 
{
	public UILabel LBTitle;
	public UILabel LBDesc_B;
	public UILabel LBDesc_S;
}
