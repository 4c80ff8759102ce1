/*
 * Draws a minimap for the current zone. It picks a texture and a terrain size from the zone
 * number, then turns world X/Z coordinates into local positions on that texture for the player
 * arrow, portal icons and party members. Initialize runs initialize once to fill in deltaPos, the
 * terrain size and portalPos. ActivateUI then refreshes icon styles and hides party markers,
 * Update moves the player arrow each frame, and party-position broadcasts received while the
 * object is enabled place party markers. Every marker uses the same mapping, offset plus world
 * position over terrain size times texture size, so deltaPos and CurrZoneTerrainSize must be set
 * before any of them runs.
 */
using UnityEngine;

/// <summary>
/// UI panel driven through the Initialize, ActivateUI and DeActivateUI overrides; each override
/// does its own work first and then calls the base version.
/// </summary>
public class UIMap : UIObj
{
    public UILabel MapNameLabel;
    public GameObject MiniMapObj;
    public UITexture MiniMapTexture;
    public Texture2D[] MinimapTextures;                             // 미니맵 텍스쳐
    /// <summary>
    /// Portal icons fill slots from 1 upward in the order their portals were packed into portalPos,
    /// so the slot a portal gets depends on how many valid portals come before it.
    /// </summary>
    public UISprite[] PointSpr;                                     // 0: Player, 나머지 : door icon
    /// <summary>
    /// Indexed in parallel with the party info's member name array: slot i shows the member stored
    /// at name i.
    /// </summary>
    public UISprite[] partyMemberPointSpr;                          // 파티원 위치
    public WorldMapPortal WorldMapInfo;                             // 월드맵
    /// <summary>
    /// Placed at the same spot as the player arrow but rotated a quarter turn further than it.
    /// </summary>
    public UISprite LookAtPoint;

    /// <summary>
    /// Only portals with a positive index are packed in from the front; the entries after them stay
    /// Vector4.zero and both readers skip them.
    /// </summary>
    private Vector4[] portalPos;                                    // 스폰위치(xyz), 아이콘 번호
    /// <summary>
    /// Filled by setPoint and then reused by UpdateMyPos and the party handler.
    /// </summary>
    private Vector3 deltaPos;                                       // 미니맵텍스처 - contents앵커간 차이 값

    void OnEnable()
    {
        // Adding the listener here and removing it in OnDisable means party updates only reach
        // this panel while it is enabled; both calls must use the same message type and handler so
        // they pair up.
        BroadCastMessenger<string, string, Vector3, int, Vector3>.AddListener(MESSAGE_TYPE.DEF_MESSAGE_PARTYMEMBER_INFO, OnServer_PartyMemberInfo);
    }
    void OnDisable()
    {
        BroadCastMessenger<string, string, Vector3, int, Vector3>.RemoveListener(MESSAGE_TYPE.DEF_MESSAGE_PARTYMEMBER_INFO, OnServer_PartyMemberInfo);
    }

    /// <summary>
    /// Runs every frame while enabled, so the player arrow follows both movement and camera
    /// turning.
    /// </summary>
    void Update()
    {
        UpdateMyPos();
    }
    /// <summary>
    /// Three checks can refuse the switch, each showing a message and returning before any UI
    /// changes; the swap happens only when all of them pass.
    /// </summary>
    public void OnClickActiveWorldMap()
    {
        // 공적상태일때(=공적수치가 0보다 클 때)
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKillPlayerPoint[1] > 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("공적 상태일 때는 월드맵 사용이 불가능합니다.");
            return;
        }
        // Zones 86 to 99 block the world map only while the tribe occupation battle state is
        // non-zero.
        if(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER >= 86 && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 99
            && S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeOccupationBattleState != 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("용폭진 진행중에는 사용할 수 없습니다.");
            return;
        }

