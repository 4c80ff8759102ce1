/*
 * Shows one quest reward by turning on one of three panels (item, silver or experience) and
 * filling that panel's icon or amount label. Initialize and Reset both go through initialize. It
 * hides every panel for types up to RT_ADENA; otherwise it calls reset to toggle the panels and
 * write the labels, then activates a root again. For item rewards the icon atlas is chosen from
 * the item's sub type in the shared item data, and the sprite name comes from the item's 2D data
 * number.
 */
using UnityEngine;

public class UIQuestReward : MonoBehaviour
{
    public Transform itemRoot;
    public Transform silverRoot;
    public Transform expRoot;

    public UISprite itemIconSpr;
    public UILabel silverAmountLabel;
    public UILabel expValueLabel;
    public UILabel itemAmountLabel;

    public void Initialize(int type, int itemIndex, int amount)
    {
        initialize(type, itemIndex, amount);
    }

    public void Reset()
    {
        // Passes -1 for every argument, which hides all panels through initialize's first branch
        // whenever RT_ADENA's value is -1 or higher.
        initialize(-1, -1, -1);
    }

    private void initialize(int type, int itemIndex, int amount)
    {
        // 보상 타입 없음, 금화
        if ((int)QuestRewardType.RT_ADENA >= type)
        {
            // Types at or below RT_ADENA's value show no panel and skip reset, so the labels and
            // the icon keep their previous contents.
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, itemRoot.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, silverRoot.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, expRoot.gameObject);
            return;
        }

        // reset already toggles the roots and writes the labels. The branches below activate the
        // root again: itemRoot for RT_ITEM, silverRoot for RT_GP, and expRoot for RT_EXP and every
        // other type.
        reset(type, itemIndex, amount);

