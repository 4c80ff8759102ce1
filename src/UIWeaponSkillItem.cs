/*
 * Shows one weapon skill icon in a list row; when selected, it passes its skill index to the
 * UIWeaponSkillList reached through the parent UIWeaponScrollView.
 */
using UnityEngine;

public class UIWeaponSkillItem : MonoBehaviour
{
    public UISprite WeaponSkillIcon;
    private int currSkillIndex = 0;
    private int currItemIndex = 0;

    public void SetWeaponSkillData(int index, int currentSkillIndex)
    {
        currItemIndex = index;
        currSkillIndex = currentSkillIndex;
        if (null != WeaponSkillIcon)
        {
            WeaponSkillIcon.spriteName = UtilitySetting.GET_SKILL_2DSPR_NAME((S03_DATA_OBJECT.Instance.GetSKillIconIndex(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(currentSkillIndex))));
        }
    }

    public void OnSelectCurrSkill()
    {
        // The parent must have a UIWeaponScrollView component, since its result is used without a
        // null check.
        if(null != transform.parent)
            transform.parent.GetComponent<UIWeaponScrollView>().GetSkillListPanel().OnSelectCurrWeaponSkill(currSkillIndex);
    }
}