        // Zones 70 to 72 block it with no further condition.
        if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER >= 70 && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 72)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("레이드 진행중에는 사용할 수 없습니다.");
            return;
        }
        // Hides the minimap, shows the world map and then shows the main menu's top bar;
        // OnClickBackBtn undoes each of these steps.
        if (null != MiniMapObj)
        {
            MiniMapObj.SetActive(false);
        }
        if (null != WorldMapInfo)
        {
            WorldMapInfo.SetActive(true);
        }

        // If no active MainMenu object is found in the PLAY scene, the top bar is left unchanged.
        UIObj obj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "MainMenu");
        if (null != obj)
        {
            UIMainMenu mainmenu = obj.GetComponent<UIMainMenu>();
            mainmenu.TopMenuUI.gameObject.SetActive(true);
        }
    }
    public void OnClickCloseButton()
    {
        // Does nothing when no in-game UI instance exists.
        if (null != UIInGame.Instance)
        {
            UIInGame.Instance.Mainmenu.SetMenuBack();
        }
    }

    /// <summary>
    /// setData registers the panel first, initialize builds the zone's minimap next, and the base
    /// initialization runs last.
    /// </summary>
    public override void Initialize(int depth)
    {
        setData(UtilitySetting.E_SCENE_TYPE.PLAY, gameObject);
        initialize();
        base.Initialize(depth);
    }
    public override void DeInitialize()
    {
        // 초기화시 해지 필요한 부분
        base.DeInitialize();
    }
    /// <summary>
    /// Each activation shows the minimap again in place of any open world map, restores the portal
    /// icon styles and hides all party markers until fresh party broadcasts arrive.
    /// </summary>
    public override void ActivateUI()
    {
        setactivate(true);
        reset();
        resetPos();     // 스폰위치
        resetPartyMemberPos();  // 파티원 위치

        base.ActivateUI();
    }
    public override void DeActivateUI()
    {
        setactivate(false);
        base.DeActivateUI();
    }

    /// <summary>
    /// Undoes OnClickActiveWorldMap: the minimap comes back, the world map hides, and the main
    /// menu's top bar hides.
    /// </summary>
    public void OnClickBackBtn()
    {
        MiniMapObj.gameObject.SetActive(true);
        WorldMapInfo.gameObject.SetActive(false);

        UIObj obj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "MainMenu");
        if (null != obj)
        {
            UIMainMenu mainmenu = obj.GetComponent<UIMainMenu>();
            mainmenu.TopMenuUI.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sets up per-zone state in order: the portal buffer, then the texture index and terrain size,
    /// then the label and markers. The markers divide by the terrain size chosen here.
    /// </summary>
    private void initialize()
    {
        if(InGameManager.Instance.PORTAL != null)
        {
            // Sized to the whole portal list; when portals are filtered out, the unused tail is
            // left at zero.
            portalPos = new Vector4[InGameManager.Instance.PORTAL.Length];
        }
        deltaPos = Vector3.zero;

        if(null != MiniMapTexture)
        {
            // By default the texture is the zone number minus one, so zone 5 uses
            // MinimapTextures[4]; the branches below remap zones that share a texture.
            int index = S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER - 1;
            if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 13 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 16 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 19)
            {
                // Zones 13, 16 and 19 all draw texture 12; each later group of three works the
                // same way.
                index = 12;
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 14 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 17 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 20)
            {
                index = 13;
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 15 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 18 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 21)
            {
                index = 14;
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 23 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 29 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 35)
            {
                index = 16;
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 24 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 30 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 36)
            {
                index = 17;
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 25 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 31 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 37)
            {
                index = 18;
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 26 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 32 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 38)
            {
                index = 19;
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 27 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 33 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 39)
            {
                index = 20;
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 28 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 34 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 40)
            {
                index = 21;
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 50 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 51 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 55 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 56 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 60 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 61)
            {
                index = 22;
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER >= 52 && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 64)
            {
                // Reached only by zones 52 to 64 that the six-zone branch above did not catch,
                // such as 53 or 64.
                index = 23;
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER >= 70 && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 78)
            {
                index = 24;
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER >= 86 && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 89)
            {
                index = 25;
            }
            else if (90 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 94)
            {
                index = 25;
            }
            else if (index >= 18)
            {
                // Any other zone of 18 or higher keeps the zone-minus-one index lowered by six:
                // zone 22 gives 21, then 15.
                index -= 6;
            }

            // Terrain size in world units for each zone. A zone missing from this switch keeps
            // whatever CurrZoneTerrainSize held before, and only x and z are read later.
            switch (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER)
            {
                case 1: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(1450f, 0f, 1450f); break;
                case 2: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(1800f, 0f, 1800f); break;
                case 3: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(2030f, 0f, 2030f); break;
                case 4: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(1230f, 0f, 1230f); break;
                case 5: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(1200f, 0f, 1200f); break;
                case 6: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(1200f, 0f, 1200f); break;
                case 7: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(1400f, 0f, 1400f); break;
                case 8: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(1120f, 0f, 1120f); break;
                case 9: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(1100f, 0f, 1100f); break;
                case 10: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(1400f, 0f, 1400f); break;
                case 11: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(1250f, 0f, 1250f); break;
                case 12: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(1200f, 0f, 1200f); break;
                case 13:
                case 16:
                case 19: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(850f, 0f, 850f); break;
                case 14:
                case 17:
                case 20: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(850f, 0f, 850f); break;
                case 15:
                case 18:
                case 21: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(850f, 0f, 850f); break;
                case 22: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(1500f, 0f, 1500f); break;
                case 23:
                case 29:
                case 35: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(2048f, 0f, 2048f); break;
                case 24:
                case 30:
                case 36: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(1100f, 0f, 1100f); break;
                case 25:
                case 31:
                case 37: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(1435f, 0f, 1435f); break;
                case 26:
                case 32:
                case 38: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(1000f, 0f, 1000f); break;
                case 27:
                case 33:
                case 39: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(1000f, 0f, 1000f); break;
                case 28:
                case 34:
                case 40: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(1000f, 0f, 1000f); break;
                case 50:
                case 51:
                case 55:
                case 56:
                case 60:
                case 61: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(802f, 0f, 802f); break;
                case 52:
                case 53:
                case 54:
                case 57:
                case 58:
                case 59:
                case 62:
                case 63:
                case 64: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(802f, 0f, 802f); break;
                case 70:
                case 71:
                case 72:
                case 73:
                case 74:
                case 75: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(520.0f, 0f, 520.0f); break;
                case 80:
                case 81:
                case 82: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(500f, 0f, 500f); break;
                case 83:
                case 84:
                case 85: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(500f, 0f, 500f); break;
                case 86:
                case 87:
                case 88:
                case 89:
                case 90:
                case 91:
                case 92:
                case 93:
                case 94: InGameManager.Instance.CurrZoneTerrainSize = new Vector3(950f, 0f, 950f); break;
            }
            MiniMapTexture.mainTexture = MinimapTextures[index];
        }

        // Runs after the terrain size is chosen, because setPoint divides by it.
        setMapNameLabel();
        setPoint();

        if (null != WorldMapInfo)
        {
            // The world map panel sets up its own content here.
            WorldMapInfo.Initialize();
        }
    }

    /// <summary>
    /// Places every marker once for the current zone: the player arrow first, then one icon per
    /// packed portal.
    /// </summary>
    private void setPoint()
    {
        deltaPos = getMapDeltaPos(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);         // contents 앵커와의 차이 셋팅
        // Hides every slot first, so slots beyond this zone's portal count stay hidden.
        for (int i = 0; i < PointSpr.Length; i++)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PointSpr[i].gameObject);
        }
        if (null != PointSpr[0])
        {
            // World X over terrain width gives a 0 to 1 fraction, which is scaled to texture
            // pixels and shifted by deltaPos. For example, zone 1 is 1450 wide with an offset of
            // -227, so x = 725 on a 512-wide texture gives 0.5 × 512 - 227 = 29.
            float pos_X_per = (InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[0] / InGameManager.Instance.CurrZoneTerrainSize.x) * MiniMapTexture.width;
            // World Z becomes the UI's vertical axis, so the marker's local y comes from z.
            float pos_Z_per = (InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[2] / InGameManager.Instance.CurrZoneTerrainSize.z) * MiniMapTexture.height;
            PointSpr[0].transform.localPosition = new Vector3((deltaPos.x + pos_X_per), (deltaPos.y + pos_Z_per), 0);
            // Turns against the camera yaw: a yaw of 30 sets the arrow to 60 degrees about z.
            PointSpr[0].transform.localEulerAngles = new Vector3(0, 0, 90f - Camera.main.transform.localRotation.eulerAngles.y);
            if(null != LookAtPoint)
            {
                LookAtPoint.transform.localPosition = new Vector3((deltaPos.x + pos_X_per), (deltaPos.y + pos_Z_per), 0);
                // Uses 180 instead of 90, so a yaw of 30 gives 150, a quarter turn past the arrow.
                LookAtPoint.transform.localEulerAngles = new Vector3(0, 0, 180f - Camera.main.transform.localRotation.eulerAngles.y);
            }
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PointSpr[0].gameObject);
        }

        if (InGameManager.Instance.PORTAL == null)
            return;

        // First pass copies each portal with mIndex > 0 into the next free entry, taking xyz from
        // its position and w from its icon type.
        int mIndex = 0;
        for(int i = 0; i < InGameManager.Instance.PORTAL.Length; ++i)
        {
            if(InGameManager.Instance.PORTAL[i].mIndex > 0)
            {
                // Assigning a Vector3 to a Vector4 sets w to zero, so w is filled in on the next
                // line.
                portalPos[mIndex] = new Vector3(InGameManager.Instance.PORTAL[i].mPos_X, InGameManager.Instance.PORTAL[i].mPos_Y, InGameManager.Instance.PORTAL[i].mPos_Z);
                portalPos[mIndex].w = InGameManager.Instance.PORTAL[i].mMinimapIcon;
                ++mIndex;
            }
        }
        // Second pass starts at slot 1 because slot 0 holds the player arrow; the zero entries it
        // skips are the unused tail.
        mIndex = 1;
        for(int i = 0; i < portalPos.Length; ++i)
        {
            if (portalPos[i] == Vector4.zero)
            {
                continue;
            }

            float pos_X_per = (portalPos[i].x / InGameManager.Instance.CurrZoneTerrainSize.x) * MiniMapTexture.width;
            float pos_Z_per = (portalPos[i].z / InGameManager.Instance.CurrZoneTerrainSize.z) * MiniMapTexture.height;

            PointSpr[mIndex].transform.localPosition = new Vector3((deltaPos.x + pos_X_per), (deltaPos.y + pos_Z_per), 0);
            // w picks the icon: 0 is a black door, 1 a cyan door, 2 a red door, and 3 the dungeon
            // sprite with its color unchanged. Any other value keeps the sprite's previous look.
            if (portalPos[i].w == 0)
            {
                PointSpr[mIndex].spriteName = "UI_ICON_MAP_DOOR";
                PointSpr[mIndex].color = Color.black;   // 검정색
            }
            else if (portalPos[i].w == 1)
            {
                PointSpr[mIndex].spriteName = "UI_ICON_MAP_DOOR";
                PointSpr[mIndex].color = Color.cyan;    // 하늘색
            }
            else if (portalPos[i].w == 2)
            {
                PointSpr[mIndex].spriteName = "UI_ICON_MAP_DOOR";
                PointSpr[mIndex].color = Color.red;     // 빨간색
            }
            else if(portalPos[i].w == 3)
            {
                PointSpr[mIndex].spriteName = "UI_ICON_MAP_DUNGEON";
            }

            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PointSpr[mIndex].gameObject);
            ++mIndex;
        }
    }
    /// <summary>
    /// Returns the local offset of the texture's origin for a zone, or zero for zones not listed.
    /// All zones from 50 to 64 share one offset, as do zones 86 to 94.
    /// </summary>
    private Vector3 getMapDeltaPos(int currZoneNumber)
    {
        Vector3 pos = Vector3.zero;
        switch (currZoneNumber)
        {
            case 1: pos = new Vector3(-227f, -183f, 0); break;
            case 2: pos = new Vector3(-143f, -252f, 0); break;
            case 3: pos = new Vector3(-195f, -260f, 0); break;
            case 4: pos = new Vector3(-215f, -126f, 0); break;
            case 5: pos = new Vector3(92f, -295f, 0); break;
            case 6: pos = new Vector3(-460f, -290f, 0); break;
            case 7: pos = new Vector3(-195f, -37f, 0); break;
            case 8: pos = new Vector3(-476f, -298f, 0); break;
            case 9: pos = new Vector3(90f, -290f, 0); break;
            case 10: pos = new Vector3(-189f, -39f, 0); break;
            case 11: pos = new Vector3(57f, -275f, 0); break;
            case 12: pos = new Vector3(-405f, -228f, 0); break;
            case 13:
            case 16:
            case 19: pos = new Vector3(-302f, -32f, 0); break;
            case 14:
            case 17:
            case 20: pos = new Vector3(-562f, -198f, 0); break;
            case 15:
            case 18:
            case 21: pos = new Vector3(25f, -304f, 0); break;
            case 22: pos = new Vector3(-278f, -307f, 0); break;
            case 23:
            case 29:
            case 35: pos = new Vector3(-451f, -275f, 0); break;
            case 24:
            case 30:
            case 36: pos = new Vector3(-208f, -280f, 0); break;
            case 25:
            case 31:
            case 37: pos = new Vector3(-204f, -45f, 0); break;
            case 26:
            case 32:
            case 38: pos = new Vector3(-129f, -241f, 0); break;
            case 27:
            case 33:
            case 39: pos = new Vector3(67f, -242f, 0); break;
            case 28:
            case 34:
            case 40: pos = new Vector3(-259f, -242f, 0); break;
            case 50:
            case 51:
            case 55:
            case 56:
            case 60:
            case 61: pos = new Vector3(-186f, -54f, 0.0f); break;
            case 52:
            case 53:
            case 54:
            case 57:
            case 58:
            case 59:
            case 62:
            case 63:
            case 64: pos = new Vector3(-186f, -54f, 0.0f); break;
            case 70:
            case 71:
            case 72:
            case 73:
            case 74:
            case 75: pos = new Vector3(-213.0f, -207.0f, 0.0f); break;
            case 86:
            case 87:
            case 88:
            case 89:
            case 90:
            case 91:
            case 92:
            case 93:
            case 94: pos = new Vector3(198f, 195f, 0); break;
        }

        return pos;
    }
    /// <summary>
    /// Reapplies sprite name and color to the portal slots without moving them; portalPos is null
    /// when the zone had no portal list at initialize time.
    /// </summary>
    private void resetPos()
    {
        if (portalPos == null)
            return;

        // Has to follow the same slot numbering as setPoint, or an icon would take another
        // portal's style.
        int mIndex = 1;
        for (int i = 0; i < portalPos.Length; ++i)
        {
            if (portalPos[i] == Vector4.zero)
            {
                continue;
            }

            if (portalPos[i].w == 0)
            {
                PointSpr[mIndex].spriteName = "UI_ICON_MAP_DOOR";
                PointSpr[mIndex].color = Color.black;   // 검정색
            }
            else if (portalPos[i].w == 1)
            {
                PointSpr[mIndex].spriteName = "UI_ICON_MAP_DOOR";
                PointSpr[mIndex].color = Color.cyan;    // 하늘색
            }
            else if (portalPos[i].w == 2)
            {
                PointSpr[mIndex].spriteName = "UI_ICON_MAP_DOOR";
                PointSpr[mIndex].color = Color.red;     // 빨간색
            }
            else if (portalPos[i].w == 3)
            {
                PointSpr[mIndex].spriteName = "UI_ICON_MAP_DUNGEON";
            }

            ++mIndex;
        }

    }

    /// <summary>
    /// Same mapping as the player part of setPoint, repeated every frame with the deltaPos and
    /// CurrZoneTerrainSize left by the last initialize.
    /// </summary>
    private void UpdateMyPos()
    {
        if (null != PointSpr[0])
        {
            float pos_X_per = (InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[0] / InGameManager.Instance.CurrZoneTerrainSize.x) * MiniMapTexture.width;
            float pos_Z_per = (InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[2] / InGameManager.Instance.CurrZoneTerrainSize.z) * MiniMapTexture.height;
            PointSpr[0].transform.localPosition = new Vector3((deltaPos.x + pos_X_per), (deltaPos.y + pos_Z_per), 0);
            PointSpr[0].transform.localEulerAngles = new Vector3(0, 0, 90f - Camera.main.transform.localRotation.eulerAngles.y);
            if (null != LookAtPoint)
            {
                LookAtPoint.transform.localPosition = new Vector3((deltaPos.x + pos_X_per), (deltaPos.y + pos_Z_per), 0);
                LookAtPoint.transform.localEulerAngles = new Vector3(0, 0, 180f - Camera.main.transform.localRotation.eulerAngles.y);
            }
        }
    }

    /// <summary>
    /// Finds the member's marker slot, then either hides it when the member is in another zone or
    /// places it with the shared mapping.
    /// </summary>
    private void OnServer_PartyMemberInfo(string partyName, string memberName, Vector3 memberInfo, int zoneNumber, Vector3 memberPos)
    {
        // Also sets the visibility of every party slot on each call; see SetActivePos_Icon.
        int activePosIndex = SetActivePos_Icon(memberName);

        // 우리파티원이 아니면 무시, 맵정보가 다르면 비활성화
        if (0 > activePosIndex)
        {
            return;
        }
        else if(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER != (zoneNumber % 100))
        {
            // The reported zone is compared as zoneNumber % 100, so 305 counts as zone 5.
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, partyMemberPointSpr[activePosIndex].gameObject);
        }
        else
        {
            // Only the x and z of memberPos are used; y plays no part in the 2D marker.
            float pos_X_per = (memberPos.x / InGameManager.Instance.CurrZoneTerrainSize.x) * MiniMapTexture.width;
            float pos_Z_per = (memberPos.z / InGameManager.Instance.CurrZoneTerrainSize.z) * MiniMapTexture.height;
            partyMemberPointSpr[activePosIndex].transform.localPosition = new Vector3((deltaPos.x + pos_X_per), (deltaPos.y + pos_Z_per), 0);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, partyMemberPointSpr[activePosIndex].gameObject);
        }
    }

    /// <summary>
    /// Walks the party's member names. Empty slots and the local avatar's own name are hidden, and
    /// the slot whose name equals userName is shown and its index returned. It returns -1 when
    /// nothing matches, including when userName is the local avatar's own name; with duplicate
    /// names the last match wins.
    /// </summary>
    private int SetActivePos_Icon(string userName)
    {
        int index = -1;
        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberName.Length; ++i)
        {
            if(S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberName[i] == string.Empty || S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberName[i] == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName)
            {
                // 멤버에 속하지 않는 애들 false 처리
                partyMemberPointSpr[i].gameObject.SetActive(false);
            }
            else if(S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberName[i] == userName)
            {
                partyMemberPointSpr[i].gameObject.SetActive(true);
                index = i;
            }
        }
        return index;
    }

    /// <summary>
    /// Counts the entries that differ from string.Empty; an empty array gives 0.
    /// </summary>
    private int GetCurPartyMemberNum(string[] arryName)
    {
        int memberNum = 0;
        for (int i = 0; i < arryName.Length; ++i)
        {
            if (arryName[i] != string.Empty)
                ++memberNum;
        }
        return memberNum;
    }
    private void resetPartyMemberPos()
    {
        
    }

    /// <summary>
    /// Looks up the name for the current zone number and writes it only when a label is assigned.
    /// </summary>
    private void setMapNameLabel()
    {
        string mapName = string.Empty;
        mapName = UtilitySetting.FindMapName(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);

        if (null != MapNameLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(MapNameLabel, mapName);
        }
    }

    /// <summary>
    /// Puts the panel back in its default view on activation: minimap shown, world map reset and
    /// every party marker hidden.
    /// </summary>
    private void reset()
    {
        if (null != MiniMapObj)
        {
            MiniMapObj.SetActive(true);
        }
        if (null != WorldMapInfo)
        {
            WorldMapInfo.Reset();
        }
        for (int i = 0; i < partyMemberPointSpr.Length; ++i)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, partyMemberPointSpr[i].gameObject);
        }
    }

}
