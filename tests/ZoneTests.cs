// Into the zone and back, from the first scene through the handlers the
// buttons call, against the server stand-in.
using System;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ZoneTests : IDisposable
{
	readonly TestHost mHost = new TestHost();

	public void Dispose() { mHost.Dispose(); }

	// The zone's HUD shows the character, and the character stands in the world.
	[Fact]
	public void EnterWorld_ShowsHud()
	{
		mHost.EnterWorld("zone14", "Zonefour");
		Assert.Equal(S10_LOADING_LOGIC.IN_GAME_SCENE_NAME, EngineHost.ActiveScene);
		Assert.Equal(7, S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER);
		Assert.Equal("Zonefour", UIInGame.Instance.UICharacterInfo.LBCharName.text);
		Assert.True(InGameManager.Instance.Players[0].mValidState);
		Assert.Empty(EngineHost.Exceptions);
	}

	// Confirming the switch goes back to the login screen, whose login opens character select.
	[Fact]
	public void SwitchCharacter_BackToCharacterSelect()
	{
		mHost.EnterWorld("zone15", "Zonefive");
		mHost.Press<UIInGame>("OnClickCharacterChange");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => EngineHost.ActiveScene == "M02_LOGIN", "login scene");
		mHost.Press<AccountLogin>("OnClickAccountLogin");
		mHost.Until(() => TestHost.Active<CHARSELECTPanelUI>() != null, "character select");
		Assert.Contains("Zonefive", TestHost.Labels());
	}

	// Log out goes back to the title screen.
	[Fact]
	public void LogOut_BackToTitle()
	{
		mHost.EnterWorld("zone49", "Zonenine");
		mHost.Press<UIInGame>("OnClickLogOut");
		mHost.Until(() => TestHost.Active<TitleConnect>() != null, "title screen");
		Assert.Equal("M02_LOGIN", EngineHost.ActiveScene);
		Assert.Null(TestHost.Active<UIInGame>());
	}
}
