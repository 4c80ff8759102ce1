// Guild, quests, attendance, ranking, mail, coupon, news, help and options (notes/jobs.md #106-#132),
// from a character in the zone through the handlers the buttons call, against the server stand-in.
using System;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class GuildTests : IDisposable
{
	readonly TestHost mHost = new TestHost();

	public void Dispose() { mHost.Dispose(); }

	static G_AVATAR_INFO Me { get { return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]; } }

	// A new user enters the world with a character the server has raised to the level and silver given.
	void EnterWorld(string id, string name, int level, int silver)
	{
		mHost.LogIn(id, "pw");
		mHost.Connect();
		mHost.Create(name);
		GameServer.Avatar avatar = Array.Find(mHost.Server.Accounts[id].Avatars, a => a != null);
		avatar.Level = level;
		avatar.Silver = silver;
		mHost.Press<CHARSELECTPanelUI>("OnClickPLAYGAME");
		mHost.Until(() => TestHost.Active<UIInGame>() != null, "in-game HUD");
	}

	// The main menu's guild page, as its button opens it.
	void OpenGuildPage()
	{
		mHost.Press<UIInGame>("OpenMainMenu");
		mHost.Press<UIMainMenu>("OpenGuildPage");
	}

	// A guild founded on the create page.
	void CreateGuild(string guild)
	{
		OpenGuildPage();
		mHost.Press<UIGuildJoinCreate>("OnClick_GuildCreate");
		mHost.Type<UIGuildCreate>("Input_Name", guild);
		mHost.Press<UIGuildCreate>("OnClick_CreateButton");
		mHost.Until(() => TestHost.Active<UIGuildTotalInfo>() != null, "guild info page");
	}

	// #106, #110: the founder's guild page opens on its info tab with the guild's name.
	[Fact]
	public void CreateGuild_ShowsGuildPage()
	{
		EnterWorld("guild106", "Founder", UtilitySetting.GUILD_CREATE_LV, UtilitySetting.GUILD_CREATE_SILVER);
		CreateGuild("Dragons");
		Assert.Equal("Dragons", Me.mGuildName);
		Assert.Contains("Dragons", TestHost.Labels());
		Assert.Empty(EngineHost.Exceptions);
	}
}