        if ((int)QuestRewardType.RT_ITEM == type)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, itemRoot.gameObject);
        }
        else if ((int)QuestRewardType.RT_GP == type)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, silverRoot.gameObject);
        }
        else
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, expRoot.gameObject);
        }
    }

    /// <summary>
    /// Returns whatever atlas prefab AssetLoad finds under the given name.
    /// </summary>
    private UIAtlas getFindAtlasbyNAme(string name)
    {
        UIAtlas atlas = AssetLoad.GetAtlasPrefab(name);
        return atlas;
    }

    private void setItemIconSpr(int itemIndex)
    {
        if (null == itemIconSpr)
        {
            return;
        }

        // -1 means no item: the extra atlas is used, and the sprite name lookup below still runs
        // with -1.
        if (-1 == itemIndex)
        {
            itemIconSpr.atlas = getFindAtlasbyNAme("EXTRAAtlas");
        }
        else
        {
            // The item's sub type from the shared item data picks the atlas. A sub type that
            // matches no case leaves the previously assigned atlas on the sprite.
            ITEM_SUB_TYPE mSub = (ITEM_SUB_TYPE)S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex);

            switch (mSub)
            {
                case ITEM_SUB_TYPE.ITEM_TYPE_EQUIP_ARMOR:
                    {
                        itemIconSpr.atlas = getFindAtlasbyNAme("Unity_UI2_Atlas");
                    }
                    break;

                case ITEM_SUB_TYPE.ITEM_SUB_TYPE_EQUIP_NECKLACE:
                case ITEM_SUB_TYPE.ITEM_TYPE_EQUIP_EARRING:
                    {
                        itemIconSpr.atlas = getFindAtlasbyNAme("JEWELRYAtlas");
                    }
                    break;

                case ITEM_SUB_TYPE.ITEM_TYPE_EQUIP_CLOAK:
                    {
                        itemIconSpr.atlas = getFindAtlasbyNAme("CLOAKAtlas");
                    }
                    break;

                case ITEM_SUB_TYPE.ITEM_TYPE_EQUIP_CLOTH:
                    {
                        itemIconSpr.atlas = getFindAtlasbyNAme("CLOTHAtlas");
                    }
                    break;

                case ITEM_SUB_TYPE.ITEM_TYPE_EQUIP_GLOVE:
                    {
                        itemIconSpr.atlas = getFindAtlasbyNAme("GLOVESAtlas");
                    }
                    break;

                case ITEM_SUB_TYPE.ITEM_TYPE_EQUIP_SHOE:
                    {
                        itemIconSpr.atlas = getFindAtlasbyNAme("SHOESAtlas");
                    }
                    break;

                case ITEM_SUB_TYPE.ITEM_TYPE_EQUIP_DUAL:
                case ITEM_SUB_TYPE.ITEM_TYPE_EQUIP_DAGGER:
                case ITEM_SUB_TYPE.ITEM_TYPE_EQUIP_BOW:
                case ITEM_SUB_TYPE.ITEM_TYPE_EQUIP_SPEAR:
                case ITEM_SUB_TYPE.ITEM_TYPE_EQUIP_CLAW:
                case ITEM_SUB_TYPE.ITEM_TYPE_EQUIP_BAGH:
                case ITEM_SUB_TYPE.ITEM_TYPE_EQUIP_HAMMER:
                case ITEM_SUB_TYPE.ITEM_TYPE_EQUIP_BROAD:
                case ITEM_SUB_TYPE.ITEM_TYPE_EQUIP_STAFF:
                    {
                        itemIconSpr.atlas = getFindAtlasbyNAme("WEAPONAtlas");
                    }
                    break;
                case ITEM_SUB_TYPE.ITEM_USE_TYPE_POTION_QUICK: // 시전 촉진
                case ITEM_SUB_TYPE.ITEM_USE_TYPE_POTION_ASCEND: // 시전 회피
                    {
                        itemIconSpr.atlas = getFindAtlasbyNAme("EXTRAAtlas");
                    }
                    break;

                case ITEM_SUB_TYPE.ITEM_USE_TYPE_POTION_BONUS: // 경험치 추가 아이템
                case ITEM_SUB_TYPE.ITEM_TYPE_QUEST_CASH:
                case ITEM_SUB_TYPE.ITEM_TYPE_QUEST_COIN:
                case ITEM_SUB_TYPE.ITEM_TYPE_QUEST_ITEM:
                    {
                        itemIconSpr.atlas = getFindAtlasbyNAme("EXTRAAtlas");
                    }
                    break;
            }
        }

        // Runs on every path, including -1, and turns the item's 2D data number into a sprite name
        // inside the chosen atlas.
        itemIconSpr.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
    }

    /// <summary>
    /// This writes the silver amount label, and reset calls it for RT_GP rewards. Each of these
    /// label setters skips an unassigned label and always uses white text.
    /// </summary>
    private void setItemAmountLabel(string amount)
    {
        if (null != silverAmountLabel)
        {
            UtilitySetting.SET_LABEL(silverAmountLabel, amount, Color.white);
        }
    }

    private void setExpValueLabel(string amount)
    {
        if (null != expValueLabel)
        {
            UtilitySetting.SET_LABEL(expValueLabel, amount, Color.white);
        }
    }

    /// <summary>
    /// Writes the count label on the item panel; reset calls it for item rewards.
    /// </summary>
    private void setItemCountLabel(string amount)
    {
        if (null != itemAmountLabel)
        {
            UtilitySetting.SET_LABEL(itemAmountLabel, amount, Color.white);
            
        }
    }

    /// <summary>
    /// Chooses the panel by type: RT_EXP and RT_GP get their own panels, and every other type,
    /// including RT_ITEM, is handled as an item. Each branch shows its root, hides the other two,
    /// then writes amount as plain ToString text, e.g. 1500 gives "1500" with no grouping.
    /// </summary>
    private void reset(int type, int itemIndex, int amount)
    {
        if ((int)QuestRewardType.RT_EXP == type)
        {
            if (null != expRoot)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, expRoot.gameObject);
            }

            if (null != itemRoot)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, itemRoot.gameObject);
            }

            if (null != silverRoot)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, silverRoot.gameObject);
            }

            setExpValueLabel(amount.ToString());
        }
        else if ((int)QuestRewardType.RT_GP == type)
        {
            if (null != silverRoot)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, silverRoot.gameObject);
            }

            if (null != itemRoot)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, itemRoot.gameObject);
            }
            if (null != expRoot)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, expRoot.gameObject);
            }
            setItemAmountLabel(amount.ToString());
        }
        else
        {
            if (null != itemRoot)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, itemRoot.gameObject);
            }
            if (null != expRoot)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, expRoot.gameObject);
            }
            if (null != silverRoot)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, silverRoot.gameObject);
            }

            // The icon is set from itemIndex before the count label is written; both steps return
            // quietly when their widget is unassigned.
            setItemIconSpr(itemIndex);
            setItemCountLabel(amount.ToString());
        }
    }
}
