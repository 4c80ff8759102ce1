/*
 * Shows the current avatar's weapon preset slots, reading everything from the global avatar entry
 * at UtilitySetting.CURR_AVATAR_INDEX. initialize hides the check mark, weapon and selection
 * sprites of slots 0 to 2, then fills the default weapon icons by the avatar's first tribe value,
 * and then calls SelectWeaponPresetData. That method maps mWeapon values 1, 2 and 3 to slots 0, 1
 * and 2, and it shows the equipped item's icon, check mark and selection sprite only on that slot.
 * The set helpers ignore a null array and any index that is out of range.
 */
using UnityEngine;

public class UIWeaponPreset : MonoBehaviour {

	public UISprite[] CheckMarkSpr;
	public UISprite[] WeaponSpr;
	public UISprite[] SelectWeaponSpr;
	public UISprite[] defaultWeaponSpr;


	/// <summary>
	/// Builds the whole display; the three click handlers below return without changing anything.
	/// </summary>
	public void Initialize() {

		this.initialize();
		return;
	}

	public void OnClickWeaponPreset_1() {

		return;
	}

	public void OnClickWeaponPreset_2() {

		return;
	}

	public void OnClickWeaponPreset_3() {

		return;
	}

	public void SelectWeaponPresetData(int currSelectWeaponPresetIndex) {

		// Stays -1 when mWeapon is outside 1 to 3; no loop index matches it then, so every sprite
		// below is hidden.
		int currWeaponIndex = -1;

		if(null != this.WeaponSpr) {

			// All four tribe branches, default included, map mWeapon in the same way: 1 to slot 0,
			// 2 to slot 1, and 3 to slot 2.
			switch(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])
			{
			case 1:

				switch(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon)
				{
				case 1:
					currWeaponIndex = 0;
					break;
				case 2:
					currWeaponIndex = 1;
					break;
				case 3:
					currWeaponIndex = 2;
					break;					
				}

				break;
			case 2:

				switch(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon)
				{
				case 1:
					currWeaponIndex = 0;
					break;
				case 2:
					currWeaponIndex = 1;
					break;
				case 3:
					currWeaponIndex = 2;
					break;					
				}

				break;
			case 3:

				switch(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon)
				{
				case 1:
					currWeaponIndex = 0;
					break;
				case 2:
					currWeaponIndex = 1;
					break;
				case 3:
					currWeaponIndex = 2;
					break;					
				}

				break;	
			default:

				switch(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon)
				{
				case 1:
					currWeaponIndex = 0;
					break;
				case 2:
					currWeaponIndex = 1;
					break;
				case 3:
					currWeaponIndex = 2;
					break;					
				}

				break;
			}


			// 현재 무기만 이미지 설정
			for(int i = 0; i < this.WeaponSpr.Length; i++) {

				if(i == currWeaponIndex) {
					// Every slot is handed the item in equipment slot 5, but only the matching
					// slot loads and shows its icon.
					this.setWeaponSprs(i, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[5].mIndex, true);
				}
				else {
					this.setWeaponSprs(i, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[5].mIndex, false);
				}
			}
		}
		
		if(null != this.CheckMarkSpr) {
			for(int i = 0; i < this.CheckMarkSpr.Length; i++) {
				if(currWeaponIndex == i) {
					this.setCheckMarkSprs(i, true);
				}
				else {
					this.setCheckMarkSprs(i, false);
				}
			}
		}
		
		if(null != this.SelectWeaponSpr) {
			for(int i = 0; i < this.SelectWeaponSpr.Length; i++) {
				if(currWeaponIndex == i) {
					this.setSelectWeaponSprs(i, true);
				}
				else {
					this.setSelectWeaponSprs(i, false);
				}
			}
		}
		
		return;
	}

	private void setCheckMarkSprs(int index, bool isActive) {

		if(null == this.CheckMarkSpr) {
			return;
		}

		if(index < 0) {
			return;
		}
		
		if(index >= this.CheckMarkSpr.Length) {
			return;
		}

		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.CheckMarkSpr[index].gameObject);
		return;
	}

	private void setWeaponSprs(int index, int weaponIndex, bool isActive) {

		if(null == this.WeaponSpr) {
			return;
		}
		
		if(index < 0) {
			return;
		}
		
		if(index >= this.WeaponSpr.Length) {
			return;
		}

		// Hiding skips the sprite lookup, so the -1 item index passed by initialize never reaches
		// S03_DATA_OBJECT.
		if(isActive == false) {
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.WeaponSpr[index].gameObject);
			return;
		}
		
		// Resolves item index to 2D data number and then to a sprite name.
		this.WeaponSpr[index].spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(weaponIndex));
		
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.WeaponSpr[index].gameObject);
		return;
	}
	
	private void setSelectWeaponSprs(int index, bool isActive) {

		if(null == this.SelectWeaponSpr) {
			return;
		}
		
		if(index < 0) {
			return;
		}
		
		if(index >= this.SelectWeaponSpr.Length) {
			return;
		}

		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.SelectWeaponSpr[index].gameObject);
		return;
	}

	private void setDefaultWeaponSprSet() {

		// Sized to at least 3, so the three fixed writes below never overflow when fewer default
		// sprites are assigned.
		string[] sprName = new string[Mathf.Max(3, this.defaultWeaponSpr.Length)];

		switch(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])
		{
		case 1:
			
			sprName[0] = "UI_ICON_WEAPON_JUNGPA_GUM";
			sprName[1] = "UI_ICON_WEAPON_JUNGPA_DO";
			sprName[2] = "UI_ICON_WEAPON_JUNGPA_KWON";
			break;
		case 2:
			sprName[0] = "UI_ICON_WEAPON_SAPA_SSANGKEUK";
			sprName[1] = "UI_ICON_WEAPON_SAPA_TAEDO";
			sprName[2] = "UI_ICON_WEAPON_SAPA_BEEPA";
			break;
		case 3:
			sprName[0] = "UI_ICON_WEAPON_MAGYO_BAKDO";
			sprName[1] = "UI_ICON_WEAPON_MAGYO_JANGCHANG";
			sprName[2] = "UI_ICON_WEAPON_MAGYO_GUMKANGJU";
			break;	
		// Any tribe value other than 1, 2 or 3 gets the same names as tribe 1.
		default:
			
			sprName[0] = "UI_ICON_WEAPON_JUNGPA_GUM";
			sprName[1] = "UI_ICON_WEAPON_JUNGPA_DO";
			sprName[2] = "UI_ICON_WEAPON_JUNGPA_KWON";
			break;
		}

		for(int i = 0; i < this.defaultWeaponSpr.Length; i++) {
			this.defaultWeaponSpr[i].spriteName = sprName[i];
		}
	}

	private void initialize() {

		// The slots 0 to 2 are hard-coded here; the set helpers drop any of them that fall beyond
		// the length of their array.
		this.setCheckMarkSprs(0, false);
		this.setCheckMarkSprs(1, false);
		this.setCheckMarkSprs(2, false);
		this.setWeaponSprs(0, -1, false);
		this.setWeaponSprs(1, -1, false);
		this.setWeaponSprs(2, -1, false);
		this.setSelectWeaponSprs(0, false);
		this.setSelectWeaponSprs(1, false);
		this.setSelectWeaponSprs(2, false);

		this.setDefaultWeaponSprSet();
		// Runs last, so the selected slot is shown again after everything was hidden.
		this.SelectWeaponPresetData(0);
		return;
	}
}
