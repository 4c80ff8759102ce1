/*
 * Shows the current avatar's secondary weapon icon and lets the player unequip that weapon with a
 * tap. reset reads mWeaponInfo and shows the icon only when the weapon index is above 0; Reset
 * also resets the skill buttons first. On a tap, the handler checks that a weapon is equipped,
 * that the avatar's level is at least the item's level, and that the player animation is idle.
 * Only then does it ask the server to move the weapon to the inventory.
 */
using UnityEngine;

public class UISecondaryWeaponSet : MonoBehaviour
{
    public UISprite itemIconSpr;
    public UIAtlas weaponAtlas;

    public void Initialize()
    {
        initialize();
    }

    public void Reset()
    {
        if (null != UIInGame.Instance)
            UIInGame.Instance.UISkillBtns.Reset();

        reset();
    }

    public void UpdateSlot()
    {
        reset();
    }

    public void OnClickSecondaryWeaponSet()
    {
        ITEM_FACTOR weaponInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo;
        // An index of 0 or below means no weapon is equipped, and the player sees a message
        // instead.
        if (weaponInfo.mIndex <= 0)
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 먼저 보조 무기를 장착하여 주세요 ", Color.red);
        else
        {
            if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel < S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(weaponInfo.mIndex))
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(389), Color.red);
                return;
            }

            // The request is sent only when the first player exists and is valid; otherwise the
            // tap does nothing after the level check.
            if (null != InGameManager.Instance && null != InGameManager.Instance.Players && null != InGameManager.Instance.Players[0] && InGameManager.Instance.Players[0].mValidState)
            {
                if (!UtilitySetting.isCheckAnimationIdle())
                {
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(568), Color.red);
                    return;
                }
                S02_NETWORK_OBJECT.Instance.T_EQUIP_TO_INVENTORY((int)GlobalEnumList.E_EquipDetailType.E_SERVEWEAPON, 300);//보조 무기를 인벤토리로 이동
            }
            
        }
    }

    #region Private Method
    void initialize()
    {
        reset();
    }

    void setItemIconSpr(bool isActive)
    {
        if (null == itemIconSpr)
            return;
        string iconSprName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex));

        // With an empty sprite name the atlas and the previous sprite are kept, but visibility
        // still follows isActive.
        if (!string.IsNullOrEmpty(iconSprName))
        {
		    itemIconSpr.atlas = weaponAtlas;
            itemIconSpr.spriteName = iconSprName;
        }
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, itemIconSpr.gameObject);
    }

    void reset()
    {
        ITEM_FACTOR weaponInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo;

        if (weaponInfo.mIndex <= 0)
            setItemIconSpr(false);
        else
            setItemIconSpr(true);
    }
    #endregion
}
