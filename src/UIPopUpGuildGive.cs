/*
 * Holds the labels, icon and gauge for a guild donation popup, on top of the popup base.
 */
using UnityEngine;

public class UIPopUpGuildGive : UIPopUpBase {
	public UILabel LBGivePoint;
	public UILabel LBGiveValue;
	public UISprite USGiveIcon;
	public UIProgressBar UPBGauge;
}
