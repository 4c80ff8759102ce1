// The character and inventory jobs, from a character in the zone through the
// menus the buttons open, against the server stand-in.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class CharacterTests : IDisposable
{
	readonly TestHost mHost = new TestHost();

	public void Dispose() { mHost.Dispose(); }

	static G_AVATAR_INFO Me { get { return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]; } }

	// A new character in the zone with the character menu open (on its equipment tab).
	UICharacterPanel OpenCharacter(string name, string tribe = "OnclickSAPABtn")
	{
		mHost.EnterWorld(name.ToLower(), name, tribe);
		mHost.Until(() => UtilitySetting.isCheckAnimationIdle(), "character standing");
		mHost.Press<UIInGame>("OnClickShortCutCharacterMenu");
		mHost.Until(() => TestHost.Active<UICharacterPanel>() != null, "character menu");
		return TestHost.Active<UICharacterPanel>();
	}

	// Waits until the message toast shows the table's message.
	void Shows(int message)
	{
		mHost.Until(() => TestHost.Labels().Contains(TestHost.Message(message)), "message " + TestHost.Message(message));
	}

	// The character menu opens on the equipment tab, whose small stat panel slides up with its open
	// button and back with its close button; the stat and skill tabs switch.
	[Fact]
	public void CharacterPanels_SwitchTabs()
	{
		UICharacterPanel panel = OpenCharacter("Charpanels");
		Assert.True(panel.Equipment.gameObject.activeSelf);
		UIStatMinimum stats = panel.Equipment.StatMinimum;
		mHost.Press(stats, "Open_Tween");
		mHost.Until(() => stats.TweenPosButton[1].activeSelf, "close button shown");
		Assert.Equal(50f, stats.transform.localPosition.y);
		Assert.False(stats.TweenPosButton[0].activeSelf);
		mHost.Press(stats, "Close_Tween");
		mHost.Until(() => stats.TweenPosButton[0].activeSelf, "open button shown");
		Assert.Equal(0f, stats.transform.localPosition.y);
		mHost.Press(panel, "OnClickStatMenu");
		Assert.True(panel.Stat.gameObject.activeSelf);
		Assert.False(panel.Equipment.gameObject.activeSelf);
		mHost.Press(panel, "OnClickSkillMenu");
		Assert.True(panel.Skill.gameObject.activeSelf);
		Assert.Empty(EngineHost.Exceptions);
	}

	// Two points on vitality, saved: the server takes them and the stat tab shows the new value.
	[Fact]
	public void StatPoints_Spend()
	{
		UICharacterPanel panel = OpenCharacter("Statspend");
		mHost.Press(panel, "OnClickStatMenu");
		int points = Me.mStatPoint;
		mHost.Press(panel.Stat, "OnClickUP_VITIALITY_STAT_POINT");
		mHost.Press(panel.Stat, "OnClickUP_VITIALITY_STAT_POINT");
		mHost.Press(panel.Stat, "OnClickSaveStatPoint");
		mHost.Until(() => Me.mVitality == 2, "vitality saved");
		Assert.Equal(points - 2, Me.mStatPoint);
		Assert.Equal("2", panel.Stat.LBVitality.text);
		Shows(383);
		Assert.Empty(EngineHost.Exceptions);
	}

	// The reset button (shown up to level 50) gives back the spent points.
	[Fact]
	public void StatPoints_Reset()
	{
		UICharacterPanel panel = OpenCharacter("Statreset");
		mHost.Press(panel, "OnClickStatMenu");
		int points = Me.mStatPoint;
		mHost.Press(panel.Stat, "OnClickUP_MANA_STAT_POINT");
		mHost.Press(panel.Stat, "OnClickSaveStatPoint");
		Shows(383);
		Assert.Equal(1, Me.mKi);
		Assert.True(panel.Stat.ResetButton.activeSelf);
		mHost.Press(panel.Stat, "SendResetStat");
		mHost.Until(() => Me.mKi == 0, "points reset");
		Assert.Equal(points, Me.mStatPoint);
		Assert.Equal("0", panel.Stat.LBMana.text);
		Shows(419);
		Assert.Empty(EngineHost.Exceptions);
	}

	// The step cycled to 50 and the screen's reset undone, the step is 1 again: a point on
	// vitality, taken back and put on again, saves one point.
	[Fact]
	public void StatPoints_StepAfterReset()
	{
		UICharacterPanel panel = OpenCharacter("Statstep");
		mHost.Press(panel, "OnClickStatMenu");
		int points = Me.mStatPoint;
		mHost.Press(panel.Stat, "OnClickPlusStatPoint");
		mHost.Press(panel.Stat, "OnClickPlusStatPoint");
		mHost.Press(panel.Stat, "OnClickResetPoint");
		mHost.Press(panel.Stat, "OnClickUP_VITIALITY_STAT_POINT");
		mHost.Press(panel.Stat, "OnClickDown_VITIALITY_STAT_POINT");
		mHost.Press(panel.Stat, "OnClickUP_VITIALITY_STAT_POINT");
		mHost.Press(panel.Stat, "OnClickSaveStatPoint");
		mHost.Until(() => Me.mStatPoint != points, "points saved");
		Assert.Equal(1, Me.mVitality);
		Assert.Equal(points - 1, Me.mStatPoint);
	}

	// The bag rows of the equipment tab now shown.
	static UIInvenItem[] BagRows(UICharacterPanel panel)
	{
		return panel.Equipment.ItemScrollView.ListView.m_listItem.Select(r => r.m_GameObject.GetComponent<UIInvenItem>()).ToArray();
	}

	// The bag opens on its other-items tab (the potions); the armour tab lists the robe; a tap on a
	// row shows the item's details.
	[Fact]
	public void Inventory_BrowseAndDetails()
	{
		UICharacterPanel panel = OpenCharacter("Bagbrowse");
		Assert.Contains(BagRows(panel), r => r.GetCurrItemIndex == 10);
		Assert.DoesNotContain(BagRows(panel), r => r.GetCurrItemIndex == 12);
		mHost.Press(panel.Equipment, "OnClickInvenTypeButton", panel.Equipment.LB_InvenTypeButton[1].gameObject);
		UIInvenItem robe = Assert.Single(BagRows(panel));
		Assert.Equal(12, robe.GetCurrItemIndex);
		mHost.Press(robe, "OnSelectItem");
		Assert.True(panel.Equipment.equipmentItemInfo.gameObject.activeSelf);
		Assert.Equal("Cloth Robe", panel.Equipment.equipmentItemInfo.ItemNameLabel.text);
		Assert.Empty(EngineHost.Exceptions);
	}

	// With the armour tab open, a second robe that comes into a free slot shows as its own row.
	[Fact]
	public void Inventory_NewStackShows()
	{
		UICharacterPanel panel = OpenCharacter("Bagnewstack");
		mHost.Press(panel.Equipment, "OnClickInvenTypeButton", panel.Equipment.LB_InvenTypeButton[1].gameObject);
		Assert.Single(BagRows(panel), r => r.GetCurrItemIndex == 12);
		mHost.Server.Command("item Bagnewstack 12");
		mHost.Until(() => Count(12) == 2, "second robe in the bag");
		Assert.Equal(2, BagRows(panel).Count(r => r.gameObject.activeSelf && r.GetCurrItemIndex == 12));
		Assert.Empty(EngineHost.Exceptions);
	}

	// The robe's row on the bag's armour tab, tapped.
	UIInvenItem SelectRobe(UICharacterPanel panel)
	{
		mHost.Press(panel.Equipment, "OnClickInvenTypeButton", panel.Equipment.LB_InvenTypeButton[1].gameObject);
		UIInvenItem robe = BagRows(panel).Single(r => r.GetCurrItemIndex == 12);
		mHost.Press(robe, "OnSelectItem");
		return robe;
	}

	// With the glove slot chosen (the robe's second type is a glove), the robe tapped in the
	// bag is worn from its details panel; that slot cannot be bared. At level 10 the festival costume,
	// tapped in the bag, is worn with the equip button and taken off from its slot's details panel.
	[Fact]
	public void Equip_AndUnequip()
	{
		UICharacterPanel panel = OpenCharacter("Equiprobe");
		int slot = UtilitySetting.GetItemEquipmentSlotIndex(12);
		mHost.Press(panel.Equipment.Slots[slot], "OnClickSlotItem");
		mHost.Press(BagRows(panel).Single(r => r.GetCurrItemIndex == 12), "OnSelectItem");
		mHost.Press(panel.Equipment.equipmentItemInfo, "OnClickBtn_Use");
		mHost.Until(() => Me.mEquipInfo[slot].mIndex == 12, "robe worn");
		Assert.DoesNotContain(Me.mInventoryInfo, i => i.mIndex == 12);
		Shows(392);
		mHost.Press(panel.Equipment.Slots[slot], "OnClickSlotItem");
		mHost.Press(panel.Equipment, "OnClickUnEqupmentItem");
		Shows(540);

		mHost.Server.Command("level Equiprobe 10");
		mHost.Server.Command("item Equiprobe 6181");
		mHost.Until(() => Me.mLevel == 10 && Count(6181) == 1, "costume in the bag");
		mHost.Press(panel.Equipment, "OnClickInvenTypeButton", panel.Equipment.LB_InvenTypeButton[3].gameObject);
		mHost.Press(panel.Equipment, "OnClickInvenTypeButton", panel.Equipment.LB_InvenTypeButton[1].gameObject);
		mHost.Press(BagRows(panel).Single(r => r.GetCurrItemIndex == 6181), "OnSelectItem");
		mHost.Press(panel.Equipment, "OnClickEquipMainWeapon");
		int costume = UtilitySetting.GetItemEquipmentSlotIndex(6181);
		mHost.Until(() => Me.mEquipInfo[costume].mIndex == 6181, "costume worn");
		mHost.Press(panel.Equipment.Slots[costume], "OnClickSlotItem");
		mHost.Press(panel.Equipment.equipmentItemInfo, "OnClickUnEquip");
		mHost.Until(() => Me.mEquipInfo[costume].mIndex == 0 && Count(6181) == 1, "costume taken off");
		Assert.Empty(EngineHost.Exceptions);
	}

	// How many of an item the bag holds.
	static int Count(int item)
	{
		return Me.mInventoryInfo.Where(i => i.mIndex == item).Sum(i => i.mDuplication);
	}

	// A red potion, tapped in the bag, is drunk with the use button.
	[Fact]
	public void UseItem_Potion()
	{
		UICharacterPanel panel = OpenCharacter("Usepotion");
		int potions = Count(10);
		mHost.Press(BagRows(panel).First(r => r.GetCurrItemIndex == 10), "OnSelectItem");
		mHost.Press(panel.Equipment.equipmentItemInfo, "OnClickBtn_Use");
		mHost.Until(() => Count(10) == potions - 1, "potion drunk");
		Shows(419);
		Assert.Empty(EngineHost.Exceptions);
	}

	// The robe, marked on the sell panel, is thrown away; silver is thrown away through the
	// number pad, which first refuses an empty amount.
	[Fact]
	public void Drop_ItemAndSilver()
	{
		UICharacterPanel panel = OpenCharacter("Dropthings");
		SelectRobe(panel);
		mHost.Press(panel.Equipment, "OnClickSellButton");
		mHost.Press(panel.Equipment.ItemThrowAwayInfo, "OnClickThrowAwayItem");
		// The reply's message first: once the robe lies free the avatar picks it up again, with its own message.
		Shows(396);
		mHost.Until(() => Count(12) == 0, "robe thrown away");

		int silver = Me.mInventorySilverMoney;
		mHost.Press(panel.Equipment.ItemThrowAwayInfo, "OnClickThrowAwaySilver");
		UIInven_Calculater pad = panel.Equipment.CalculaterInfo;
		Assert.True(pad.gameObject.activeSelf);
		mHost.Press(pad, "OnClickConfirm");
		Shows(347);
		mHost.Press(pad, "OnClick_No5");
		mHost.Press(pad, "OnClick_No0");
		mHost.Press(pad, "OnClickConfirm");
		mHost.Until(() => Me.mInventorySilverMoney == silver - 50, "silver thrown away");
		Assert.Empty(EngineHost.Exceptions);
	}

	// The attack group of the skill tab lists the class's attack skills; the learn button of
	// one not yet learned takes a skill point and raises it to level 1; its register button then puts
	// it on the first hotkey slot of the weapon in hand, and its row shows it registered.
	[Fact]
	public void Skill_LearnAndHotkey()
	{
		UICharacterPanel panel = OpenCharacter("Learnskill", "OnClickJUNGPABtn");
		mHost.Press(panel, "OnClickSkillMenu");
		mHost.Press(panel.Skill, "OnClick_ATTACK_Skill");
		UISkillItem_New row = panel.Skill.SkillScrollView.ListView.m_listItem.Select(r => r.m_GameObject.GetComponent<UISkillItem_New>()).Single(r => r.CurrSkillIndex == 4);
		Assert.Equal("Pressure Strike", row.SkillName.text);
		Assert.True(row.NotLearn_Status_Obj.activeSelf);
		int points = Me.mSkillPoint;
		mHost.Press(row, "OnClickLearnCurrSelectSkill");
		mHost.Until(() => UtilitySetting.GetCurrSkillLv(4) == 1, "skill learned");
		Assert.Equal(points - 1, Me.mSkillPoint);
		Shows(385);
		Assert.Equal((points - 1).ToString(), panel.Skill.SkillPointLabel.text);

		mHost.Press(row, "OnClickRegistrationSelectedSkillItem");
		Assert.True(panel.Skill.QuickSlotManager.gameObject.activeSelf);
		mHost.Press(panel.Skill.QuickSlotManager.QuickSlots[0], "OnClickSelectSkillQuickSlot");
		mHost.Until(() => Me.mSkillHotkeyInfo[(Me.mWeapon - 1) * 4] == 4, "skill on the hotkey");
		mHost.Until(() => SkillRows(panel).Single(r => r.CurrSkillIndex == 4).Regist_Status_Obj.activeSelf, "the registered mark");
		Assert.False(SkillRows(panel).Single(r => r.CurrSkillIndex == 4).RegistrationBtn.gameObject.activeSelf);

		// With level 2's point the free skill (5) is learned too. On the HUD a long press on the first
		// button lists that other attack skill; its row's tap puts it on the button.
		mHost.Server.Command("level Learnskill 2");
		mHost.Until(() => Me.mSkillPoint == points, "level 2's point");
		mHost.Press(SkillRows(panel).Single(r => r.CurrSkillIndex == 5), "OnClickLearnCurrSelectSkill");
		mHost.Until(() => UtilitySetting.GetCurrSkillLv(5) == 1, "free skill learned");
		mHost.Press(UIInGame.Instance.Mainmenu, "SetMenuClose");
		UIInGameSkill hotbar = UIInGame.Instance.UISkillBtns;
		mHost.Until(() => hotbar.SkillHotBtn[0].currSkillIndex == 4, "the skill on the HUD's first button");
		mHost.Press(hotbar.SkillHotBtn[0], "OnPressed");
		mHost.Until(() => hotbar.WeaponSkillLists.gameObject.activeSelf, "skill list open");
		UIWeaponSkillItem skillRow = Assert.Single(hotbar.WeaponSkillLists.ScrollView.ListView.m_listItem).m_GameObject.GetComponent<UIWeaponSkillItem>();
		Assert.Equal("003_00005.IMG", skillRow.WeaponSkillIcon.spriteName);
		mHost.Press(skillRow, "OnSelectCurrSkill");
		mHost.Until(() => Me.mSkillHotkeyInfo[(Me.mWeapon - 1) * 4] == 5, "the free skill on the button");
		Assert.Empty(EngineHost.Exceptions);
	}

	// The rows of the skill tab's group now shown.
	static UISkillItem_New[] SkillRows(UICharacterPanel panel)
	{
		return panel.Skill.SkillScrollView.ListView.m_listItem.Select(r => r.m_GameObject.GetComponent<UISkillItem_New>()).ToArray();
	}

	// For each tribe: the common group shows the tribe's recovery, run and jump by their names;
	// every row of the attack group is named, and the first attack of the weapon in hand is learned; in
	// the buff group, the weapon's buff shows the attack it raises.
	[Theory]
	[InlineData("OnClickJUNGPABtn")]
	[InlineData("OnclickSAPABtn")]
	[InlineData("OnClickMAGYOBtn")]
	public void SkillTabs_EachTribe(string tribeButton)
	{
		UICharacterPanel panel = OpenCharacter("Skilltabs" + tribeButton.Length, tribeButton);
		S03_DATA_OBJECT data = S03_DATA_OBJECT.Instance;
		int tribe = Me.mTribe[0], weapon = Me.mWeapon;
		mHost.Press(panel, "OnClickSkillMenu");
		mHost.Press(panel.Skill, "OnClick_COMMON_Skill");
		Assert.Equal(new[] { "Leap", "Steady Breath", "Swift Run" }, SkillRows(panel).Where(r => r.gameObject.activeSelf).Select(r => r.SkillName.text).OrderBy(n => n));
		Assert.Equal("Swift Run", data.GET_NAME_WITH_SKILL_DATA(data.GetRunSkillIndex(tribe)));
		Assert.Equal("Leap", data.GET_NAME_WITH_SKILL_DATA(data.GetJumpSkillIndex(tribe)));

		mHost.Press(panel.Skill, "OnClick_ATTACK_Skill");
		UISkillItem_New[] rows = SkillRows(panel).Where(r => r.gameObject.activeSelf).ToArray();
		Assert.Equal(5, rows.Length);
		Assert.DoesNotContain(rows, r => r.SkillName.text == "");
		int attack = data.GetAttack01SkillIndex(tribe, weapon);
		mHost.Press(rows.Single(r => r.CurrSkillIndex == attack), "OnClickLearnCurrSelectSkill");
		mHost.Until(() => UtilitySetting.GetCurrSkillLv(attack) == 1, "attack learned");
		Shows(385);

		mHost.Press(panel.Skill, "OnClick_BUFF_Skill");
		rows = SkillRows(panel).Where(r => r.gameObject.activeSelf).ToArray();
		Assert.Equal(3, rows.Length);
		Assert.DoesNotContain(rows, r => r.SkillName.text == "");
		mHost.Press(rows.Single(r => r.CurrSkillIndex == data.GetWeaponBuffSkillIndex(tribe, weapon)), "OnClickSelectSkillItem");
		Assert.Equal(TestHost.Message(326), panel.Skill.UiSkillInfoSet.SelectedSkillOptionLabels[0].text);
		Assert.Equal("5(%)", panel.Skill.UiSkillInfoSet.SelectedSkillOptionValueLabels[0].text);
		Assert.Empty(EngineHost.Exceptions);
	}

	// A second weapon of the class (bought into the bag) is set as the secondary weapon with
	// the sub-equip button; the HUD's secondary weapon button swaps it into the hand.
	[Fact]
	public void SecondaryWeapon_EquipAndSwap()
	{
		UICharacterPanel panel = OpenCharacter("Secondweapon");
		int hand = Me.mEquipInfo[5].mIndex, other = hand % 3 == 0 ? hand - 1 : hand + 1;
		int free = UtilitySetting.GetEmptyInventoryIndex(0);
		S02_NETWORK_OBJECT.Instance.T_SHOP_TO_INVENTORY(1, other, 1, free);
		mHost.Until(() => Count(other) == 1, "weapon bought");
		mHost.Press(panel.Equipment, "OnClickInvenTypeButton", panel.Equipment.LB_InvenTypeButton[0].gameObject);
		mHost.Press(BagRows(panel).Single(r => r.GetCurrItemIndex == other), "OnSelectItem");
		Assert.True(panel.Equipment.SubEquipButton.activeSelf);
		mHost.Press(panel.Equipment, "OnClickEquipSubWeapon");
		mHost.Until(() => Me.mWeaponInfo.mIndex == other, "secondary weapon set");
		Assert.Equal(0, Count(other));

		// The top bar's exit closes the menu (UITopMenu.OnClickExitBtn).
		mHost.Press(UIInGame.Instance.Mainmenu, "SetMenuClose");
		mHost.Press<UISecondaryWeaponSet>("OnClickSecondaryWeaponSet");
		mHost.Until(() => Me.mEquipInfo[5].mIndex == other && Me.mWeaponInfo.mIndex == hand, "weapons swapped");
		Assert.Empty(EngineHost.Exceptions);
	}

	// The pet, given by the operator, is listed on the bag's accessory tab with the pet slot chosen,
	// and its details panel's button puts it in that slot; it comes along.
	[Fact]
	public void Pet_Worn()
	{
		UICharacterPanel panel = OpenCharacter("Petwearer");
		mHost.Server.Command("item Petwearer 1002 1");
		mHost.Until(() => Count(1002) == 1, "pet in the bag");
		mHost.Press(panel.Equipment.Slots[0], "OnClickSlotItem");
		mHost.Press(panel.Equipment, "OnClickInvenTypeButton", panel.Equipment.LB_InvenTypeButton[2].gameObject);
		mHost.Press(BagRows(panel).Single(r => r.GetCurrItemIndex == 1002), "OnSelectItem");
		Assert.True(panel.Equipment.equipmentItemInfo.BtnRoot.gameObject.activeSelf);
		mHost.Press(panel.Equipment.equipmentItemInfo, "OnClickBtn_Use");
		mHost.Until(() => Me.mEquipInfo[0].mIndex == 1002, "pet worn");
		Assert.Equal(0, Count(1002));
		mHost.Until(() => InGameManager.Instance.Players[0].mPET != null, "the pet along");
		Assert.Empty(EngineHost.Exceptions);
	}

	// The socket request (no screen offers it) sets a piece of iron ore from the bag into the
	// robe's first socket; the bag shows the robe with it and one ore fewer.
	[Fact]
	public void Socket_SetGem()
	{
		mHost.EnterWorld("socketgem", "Socketgem");
		int robe = Array.FindIndex(Me.mInventoryInfo, i => i.mIndex == 12), ore = Array.FindIndex(Me.mInventoryInfo, i => i.mIndex == 13);
		int ores = Count(13);
		Assert.True(S02_NETWORK_OBJECT.Instance.T_ITEM_SOCKET(1, -1, robe, ore));
		mHost.Until(() => Me.mInventoryInfo[robe].mSocketNumber == 1, "gem set");
		Assert.Equal(13, Me.mInventoryInfo[robe].mSocketInfo[0]);
		mHost.Until(() => Count(13) == ores - 1, "ore used");
		Assert.Empty(EngineHost.Exceptions);
	}
}
