/*
 * Holds the label references for a market purchase popup. They cover the gold and silver price,
 * description, required level, item name, three option name/value pairs and three added options.
 * It adds no behaviour to the popup base.
 */
using UnityEngine;

public class UIPopUpMarketPurChase : UIPopUpBase {
	public UILabel    LBPurChaseMoney;
	public UILabel     LBPurChaseDesc;
	public UILabel     LBDemandLevel;
	public UILabel          LBItemOption_1;
	public UILabel          LBItemOption_2;
	public UILabel          LBItemOption_3;
    public UILabel          LBItemDemandLevel;
	public UILabel          LBItemName;
	public UILabel          LBItemOption_1_Value;
	public UILabel          LBItemOption_2_Value;
	public UILabel          LBItemOption_3_Value;
	public UILabel          LBAddOption_1;
	public UILabel          LBAddOption_2;
	public UILabel          LBAddOption_3;
	public UILabel    LBPurChaseGold;
	public UILabel    LBPurChaseSilver;
}
