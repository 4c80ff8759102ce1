// The start jobs, each from the first scene through the handlers the buttons call.
using System;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class StartTests : IDisposable
{
	readonly TestHost mHost = new TestHost();

	public void Dispose() { mHost.Dispose(); }

	// The terms screen wants the three required ticks, and the patch scene holds until the
	// download starts; a second start of the game, the terms accepted, goes past them.
	[Fact]
	public void Terms_NeedAgreement_ThenStartDownload()
	{
		GameUseServicePanel terms = mHost.Press<GameUseServicePanel>("OnClickGameStart");
		Assert.Contains(" 게임을 진행 하기 위하여 동의가 필요 합니다. ", TestHost.Labels());
		Assert.False(terms.DownLoad.activeSelf);
		for (int i = 0; i < 300; i++) EngineHost.Step();
		Assert.Equal("M01_PATCH", EngineHost.ActiveScene);

		mHost.Press(terms, "OnClickAllAgree");
		Assert.True(terms.DownLoad.activeSelf);
		Assert.False(terms.UseAgree.activeSelf);

		mHost.Press(terms, "StartDownLoad");
		Assert.False(AssetBundleManager.Instance.mState);
		mHost.ToTitle();
		Assert.Equal("M02_LOGIN", EngineHost.ActiveScene);

		EngineHost.Reset();
		SceneTable.Register();
		EngineHost.LoadFirstScene();
		mHost.Until(() => EngineHost.ActiveScene == "M01_PATCH", "patch scene");
		EngineHost.Step();
		Assert.Null(TestHost.Active<GameUseServicePanel>());
		mHost.Until(() => EngineHost.ActiveScene == "M02_LOGIN", "login scene");
	}

	// An options file left broken (a save cut short) does not stop the start; the defaults take
	// its place.
	[Fact]
	public void Start_WithBrokenOptionsFile()
	{
		mHost.ToTitle();
		string file = System.IO.Path.Combine(Application.persistentDataPath, "Data", "OptionSetting.json");
		string kept = System.IO.File.ReadAllText(file);
		try
		{
			System.IO.File.WriteAllText(file, "{\"EnableShadow\":1,\"Enab");
			EngineHost.Reset();
			SceneTable.Register();
			EngineHost.LoadFirstScene();
			mHost.ToTitle();
			Assert.True(OptionData.Instance.OptionSetting.GetEnableShadow());
		}
		finally
		{
			System.IO.File.WriteAllText(file, kept);
		}
	}

	// An empty ID or password gets its message; a filled one stores them and returns to the title.
	[Fact]
	public void LogIn_WithIdAndPassword()
	{
		mHost.ToTitle();
		mHost.Press<TitleServerSelect>("OnClickExit");
		mHost.Press<TitleConnect>("OnClickConnect");
		mHost.Press<AccountLogin>("OnClickAccountLogin");
		Assert.Contains(TestHost.Message(5), TestHost.Labels());
		mHost.Type<AccountLogin>("IdInput", "user2");
		mHost.Press<AccountLogin>("OnClickAccountLogin");
		Assert.Contains(TestHost.Message(6), TestHost.Labels());

		mHost.Type<AccountLogin>("PwInput", "pw2");
		mHost.Press<AccountLogin>("OnClickAccountLogin");
		mHost.Until(() => TestHost.Active<TitleConnect>() != null, "title screen");
		Assert.Equal("user2", PlayerPrefs.GetString("mI_ID"));
		Assert.Equal("pw2", PlayerPrefs.GetString("mI_PASSWORDID"));
		Assert.Null(TestHost.Active<AccountLogin>());

		// Connecting makes the account. On a device with no saved login a wrong password for it is
		// refused with its message and the ID/PASSWORD screen comes back; the right one loads it.
		mHost.Connect();
		mHost.Press<CHARCREATEPanelUI>("OnClickBackBtn");
		PlayerPrefs.DeleteKey("mI_ID");
		mHost.Press<TitleConnect>("OnClickConnect");
		mHost.Type<AccountLogin>("IdInput", "user2");
		mHost.Type<AccountLogin>("PwInput", "wrong");
		mHost.Press<AccountLogin>("OnClickAccountLogin");
		mHost.Press<TitleConnect>("OnClickConnect");
		mHost.Until(() => TestHost.Active<AccountLogin>() != null, "the ID/PASSWORD screen again");
		mHost.Until(() => TestHost.Labels().Contains(TestHost.Message(31)), "the reply's message");
		mHost.Type<AccountLogin>("PwInput", "pw2");
		mHost.Press<AccountLogin>("OnClickAccountLogin");
		mHost.Connect();
		Assert.NotNull(TestHost.Active<TribeSelect>());
	}

	// With platform sign-in, a missing account leads to the login screen, whose button signs in
	// the local account and returns to the title; connecting then loads that account.
	[Fact]
	public void LogIn_WithPlatformAccount()
	{
		PlayerPrefs.SetString("PLATFORM_ACCOUNT", "player@example");
		PlayerPrefs.SetInt("PLATFORM_LOGIN", 1);
		mHost.ToTitle();
		mHost.Press<TitleServerSelect>("OnClickExit");
		mHost.Press<TitleConnect>("OnClickConnect");
		mHost.Press<PlatformLogin>("OnClickPlatformLogin");
		mHost.Until(() => TestHost.Active<TitleConnect>() != null, "title screen");
		Assert.Equal("player@example", S01_GLOBAL_OBJECT.Instance.GoogleID);

		mHost.Connect();
		Assert.NotNull(TestHost.Active<TribeSelect>());
		Assert.True(mHost.Server.Accounts.ContainsKey("player@example"));
	}

	// The server list shows the servers; choosing one saves it and shows it on the connect screen.
	[Fact]
	public void PickServer()
	{
		mHost.ToTitle();
		TitleServerSelect list = TestHost.Active<TitleServerSelect>();
		mHost.Press(list.ServerInfoUI[0], "OnClickServerSelect");
		Assert.Equal(0, PlayerPrefs.GetInt("SERVER_IDX"));
		Assert.NotNull(TestHost.Active<TitleConnect>());
		Assert.Contains(S03_DATA_OBJECT.Instance.GET_SERVER_NAME(1), TestHost.Labels());
	}

	// A server saved by an earlier run that is no longer in the list gives way to the first one.
	[Fact]
	public void PickServer_SavedPastTheList()
	{
		PlayerPrefs.SetInt("SERVER_IDX", 1);
		mHost.ToTitle();
		Assert.Contains(S03_DATA_OBJECT.Instance.GET_SERVER_NAME(1), TestHost.Labels());
		Assert.Empty(EngineHost.Exceptions);
	}

	// Connecting loads the account: a new one goes to character create, one with characters to select.
	[Fact]
	public void Connect_LoadsAccount()
	{
		mHost.LogIn("user5", "pw");
		mHost.Connect();
		Assert.NotNull(TestHost.Active<TribeSelect>());

		mHost.Create("Five");
		mHost.Press<CHARSELECTPanelUI>("OnClickBackBtn");
		mHost.Until(() => TestHost.Active<TitleConnect>() != null, "title screen");
		mHost.Connect();
		Assert.NotNull(TestHost.Active<CHARSELECTPanelUI>());
		Assert.Contains("Five", TestHost.Labels());
	}

	// A name too long gets its message; a good one makes the character and opens character select;
	// the same name again is refused as taken.
	[Fact]
	public void CreateCharacter()
	{
		mHost.LogIn("user8", "pw");
		mHost.Connect();
		mHost.Press<TribeSelect>("OnclickSAPABtn");
		mHost.Press<CHARCREATEPanelUI>("OnClickNextBtn");
		mHost.Press<CharCustomizing>("OnClickNickNameInput");
		mHost.Type<CharNickName>("InputUserNickName", "ABCDEFGHIJKLMN");
		mHost.Press<CharNickName>("OnClickInputOk");
		Assert.Contains(TestHost.Message(110), TestHost.Labels());

		mHost.Type<CharNickName>("InputUserNickName", "Eight");
		mHost.Press<CharNickName>("OnClickInputOk");
		mHost.Until(() => TestHost.Active<CHARSELECTPanelUI>() != null, "character select");
		Assert.Contains("Eight", TestHost.Labels());
		GameServer.Avatar made = mHost.Server.Accounts["user8"].Avatars[0];
		Assert.Equal(2, made.Tribe);
		Assert.Equal("Eight", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[0].mAvatarName);

		mHost.Press<CHARSELECTPanelUI>("OnClickCharacterCreate");
		mHost.Press<TribeSelect>("OnclickSAPABtn");
		mHost.Press<CHARCREATEPanelUI>("OnClickNextBtn");
		mHost.Press<CharCustomizing>("OnClickNickNameInput");
		mHost.Type<CharNickName>("InputUserNickName", "Eight");
		mHost.Press<CharNickName>("OnClickInputOk");
		mHost.Until(() => TestHost.Labels().Contains("이미 사용중인 이름입니다."), "taken name message");
		Assert.NotNull(TestHost.Active<CharNickName>());
		Assert.Null(mHost.Server.Accounts["user8"].Avatars[1]);
	}

	// The preview shows the motion names and marks the chosen one.
	[Fact]
	public void PreviewMotions()
	{
		mHost.LogIn("user9", "pw");
		mHost.Connect();
		mHost.Press<CHARCREATEPanelUI>("OnClickNextBtn");
		mHost.Press<CharCustomizing>("OnClickPreview");
		CharPreview preview = mHost.Press<CharPreview>("OnClick_MOTION_NUM_2");
		Assert.Contains(TestHost.Message(81), TestHost.Labels());
		Assert.True(preview.SelectIconSpr[1].gameObject.activeSelf);
		Assert.False(preview.SelectIconSpr[0].gameObject.activeSelf);
	}

	// Choosing the second slot shows that character.
	[Fact]
	public void ChooseSlot()
	{
		mHost.LogIn("user10", "pw");
		mHost.Connect();
		mHost.Create("First", "OnClickJUNGPABtn");
		mHost.Press<CHARSELECTPanelUI>("OnClickCharacterCreate");
		mHost.Create("Second", "OnClickMAGYOBtn");
		CHARSELECTPanelUI select = TestHost.Active<CHARSELECTPanelUI>();
		mHost.Press(select.CharacterBtnUiInfo[0], "OnClickCharacterSelect");
		Assert.Equal("First", select.CharNameLabel.text);

		mHost.Press(select.CharacterBtnUiInfo[1], "OnClickCharacterSelect");
		Assert.Equal("Second", select.CharNameLabel.text);
	}

	// Deleting sets a timed deletion with a cancel button; cancelling clears it.
	[Fact]
	public void DeleteCharacter_AndCancel()
	{
		mHost.LogIn("user11", "pw");
		mHost.Connect();
		mHost.Create("Eleven");
		CHARSELECTPanelUI select = mHost.Press<CHARSELECTPanelUI>("OnClickDeleteCharacter");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => select.Obj_DeletecancelButton.activeSelf, "pending deletion");
		Assert.NotEqual(0, mHost.Server.Accounts["user11"].Avatars[0].DeleteTime);
		Assert.Contains("후 삭제 예정", string.Join("|", TestHost.Labels()));

		mHost.Press(select, "Onclick_DeleteCancel");
		mHost.Until(() => select.Obj_DeleteButton.activeSelf, "deletion cancelled");
		Assert.Equal(0, mHost.Server.Accounts["user11"].Avatars[0].DeleteTime);
		Assert.Equal(0, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[0].mDeleteTime);
	}

	// Back from character select closes the connection and shows the title screen.
	[Fact]
	public void BackToTitle()
	{
		mHost.LogIn("user13", "pw");
		mHost.Connect();
		mHost.Create("Thirteen");
		mHost.Press<CHARSELECTPanelUI>("OnClickBackBtn");
		Assert.NotNull(TestHost.Active<TitleConnect>());
		Assert.Null(TestHost.Active<CHARSELECTPanelUI>());
		mHost.Connect();
		Assert.NotNull(TestHost.Active<CHARSELECTPanelUI>());
	}

	// Escape opens the quit popup; its button quits.
	[Fact]
	public void Quit()
	{
		mHost.ToTitle();
		EngineHost.PressKey(KeyCode.Escape);
		mHost.Until(() => TestHost.Active<UIPopupQuit>() != null, "quit popup");
		mHost.Press<UIPopupQuit>("OnClickQuit");
		Assert.True(EngineHost.QuitRequested);
	}
}
