// The potion jobs: the life and mana potion buttons of the zone's screen,
// their choice panels and auto-use ratios, against the server stand-in.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class PotionTests : IDisposable
{
	readonly TestHost mHost = new TestHost();

	public void Dispose() { mHost.Dispose(); }

	static G_AVATAR_INFO Me { get { return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]; } }

	static UIItemHotBtn Button(int i) { return UIInGame.Instance.UIUseItem.ItemHotkeyBtns[i]; }

	static int Count(int item) { return Me.mInventoryInfo.Where(i => i.mIndex == item).Sum(i => i.mDuplication); }

	// Into zone 1, past the first-run guide, with the potion button i held until its panel opens.
	UIIngamePotionOption OpenPanel(string name, int i)
	{
		mHost.EnterWorld(name.ToLower(), name);
		mHost.Press<UIGuideWindow>("OnClickClose_GuideWindow");
		mHost.Until(() => !UIController.Instance.IsOpenUI(), "guide closed");
		mHost.Press(Button(i), "OnPressedButton");
		mHost.Until(() => Button(i).PotionOption.gameObject.activeSelf, "potion panel open");
		return Button(i).PotionOption;
	}

	// The life button's panel lists the owned potions; a tap on the fourth (Life Elixir, 23) puts
	// it on the life hotkey, and the button shows its count.
	[Fact]
	public void Hotkey_Assign()
	{
		UIIngamePotionOption panel = OpenPanel("Hotkeyset", 0);
		Assert.Equal("10", panel.ArrLb_Potion[3].text);
		mHost.Press(panel.transform.Find("Potion3").GetComponent<UIEventTrigger>(), "OnClick");
		mHost.Until(() => Me.mItemHotkeyInfo[0] == 23, "potion on the hotkey");
		mHost.Until(() => Button(0).ItemCntLabel.text == "10", "button count");
		Assert.True(panel.Sp_PotionSelect[3].gameObject.activeSelf);
		Assert.Empty(EngineHost.Exceptions);
	}

	// Hurt by the boar, a tap on the life button drinks one potion: the bag and the button
	// show one fewer, and life goes up.
	[Fact]
	public void Hotkey_Drink()
	{
		OpenPanel("Hotkeydrink", 0);
		Assert.True(S02_NETWORK_OBJECT.Instance.T_SET_ITEM_HOTKEY(1, 23));
		mHost.Until(() => Button(0).ItemCntLabel.text == "10", "potion on the button");
		PlayerActor me = InGameManager.Instance.Players[0];
		InGameManager g = InGameManager.Instance;
		mHost.Until(() => Array.FindAll(g.Enemys, e => e.mValidState).Length == 2, "monsters in view");
		for (int i = 0; i < 4 && (g.TargetForActorObjectSort != 3 || g.Enemys[g.GET_OBJECT_CLIENT_INDEX(3, g.TargetForActorObjectIndex, g.TargetForActorObjectUniqNumber)].MonsterInfo.mIndex != 2); i++)
			mHost.Press<UIInGame>("Onclick_ChangeTarget");
		mHost.Until(() => { if (me.AvatarInfo.mLifeInfo[1] == me.AvatarInfo.mLifeInfo[0]) mHost.Press<UIInGame>("OnClickNormalATTACK"); return me.AvatarInfo.mLifeInfo[1] < me.AvatarInfo.mLifeInfo[0]; }, "hurt");
		int life = me.AvatarInfo.mLifeInfo[1];
		mHost.Press(Button(0), "OnClickUseHotKeyItem");
		mHost.Until(() => Count(23) == 9 && me.isCoolTime, "potion drunk, both replies in");
		Assert.Equal("9", Button(0).ItemCntLabel.text);
		mHost.Until(() => me.AvatarInfo.mLifeInfo[1] > life || me.AvatarInfo.mLifeInfo[1] == me.AvatarInfo.mLifeInfo[0], "life up");
	}

	// The mana panel's slider at 40%, closed, saves the mana ratio and keeps the life ratio.
	[Fact]
	public void AutoRatio_Save()
	{
		UIIngamePotionOption panel = OpenPanel("Autoratio", 1);
		panel.Slider_AutoGuage.value = 0.4f;
		mHost.Press(panel, "OnValueChange_Gauge");
		Assert.Equal("40%", panel.Label_AutoGuage.text);
		mHost.Press(panel, "Onclick_Close");
		mHost.Until(() => Me.mAutoRecoveryManaRatio == 40, "ratio saved");
		Assert.Equal(0, Me.mAutoRecoveryLifeRatio);
		Assert.Equal(40, Array.Find(mHost.Server.Accounts["autoratio"].Avatars, a => a != null).ManaRatio);
	}
}
