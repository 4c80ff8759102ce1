/*
 * Shows one selectable guild emblem cell. An index of -1 hides the cell. Otherwise the sprite name
 * is built from the index padded to two digits, and the highlight shows when the index equals
 * selectIndex.
 */
using UnityEngine;

public class UIGuildIconItem : MonoBehaviour
{
	private int iconIndex; //아이콘 index
	/// <summary>
	/// Holds the last index passed to SetActivate; a hidden cell keeps its previous value.
	/// </summary>
	public int IconIndex{get{return iconIndex;}}

	public UISprite			Sp_GuildIcon;
	public UILabel			Lb_MarkName;
	public GameObject		Obj_Select;
	
	public void SetActivate(int _iconIndex, int selectIndex, UIAtlas atlas)
	{
		if(_iconIndex == -1)
		{
			this.gameObject.SetActive(false);
			return;
		}
		this.gameObject.SetActive(true);
		
		iconIndex = _iconIndex;
		
		Lb_MarkName.text = string.Format("문양 {0}", iconIndex);

		// For example, index 7 gives "SIMBOL_07_W100X100", and index 12 gives
		// "SIMBOL_12_W100X100".
		Sp_GuildIcon.spriteName = string.Format("SIMBOL_{0}_W100X100", iconIndex.ToString("D2"));
		Obj_Select.SetActive(selectIndex == _iconIndex);
	}
	
	public void SetActivate_SelectSpr(bool isActive)
	{
		Obj_Select.SetActive(isActive);
	}
}
