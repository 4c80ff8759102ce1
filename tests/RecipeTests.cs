// The recipe job: from the bag through the recipe window, against the server stand-in.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class RecipeTests : IDisposable
{
	readonly TestHost mHost = new TestHost();

	public void Dispose() { mHost.Dispose(); }

	static G_AVATAR_INFO Me { get { return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]; } }

	// The robe recipe, tapped in the bag, opens the recipe window with its materials (5 iron ore)
	// at hand; combine makes the cloth robe from them, the window shows it made, and its close button
	// is back once the result is put away.
	[Fact]
	public void Recipe_CombineRobe()
	{
		mHost.EnterWorld("recipes", "Recipes");
		mHost.Until(() => UtilitySetting.isCheckAnimationIdle(), "character standing");
		mHost.Press<UIInGame>("OnClickShortCutCharacterMenu");
		mHost.Until(() => TestHost.Active<UICharacterPanel>() != null, "character menu");
		UICharacterPanel panel = TestHost.Active<UICharacterPanel>();
		UIInvenItem recipe = panel.Equipment.ItemScrollView.ListView.m_listItem.Select(r => r.m_GameObject.GetComponent<UIInvenItem>()).Single(r => r.GetCurrItemIndex == 14);
		mHost.Press(recipe, "OnSelectItem");
		mHost.Press(panel.Equipment.equipmentItemInfo, "OnClickBtn_Use");
		UIRecipe window = TestHost.Active<UIRecipe>();
		Assert.NotNull(window);
		Assert.Equal("5", window.ArrLbMaterialCount[0].text);
		Assert.False(window.ObjBlockMaterial[0].activeSelf);
		Assert.Equal("성공 확률 : 100 % ", window.LbRate.text);   // RATE in 0.0001 %: a sure recipe
		int robes = Me.mInventoryInfo.Count(i => i.mIndex == 12);
		mHost.Press(window, "OnclickCombine");
		mHost.Until(() => Me.mInventoryInfo.Count(i => i.mIndex == 12) == robes + 1, "robe made");
		Assert.Equal(0, Me.mInventoryInfo.Where(i => i.mIndex == 13 || i.mIndex == 14).Sum(i => i.mDuplication));
		mHost.Until(() => window.ObjCompleteBlock.activeSelf, "result shown");
		Assert.Equal("조합 성공", window.LbResultCombine.text);
		Assert.Equal(UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(12)), window.SpResultItemIcon.spriteName);
		Assert.False(window.ObjClose.activeSelf);
		mHost.Press(window, "OnclickCombineComplete");
		Assert.True(window.ObjClose.activeSelf);
		Assert.Empty(EngineHost.Exceptions);
	}
}
