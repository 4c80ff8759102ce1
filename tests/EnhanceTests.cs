// The enhance, upgrade and melt jobs, from the equipment info panel's buttons
// through their windows, against the server stand-in.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class EnhanceTests : IDisposable
{
	readonly TestHost mHost = new TestHost();

	public void Dispose() { mHost.Dispose(); }

	static G_AVATAR_INFO Me { get { return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]; } }

	static UIInvenItem Row(UICharacterEnhanceScrollView list, int item)
	{
		return list.ListView.m_listItem.Select(r => r.m_GameObject.GetComponent<UIInvenItem>()).Single(r => r.GetCurrItemIndex == item);
	}

	static int Count(int item)
	{
		return Me.mInventoryInfo.Where(i => i.mIndex == item).Sum(i => i.mDuplication);
	}

	// A new character with the silver given and one of each item bought into the bag, with the
	// character menu open on the details of the chosen armour piece.
	UICharacterPanel Open(string name, int silver, int armour, params int[] buy)
	{
		mHost.LogIn(name.ToLower(), "pw");
		mHost.Connect();
		mHost.Create(name);
		mHost.Press<CHARSELECTPanelUI>("OnClickPLAYGAME");
		mHost.Until(() => TestHost.Active<UIInGame>() != null && UtilitySetting.isCheckAnimationIdle(), "character standing");
		Assert.Equal("ok", mHost.Server.Command("silver " + name + " " + (silver - Me.mInventorySilverMoney)));
		mHost.Until(() => Me.mInventorySilverMoney == silver, "silver given");
		foreach (int item in buy)
		{
			int had = Count(item);
			bool sent = false;   // sent once the reply to the last purchase has come
			mHost.Until(() => sent = sent || S02_NETWORK_OBJECT.Instance.T_SHOP_TO_INVENTORY(1, item, 1, UtilitySetting.GetEmptyInventoryIndex(0)), "shop free");
			mHost.Until(() => Count(item) == had + 1, "item bought");
		}
		// The item requests wait for the last purchase's reply.
		mHost.Until(() => !(bool)typeof(S02_NETWORK_OBJECT).GetField("mWaitForItemPacket", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(S02_NETWORK_OBJECT.Instance), "purchase answered");
		mHost.Press<UIInGame>("OnClickShortCutCharacterMenu");
		mHost.Until(() => TestHost.Active<UICharacterPanel>() != null, "character menu");
		UICharacterPanel panel = TestHost.Active<UICharacterPanel>();
		mHost.Press(panel.Equipment, "OnClickInvenTypeButton", panel.Equipment.LB_InvenTypeButton[1].gameObject);
		mHost.Press(panel.Equipment.ItemScrollView.ListView.m_listItem.Select(r => r.m_GameObject.GetComponent<UIInvenItem>()).First(r => r.GetCurrItemIndex == armour), "OnSelectItem");
		return panel;
	}

	// The robe's enhance button opens the enhance window; the stone, picked from its list, and
	// the enhance button raise the robe one step for the stone and 5,000 silver.
	[Fact]
	public void Enhance_Robe()
	{
		UICharacterPanel panel = Open("Enhancer", 10000, 12, 1019);
		mHost.Press(panel.Equipment.equipmentItemInfo, "OnClickBtn_Ehance");
		UIChar_Enhance enhance = panel.Equipment.EnhanceInfo;
		Assert.True(enhance.gameObject.activeSelf);
		mHost.Press(Row(enhance.ScrollView_Material, 1019), "OnSelectItem");
		Assert.True(enhance.EnhanceButton.activeSelf);
		Assert.Equal("5,000", enhance.EnhanceCostLabel.text);
		int silver = Me.mInventorySilverMoney;
		mHost.Press(enhance, "OnClickEnchanceBtn");
		mHost.Until(() => enhance.EnhanceResult.gameObject.activeSelf, "result shown");
		Assert.Equal(1, Me.mInventoryInfo.Single(i => i.mIndex == 12).mImprove);
		Assert.Equal(0, Count(1019));
		Assert.Equal(silver - 5000, Me.mInventorySilverMoney);
		Assert.Equal(10, Count(10));   // the potions in slot 0, the list's padding, stay
		Assert.Empty(EngineHost.Exceptions);
	}

	// A padded robe's upgrade button opens the upgrade window; a jade stone, picked from its
	// list, and the upgrade button raise it to a quilted robe for the stone.
	[Fact]
	public void Upgrade_Robe()
	{
		UICharacterPanel panel = Open("Upgrader", 1000, 1101, 1101, 1025);
		mHost.Press(panel.Equipment.equipmentItemInfo, "OnClickBtn_Upward");
		UIChar_Upward upward = panel.Equipment.UpwardInfo;
		Assert.True(upward.gameObject.activeSelf);
		mHost.Press(Row(upward.ScrollView_Material, 1025), "OnSelectItem");
		Assert.True(upward.EnhanceButton.activeSelf);
		Assert.False(upward.EnhanceResult.gameObject.activeSelf);
		mHost.Press(upward, "OnClickUpGrade");
		mHost.Until(() => upward.EnhanceResult.gameObject.activeSelf, "result shown");
		Assert.Equal(1, Count(1102));
		Assert.Equal(0, Count(1101));
		Assert.Equal(0, Count(1025));
		Assert.Empty(EngineHost.Exceptions);
	}

	// A silk robe's smelt button opens the melt window; a second silk robe, picked from its
	// list, and the melt button refine the first one step for the second and 50,000 silver.
	[Fact]
	public void Melt_Robe()
	{
		UICharacterPanel panel = Open("Melter", 60000, 1103, 1103, 1103);
		mHost.Press(panel.Equipment.equipmentItemInfo, "OnCLickBtn_Smelt");
		UIChar_Melt melt = panel.Equipment.MeltInfo;
		Assert.True(melt.gameObject.activeSelf);
		mHost.Press(Row(melt.ScrollView_Material, 1103), "OnSelectItem");
		Assert.True(melt.EnhanceButton.activeSelf);
		mHost.Press(melt, "OnClickEnchanceBtn");
		mHost.Until(() => melt.EnhanceResult.gameObject.activeSelf, "result shown");
		Assert.Equal(1, Me.mInventoryInfo.Single(i => i.mIndex == 1103).mMelt);   // the other one used
		Assert.Equal(60000 - 1000 - 50000, Me.mInventorySilverMoney);
		Assert.Empty(EngineHost.Exceptions);
	}
}
