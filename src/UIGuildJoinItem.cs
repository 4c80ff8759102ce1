using UnityEngine;

/// <summary>
/// Holds three label references for a guild row, with no logic.
/// </summary>
public class UIGuildJoinItem : MonoBehaviour
{
	public UILabel LBLevel;				// 레벨
	public UILabel LBName;				// 길드명
	public UILabel LBConectStatus;		// 가입여부
}
