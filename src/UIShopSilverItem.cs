/*
 * Fills one shop list entry with an item's name, icon, type, cost and grade colouring, and
 * forwards clicks to the UIShop in the play scene. SetData stores the list position, item index,
 * shop type and atlas in fields the click handlers read later. Virtual and protected members let
 * derived entries reuse the label and sprite helpers.
 */
using UnityEngine;

public class UIShopSilverItem : MonoBehaviour 
{
	public UISprite USIcon;
	public UILabel LBName;
	public UILabel LBType;
	public UILabel LBCost;
	
	public UISprite SelectShopItemSpr;

    public UISprite ItemGradeSpr;
    public UISprite ItemGradeSpr_Smoke;

	/// <summary>
	/// Position in the list. For nonzero shop types it picks the fixed price.
	/// </summary>
	private int currShopItemIndex;
	private int currShopType;
	private int shopItemIndex;
    private UIAtlas currShopItemAtlas;

	public virtual void SetData(int index, int itemIndex, int shopType,  UIAtlas atlas)
	{
		currShopItemIndex = index;
		shopItemIndex = itemIndex;
		currShopType = shopType;
        currShopItemAtlas = atlas;

		// A null atlas marks an empty slot: labels are filled for index -1, the icon name and cost
		// are cleared, and the grade sprite is hidden.
		if( null != atlas )
		{
			setShopItemName(itemIndex);
			setShopItemSpr(atlas, itemIndex);
			setShopItemTypeLabel(itemIndex);
							
			if(0 == shopType)
			{
				setCostShopItemLabel(S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(itemIndex));
			}
			else
			{
				// Positions 0 to 4 map to prices 100, 400, 1300, 2200 and 4500. Any other position
				// leaves the cost label unchanged.
				if(0 == currShopItemIndex)
				{
					setCostShopItemLabel(100);
				}
				else if(1 == currShopItemIndex)
				{
					setCostShopItemLabel(400);
				}
				else if(2 == currShopItemIndex)
				{
					setCostShopItemLabel(1300);
				}
				else if(3 == currShopItemIndex)
				{
					setCostShopItemLabel(2200);
				}
				else if(4 == currShopItemIndex)
				{
					setCostShopItemLabel(4500);
				}
			}

            // The same grade colour is computed twice, once for the grade sprite and once for its
            // smoke sprite.
            setItemGradeSprColor(UtilitySetting.GetShopItemGradeColor_New(itemIndex, ItemGradeSpr_Smoke));
            ItemGradeSpr_Smoke.color = UtilitySetting.GetShopItemGradeColor_New(itemIndex, ItemGradeSpr_Smoke);
			
			setActiveItemGradeSpr(itemIndex);
		}
		else
		{
			setShopItemName(-1);
			setShopItemSpr(null, -1);
			if (null != USIcon) USIcon.spriteName = string.Empty;
			if (null != LBCost) UtilitySetting.SET_LABEL(LBCost, string.Empty, Color.white);
			setShopItemTypeLabel (-1);
			setActiveItemGradeSpr(-1);
		}
	}

	public void SetActiveSelectSpr(bool isActive)
	{
	}


	public void OnClickShopItem()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		
		// Looks up the active UIShop by name in the PLAY scene on every click.
		UIShop shopBoss = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIShop").CurrSceneUIObj.GetComponent<UIShop>();
		if( null != shopBoss)
		{
			shopBoss.OnCurrSelectShopItem(shopItemIndex, currShopItemAtlas);
		}
	}
	public virtual void OnClickShopItem_New()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		
		UIShop shopBoss = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIShop").CurrSceneUIObj.GetComponent<UIShop>();
		if( null != shopBoss)
		{
			// Shop type 1 sends the list position, the same value that picked the fixed price in
			// SetData. Other types send the item index.
			if(1 == currShopType)
			{
				shopBoss.OnCurrSelectShopItem(currShopItemIndex, currShopItemAtlas);
			}
			else
			{
				shopBoss.OnCurrSelectShopItem(shopItemIndex, currShopItemAtlas);
			}
		}
	}
	
	protected void setCostShopItemLabel(int itemCost)
    {
        if (null != LBCost)
        {
            // n0 adds group separators and drops decimals, so 4500 shows as 4,500 where commas
            // group digits.
            UtilitySetting.SET_LABEL(LBCost, string.Format("{0:n0}",itemCost), Color.white); 
        }
	}

    protected void setShopItemTypeLabel(int itemIndex)
    {
		UtilitySetting.SET_LABEL(LBType,UtilitySetting.GetItemTypeLocalMessage(itemIndex), Color.white);
    }

    protected void setShopItemName(int itemIndex)
    {
        if (null != LBName)
        {
			UtilitySetting.SET_LABEL_FIXCOLOR(LBName, S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(itemIndex) + "("+ UtilitySetting.GetItemGradeLocalMessage(itemIndex) +")");
        }
    }

    protected void setShopItemSpr(UIAtlas atlas, int itemIndex)
    {
        if (null == USIcon) return;

        // check invalid data
        if (null != atlas)
        {
            USIcon.atlas = atlas;
            USIcon.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
        }
    }

	protected void setActiveItemGradeSpr(int itemIndex)
	{
		if( null != ItemGradeSpr )
		{
			// Only indexes above 0 show the grade sprite, so the -1 used for empty slots hides it.
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(itemIndex > 0, ItemGradeSpr.gameObject);
		}	
	}

    protected void setItemGradeSprColor(Color col)
    {
        if (null != ItemGradeSpr)
        {
            ItemGradeSpr.color = col;
        }
    }

    protected void setActivate(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
    }
}
