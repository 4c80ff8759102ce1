// Runs the game from its first scene, as the host does, against a server stand-in in this process on a
// free loopback port, with PlayerPrefs in a fresh temp file; the test presses buttons and reads labels.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

public sealed class TestHost : IDisposable
{
	public readonly GameServer.Server Server = new GameServer.Server();

	public TestHost()
	{
		EngineHost.Reset();
		EngineHost.SetPlayerPrefsFile(Path.Combine(Directory.CreateTempSubdirectory().FullName, "prefs"));
		Server.Start(0);
		S02_NETWORK_OBJECT.mLOCATE_ADDRESS = "127.0.0.1:" + Server.Port;
		SceneTable.Register();
		EngineHost.LoadFirstScene();
	}

	public void Dispose()
	{
		Server.Stop();
		EngineHost.Reset();
	}

	// Steps frames until the condition holds, at most 40 s of game time; then one frame more, so the
	// replies the server sent with the one that made it hold are handled too.
	public void Until(Func<bool> done, string what)
	{
		for (int i = 0; i < 1200 && !done(); i++)
		{
			EngineHost.Step();
			Thread.Sleep(1);
		}
		Assert.True(done(), "never: " + what);
		Thread.Sleep(5);
		EngineHost.Step();
	}

	// Presses the attack button until the monster falls; with a quick respawn it may fall and come back
	// between two frames, so a new unique number counts as fallen.
	public void Kill(EnemyActor monster)
	{
		int unique = monster.UniqueNumber;
		Until(() => { if (monster.UniqueNumber == unique && monster.MonsterInfo.mLifeInfo[1] > 0) Press<UIInGame>("OnClickNormalATTACK"); return monster.UniqueNumber != unique || monster.MonsterInfo.mLifeInfo[1] == 0; }, "monster dead");
	}

	public static T Active<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

	// Waits until a T is shown and no request waits for its reply (as a user waits out a busy screen),
	// then calls its method as the button would, and runs one frame.
	public T Press<T>(string method, params object[] args) where T : Component
	{
		Until(() => Active<T>() != null && Idle(), typeof(T).Name + " shown");
		T target = Active<T>();
		Press(target, method, args);
		return target;
	}

	public void Press(Component target, string method, params object[] args)
	{
		MethodInfo m = Array.Find(target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), x => x.Name == method && x.GetParameters().Length == args.Length);
		m.Invoke(target, args);
		EngineHost.Step();
	}

	// The world map's move to a zone: the minimap opens the world map, the zone is picked and its move pressed.
	public void MoveByWorldMap(int zone)
	{
		Press<UIInGameMiniMap>("OnClickActiveWorldMap");
		UIMap map = Press<UIMap>("OnClickActiveWorldMap");
		Press(map.WorldMapInfo, "OnClickZone", map.WorldMapInfo.transform.Find(zone.ToString()).gameObject);
		Press<UIMapDescription>("OnClickMoveZone");
	}

	// Types into the UIInput in the field of the shown T.
	public void Type<T>(string field, string text) where T : Component
	{
		Until(() => Active<T>() != null, typeof(T).Name + " shown");
		T target = Active<T>();
		((UIInput)typeof(T).GetField(field).GetValue(target)).value = text;
	}

	// The text of every label on screen.
	public static List<string> Labels()
	{
		List<string> texts = new List<string>();
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
			texts.Add(label.text);
		return texts;
	}

	// No request waits for its reply (the client sends no other till then, as a busy button does nothing).
	public static bool Idle() { return !(bool)typeof(S02_NETWORK_OBJECT).GetField("mWaitForPacketResult", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(S02_NETWORK_OBJECT.Instance); }

	public static string Message(int index) { return S03_DATA_OBJECT.Instance.GET_MESSAGE(index); }

	// ---- the way a new user goes -------------------------------------------------------------------

	// Logo and patch scenes (a first run accepts the terms there), then the title screen (a first run
	// opens on the server list).
	public void ToTitle()
	{
		Until(() => Active<GameUseServicePanel>() != null || Active<TitleServerSelect>() != null || Active<TitleConnect>() != null, "terms or title screen");
		if (Active<GameUseServicePanel>() != null)
		{
			Press<GameUseServicePanel>("OnClickAllAgree");
			Press<GameUseServicePanel>("StartDownLoad");
		}
		Until(() => Active<TitleServerSelect>() != null || Active<TitleConnect>() != null, "title screen");
	}

	// From the title screen: the ID/PASSWORD screen, then back to the title screen logged in.
	public void LogIn(string id, string pw)
	{
		ToTitle();
		if (Active<TitleServerSelect>() != null) Press<TitleServerSelect>("OnClickExit");
		Press<TitleConnect>("OnClickConnect");
		Type<AccountLogin>("IdInput", id);
		Type<AccountLogin>("PwInput", pw);
		Press<AccountLogin>("OnClickAccountLogin");
		Until(() => Active<TitleConnect>() != null, "title screen after login");
	}

	// Connects to the chosen server: character create for a new account, else character select.
	public void Connect()
	{
		Press<TitleConnect>("OnClickConnect");
		Until(() => Active<TribeSelect>() != null || Active<CHARSELECTPanelUI>() != null, "character screens");
	}

	// Creates a character with the given name on the create screens, ending on character select; the
	// tribe is the button the user picks (the second tribe by default).
	public void Create(string name, string tribe = "OnclickSAPABtn")
	{
		Press<TribeSelect>(tribe);
		Press<CHARCREATEPanelUI>("OnClickNextBtn");
		Press<CharCustomizing>("OnClickGenderFeMale");
		Press<CharPreset>("OnClickSelect_HAIR_Preset_Num2");
		Press<CharCustomizing>("OnClickNickNameInput");
		Type<CharNickName>("InputUserNickName", name);
		Press<CharNickName>("OnClickInputOk");
		Until(() => Active<CHARSELECTPanelUI>() != null, "character select");
	}

	// A new user makes a character and enters the world with it.
	public void EnterWorld(string id, string name, string tribe = "OnclickSAPABtn")
	{
		LogIn(id, "pw");
		Connect();
		Create(name, tribe);
		Press<CHARSELECTPanelUI>("OnClickPLAYGAME");
		Until(() => EngineHost.ActiveScene == "M06_LOADING", "loading scene");
		Until(() => Active<UIInGame>() != null, "in-game HUD");
	}
}
