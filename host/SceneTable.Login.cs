// The scene and prefab table from the logo to character select: the first scene, M01_PATCH, M02_LOGIN and
// the prefabs the login scene loads. Only what the game's code reaches for; the engine fills the rest.
using System;
using UnityEngine;

public static partial class SceneTable
{
	static void RegisterLogin()
	{
		EngineHost.RegisterScene(FIRST_SCENE, () => Make("Intro", typeof(Intro)));

		EngineHost.RegisterScene("M01_PATCH", () =>
		{
			Make("PATCH_LOGIC", typeof(S05_PATCH_LOGIC));
			// The sign-in kind the scene's bundle manager carries: the platform account with the env var
			// GAME_PLATFORM_LOGIN=1 or the PlayerPrefs key PLATFORM_LOGIN = 1, else ID/PASSWORD.
			AssetBundleManager.Instance.GOOGLE_LOGIN_CHECK = Environment.GetEnvironmentVariable("GAME_PLATFORM_LOGIN") == "1" || PlayerPrefs.GetInt("PLATFORM_LOGIN") == 1;
			GameObject root = Make("UI Root", typeof(UIPanel));
			Child(root, "UI_BACKGROUND_T_000", typeof(UITexture));
			Child(root, "Logo", typeof(UITexture));
			// The terms screen: its checkers start unticked.
			GameUseServicePanel terms = Child(root, "GameUseServicePanel", typeof(GameUseServicePanel)).GetComponent<GameUseServicePanel>();
			terms.SelectCheckerSprs = new UISprite[5];
			for (int i = 0; i < 5; i++)
			{
				terms.SelectCheckerSprs[i] = Child(terms.gameObject, "Check" + (i + 1), typeof(UISprite)).GetComponent<UISprite>();
				terms.SelectCheckerSprs[i].gameObject.SetActive(false);
			}
			terms.MessageLb = Child(terms.gameObject, "MessageLb", typeof(UILabel), typeof(MessageClear)).GetComponent<UILabel>();
			terms.MessageLb.GetComponent<MessageClear>().lb = terms.MessageLb;
			terms.DownLoad = Child(terms.gameObject, "DownLoad");
			terms.DownLoad.SetActive(false);
		});
		EngineHost.SetArrayLength(typeof(GameUseServicePanel), "L_BTN_LABELS", 5);
		EngineHost.SetArrayLength(typeof(GameUseServicePanel), "B_BTN_LABELS", 2);

		EngineHost.RegisterScene("M02_LOGIN", () =>
		{
			CharacterCreate_Camera cc = Camera(typeof(S12_CAMERA_OBJECT), typeof(CharacterCreate_Camera)).GetComponent<CharacterCreate_Camera>();
			// Every target of the background's alpha tweens is a sprite.
			foreach (string f in new[] { "TAMagyoSky_1", "TAMagyoSky_2", "TASapa_LightYellow", "TASapa_EffLensFlare", "TAJeongpa_Eff1", "TAJeongpa_Eff2" })
				typeof(CharacterCreate_Camera).GetField(f).SetValue(cc, Child(cc.gameObject, f, typeof(TweenAlpha), typeof(SpriteRenderer)).GetComponent<TweenAlpha>());
			GameObject root = Make("UI Root", typeof(UIPanel), typeof(UIController));
			Child(root, "UI_CAMERA", typeof(Camera), typeof(UICamera));
			Popups(root.GetComponent<UIController>());
			Make("TitleController", typeof(TitleController));
		});

		UIPrefab("UIServerLoading", () => Make("UIServerLoading", typeof(UIServerLoadingPanel)));
		UIPrefab("CharacterSelectBG_Obj", () => Make("CharacterSelectBG_Obj", typeof(UICharacterSelectBG_Obj)));
		EngineHost.SetArrayLength(typeof(UICharacterSelectBG_Obj), "Tribe_Objs", 3);
		UIPrefab("Unity_UI2_Atlas", () => Make("Unity_UI2_Atlas", typeof(UIAtlas)));
		UIPrefab("UIPopUpCommon", () => Make("UIPopUpCommon", typeof(UIPanel), typeof(UIPopUpCommon)));
		UIPrefab("UIPopUpQuit", () => Make("UIPopUpQuit", typeof(UIPanel), typeof(UIPopupQuit)));
		UIPrefab("UIDeadPopup", DeadPopup);
		EngineHost.RegisterPrefab("TITLE/GPGS", () => Make("GPGS", typeof(GPGS)));
		EngineHost.RegisterPrefab("TITLE/WebViewPanel", () => Make("WebViewPanel", typeof(UIPanel)));

		UIPrefab("BGPanel", () => Make("BGPanel", typeof(UIPanel), typeof(BGPanelUI)));
		UIPrefab("COMMONPanel", () => Make("COMMONPanel", typeof(UIPanel), typeof(COMMONPanelUI)));
		UIPrefab("LOGINPanel", () => Make("LOGINPanel", typeof(UIPanel), typeof(LOGINPanelUI)));
		UIPrefab("TITLEPanel", () =>
		{
			GameObject go = Make("TITLEPanel", typeof(UIPanel), typeof(TITLEPanelUI));
			TitleServerSelect list = Child(go, "TitleServerSelect", typeof(TitleServerSelect)).GetComponent<TitleServerSelect>();
			go.GetComponent<TITLEPanelUI>().TitleServerSelect = list;
			// One button per server, named by its 1-based number.
			list.ServerInfoUI = new ServerInfoUI[4];
			for (int i = 0; i < list.ServerInfoUI.Length; i++)
				list.ServerInfoUI[i] = Child(list.gameObject, (i + 1).ToString(), typeof(ServerInfoUI), typeof(BoxCollider)).GetComponent<ServerInfoUI>();
			return go;
		});

		UIPrefab("CHARSELECTPanel", () =>
		{
			GameObject go = Make("CHARSELECTPanel", typeof(UIPanel), typeof(CHARSELECTPanelUI));
			// The cancel button of a pending deletion carries its label.
			CHARSELECTPanelUI ui = go.GetComponent<CHARSELECTPanelUI>();
			ui.Obj_DeletecancelButton = Child(go, "Obj_DeletecancelButton");
			ui.Lb_Delete = Child(ui.Obj_DeletecancelButton, "Lb_Delete", typeof(UILabel)).GetComponent<UILabel>();
			return go;
		});
		EngineHost.SetArrayLength(typeof(CHARSELECTPanelUI), "SPTribeLight", 2);
		EngineHost.SetArrayLength(typeof(CHARSELECTPanelUI), "CharacterBtnUiInfo", 3);
		EngineHost.SetArrayLength(typeof(CharacterBtnUiInfo), "SPTribeLight", 2);

		UIPrefab("CHARCREATEPanel", () =>
		{
			GameObject go = Make("CHARCREATEPanel", typeof(UIPanel), typeof(CHARCREATEPanelUI));
			CHARCREATEPanelUI ui = go.GetComponent<CHARCREATEPanelUI>();
			ui.TribeSelectUI = Screen<TribeSelect>(go, "TribeSelect");
			ui.CharCustomizingUI = Screen<CharCustomizing>(go, "CharCustomizing");
			ui.CharPreviewUI = Screen<CharPreview>(go, "CharPreview");
			ui.CharNickNameUI = Screen<CharNickName>(go, "CharNickName");
			// The tribe screen works for this panel on the customizing screen's model.
			ui.CharCustomizingUI.CharPreset = Child(ui.CharCustomizingUI.gameObject, "CharPreset", typeof(CharPreset)).GetComponent<CharPreset>();
			ui.TribeSelectUI.CharPreset = ui.CharCustomizingUI.CharPreset;
			ui.TribeSelectUI.OwnerPanel = ui;
			return go;
		});
		// The character parts the select and create screens build a model from (hair, face, body, leg,
		// the three weapons), each with the Animation its motions play on.
		for (int t = 1; t <= 3; t++)
			for (int g = 1; g <= 2; g++)
				for (int part = 1; part <= 7; part++)
					for (int data = 0; data <= 7; data++)
					{
						string name = string.Format("C_{0:D3}_{1:D3}_{2:D3}_{3:D3}", t, g, part, data);
						EngineHost.RegisterPrefab(string.Format("c_{0:D3}_{1:D3}_skin/{2}.prefab", t, g, name), () => Make(name, typeof(Animation)));
					}
		EngineHost.SetArrayLength(typeof(TribeSelect), "TribeBtnUI", 3);
		EngineHost.SetArrayLength(typeof(TribeInfo), "TribeDescLabel", 5);
		EngineHost.SetArrayLength(typeof(TribeInfo), "TribeUISpr", 3);
		EngineHost.SetArrayLength(typeof(CharCustomizing), "TribeIconSpr", 3);
		EngineHost.SetArrayLength(typeof(CharCustomizing), "SelectGenderIconSpr", 2);
		EngineHost.SetArrayLength(typeof(CharPreset), "ArrHairSet", 2);
		EngineHost.SetArrayLength(typeof(CharPreset), "ArrSpHair", 7);
		EngineHost.SetArrayLength(typeof(CharPreset), "SelectHairSpr", 7);
		EngineHost.SetArrayLength(typeof(CharPreset), "ArrSpFace", 3);
		EngineHost.SetArrayLength(typeof(CharPreset), "SelectFaceSpr", 3);
		EngineHost.SetArrayLength(typeof(CharPreset), "ArrSpWeapon", 3);
		EngineHost.SetArrayLength(typeof(CharPreset), "SelectWeaponSpr", 3);
		EngineHost.SetArrayLength(typeof(CharPreview), "SelectLabel", 3);
		EngineHost.SetArrayLength(typeof(CharPreview), "SelectIconSpr", 3);
	}

