/*
 * Shows one exchange recipe as a row: one or more material items with required amounts, and one
 * result item with its amount. Either Set_ExchangeItem overload stores the recipe, fills the
 * labels and sprites from S03_DATA_OBJECT, then calls Set_ExchangeInfo. Set_ExchangeInfo greys the
 * button and shows how many exchanges the held materials allow, and it can be called again later
 * to refresh the row. Onclick_Exchange repeats the material check, checks for inventory space,
 * then asks S02_NETWORK_OBJECT to use the inventory slot holding the first material.
 */
using UnityEngine;

public class UIExchangeItem : MonoBehaviour
{
	private int[] materialIndex;

	private int[] materialAmount;

	private int resultIndex;

	private int resultAmount;

	public UILabel[] ArrLbMaterialName;

	public UILabel LbResultName;

	public UILabel[] ArrLbMaterialAmount;

	public UILabel LbResultItemAmount;

	public UILabel LbExchangeAmount;

	public UISprite[] ArrSpMaterial;

	public UISprite SpResult;

	public UISprite SpExchangeButton;

	public void Set_ExchangeItem(int materialIdx, int matAmount, int resultIdx, int resAmount)
	{
		// Wrapping the single material in one-element arrays lets Set_ExchangeInfo and
		// IsPossibleExchangeItem loop over both overloads the same way.
		materialIndex = new int[1] { materialIdx };
		materialAmount = new int[1] { matAmount };
		resultIndex = resultIdx;
		resultAmount = resAmount;
		S03_DATA_OBJECT instance = S03_DATA_OBJECT.Instance;
		ArrLbMaterialName[0].text = instance.GET_NAME_WITH_ITEM_DATA(materialIndex[0]);
		ArrLbMaterialAmount[0].text = materialAmount[0].ToString();
		ArrSpMaterial[0].atlas = instance.GetItemAtlas(materialIndex[0]);
		ArrSpMaterial[0].spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(materialIndex[0]));
		LbResultName.text = instance.GET_NAME_WITH_ITEM_DATA(resultIdx);
		setLbResultAmount();
		Set_ExchangeInfo();
	}

	public void Set_ExchangeItem(int[] materialIdx, int[] matAmount, int resultIdx, int resAmount)
	{
		// The caller's arrays are kept by reference, not copied. Every widget array must have at
		// least materialIndex.Length elements, or the loop below goes out of range.
		materialIndex = materialIdx;
		materialAmount = matAmount;
		resultIndex = resultIdx;
		resultAmount = resAmount;
		S03_DATA_OBJECT instance = S03_DATA_OBJECT.Instance;
		for (int i = 0; i < materialIndex.Length; i++)
		{
			ArrLbMaterialName[i].text = instance.GET_NAME_WITH_ITEM_DATA(materialIndex[i]);
			ArrLbMaterialAmount[i].text = materialAmount[i].ToString();
			ArrSpMaterial[i].atlas = instance.GetItemAtlas(materialIndex[i]);
			ArrSpMaterial[i].spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(materialIndex[i]));
		}
		LbResultName.text = instance.GET_NAME_WITH_ITEM_DATA(resultIdx);
		setLbResultAmount();
		Set_ExchangeInfo();
	}

	public void Set_ExchangeInfo()
	{
		if (IsPossibleExchangeItem())
		{
			SpExchangeButton.color = Color.white;
		}
		else
		{
			// A material shortfall tints the button grey (167 of 255 per channel) instead of
			// disabling it; Onclick_Exchange does the blocking itself.
			SpExchangeButton.color = new Color32(167, 167, 167, byte.MaxValue);
		}
		// Takes the minimum over all materials of held amount divided by required amount, using
		// integer division. For example, 25 held against 10 required gives 2; adding a second
		// material with 7 held against 3 required also gives 2. The i == 0 test seeds the minimum
		// from the first material. With no materials the count stays 0. Every required amount must
		// be non-zero.
		int num = 0;
		for (int i = 0; i < materialAmount.Length; i++)
		{
			int num2 = UtilitySetting.GetMAXAmountPotionItem(materialIndex[i]) / materialAmount[i];
			if (num > num2 || i == 0)
			{
				num = num2;
			}
		}
		LbExchangeAmount.text = string.Format("조합 가능 개수 : {0}", num);
	}

	private void setLbResultAmount()
	{
		// An amount of 1 leaves the label blank, so a count only appears for 2 or more.
		if (resultAmount > 1)
		{
			LbResultItemAmount.text = resultAmount.ToString();
		}
		else
		{
			LbResultItemAmount.text = string.Empty;
		}
	}

	private bool IsPossibleExchangeItem()
	{
		// Returns false as soon as any material's reported amount is below its required amount.
		for (int i = 0; i < materialIndex.Length; i++)
		{
			if (UtilitySetting.GetMAXAmountPotionItem(materialIndex[i]) < materialAmount[i])
			{
				return false;
			}
		}
		return true;
	}

	public void Onclick_Exchange()
	{
		if (!IsPossibleExchangeItem())
		{
			return;
		}
		ITEM_FACTOR[] mInventoryInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo;
		if (UtilitySetting.GetEmptyInventoryIndex_ConsumeItem(resultIndex, resultAmount) != -1)
		{
			// Keeps the last slot whose item matches the first material. If no slot matches, num
			// stays -1 and that value is still passed to the network call.
			int num = -1;
			for (int i = 0; i < mInventoryInfo.Length; i++)
			{
				if (mInventoryInfo[i].mIndex != materialIndex[0])
				{
					continue;
				}
				num = i;
			}
			if (!S02_NETWORK_OBJECT.Instance.T_USE_INVENTORY_ITEM(num, -1))
			{
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("교환 실패하였습니다. 잠시 후 다시 시도하세요.");
			}
		}
		else
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("행낭 공간이 부족해 교환할 수 없습니다.");
		}
	}
}
