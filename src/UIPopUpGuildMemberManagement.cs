/*
 * Holds the label references for a guild member management popup: grade titles, use states and
 * member details such as level, name and tribe. It adds no behaviour to the popup base.
 */
using UnityEngine;

public class UIPopUpGuildMemberManagement : UIPopUpBase {
	public UILabel                 LBTitleSetting;
	public UILabel                 LBGradeChange;
	public UILabel                        LBMaster;
	public UILabel                       LBOfficer;
	public UILabel                          LBUnit;	
	public UILabel                           LBUse;
	public UILabel                         LBUnUse;
	public UILabel                         LBLevel;
	public UILabel                          LBName;
	public UILabel                         LBTribe;
	public UILabel                      LBJopPotion;
}