	// The main camera, tagged MainCamera, with the scene's camera scripts.
	public static GameObject Camera(params Type[] scripts)
	{
		GameObject cam = Make("Main Camera", typeof(Camera));
		cam.tag = "MainCamera";
		foreach (Type t in scripts)
			cam.AddComponent(t);
		return cam;
	}

	// The UI controller's message popups, hidden until a message comes, and the queues that feed two of them.
	public static void Popups(UIController ui)
	{
		ui.PopUpCommonMsg = Screen<UIPopUpCommonMsg>(ui.gameObject, "PopUpCommonMsg");
		ui.PopUpCommonMsg2 = Screen<UIPopUpCommonMsg2>(ui.gameObject, "PopUpCommonMsg2", typeof(UIPanel));
		ui.PopUpCommonMsg3 = Screen<UIPopUpCommonMsg3>(ui.gameObject, "PopUpCommonMsg3");
		ui.commonGauge = Screen<UICommonGauge>(ui.gameObject, "commonGauge");
		// No dead popup until one is needed (UIController loads it then): the field holds a destroyed
		// object, which counts as none, where a blank would count as an open popup.
		ui.deadPopup = Screen<UIDeadPopup>(ui.gameObject, "deadPopup");
		UnityEngine.Object.DestroyImmediate(ui.deadPopup.gameObject);
		for (int i = 1; i <= 2; i++)
		{
			UIPopupQueueMsg q = Child(ui.gameObject, "PopupQueueMsg" + i, typeof(UIPopupQueueMsg)).GetComponent<UIPopupQueueMsg>();
			q.PopupMsg = ui.PopUpCommonMsg2;
			q.PopupMsg2 = ui.PopUpCommonMsg3;
			q.NoticeIndex = i;
		}
	}

	// A screen of a panel, starting inactive.
	static T Screen<T>(GameObject panel, string name, params Type[] more) where T : Component
	{
		GameObject go = Child(panel, name, more);
		go.AddComponent(typeof(T));
		go.SetActive(false);
		return go.GetComponent<T>();
	}
}
