/*
 * Drives a world-map popup that describes a selected zone and lets the player travel there, either
 * by paying silver or by using premium dungeon time. SetActive(true, zone) is the entry point: it
 * picks which button group to show, computes the silver cost with a shortest-path search over a
 * fixed 40-zone graph, remaps dungeon indices 50–64 onto their base zones, and then fills the
 * title, texture and cover map. The resulting zone index and cost are kept in two fields that the
 * click handlers read, so SetActive must run before either button is pressed. The premium handler
 * maps the base zone back to its dungeon index before sending the move request.
 */
using System;
using UnityEngine;

public class UIMapDescription : MonoBehaviour
{
    public UITexture MapTexture;
    public UILabel LBDescTitle;
    public UILabel LBDescription;
    public UILabel LBMapPointMoveCost;	//월드맵 지역 이동 비용 텍스트 표시

    /// <summary>
    /// Indexed by setTexture, whose mapping reaches slot 24, so zones 70–78 need at least 25
    /// entries here.
    /// </summary>
    public Texture[] mapTextures;
    /// <summary>
    /// Gets the cover-map zone on activation; on deactivation its total map is tinted white and its
    /// cover is reset.
    /// </summary>
    public WorldMapPortal WorldMapPortal;

    public GameObject CurPosObj;
    public GameObject ImpossibleObj;
    public GameObject EnterBtn;

    #region 추가

    /// <summary>
    /// The _P objects mirror the normal ones for the premium button group and are toggled in step
    /// with them.
    /// </summary>
    public GameObject CurPosObj_P;
    public GameObject ImpossibleObj_P;
    public GameObject EnterBtn_P;


    public UILabel LBMapPointMoveCost_P;

    /// <summary>
    /// Shown over the premium enter button when CheckPremiumActiveButton rules the zone out for
    /// premium entry.
    /// </summary>
    public GameObject ImpossibleObj_Dungeon_Btn_P;

    /// <summary>
    /// After CheckRemainPremiumTime runs, exactly one of these two groups is active.
    /// </summary>
    public GameObject Grp_PremiunmButton;
    public GameObject Grp_NormalButton;
    #endregion

    /// <summary>
    /// Zone the popup currently describes, already remapped from dungeon indices 50–64 to base
    /// zones; both click handlers read it.
    /// </summary>
    private int currZoneIndex;
    /// <summary>
    /// Silver cost computed in SetActive and compared with the avatar's silver in OnClickMoveZone.
    /// </summary>
    private int moveCost;

    #region 지역설명 활성화

    /// <summary>
    /// Order matters here: the premium checks and the cost both use the raw zoneIndex, and only
    /// afterwards are dungeon indices 50–64 replaced by base zones for the label, texture and cover
    /// map.
    /// </summary>
    public void SetActive(bool isActive, int zoneIndex)
    {
        if (isActive)
        {
            // Toggles the normal and premium button groups as a side effect; the per-zone premium
            // restriction is evaluated only when premium time is available.
            if (CheckRemainPremiumTime() == true)
            {
                CheckPremiumActiveButton(zoneIndex);
            }

            if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == zoneIndex)
            {
                CurPosObj.SetActive(true);
                ImpossibleObj.SetActive(false);
                EnterBtn.SetActive(false);
                CurPosObj_P.SetActive(true);
                ImpossibleObj_P.SetActive(false);
                EnterBtn_P.SetActive(false);
            }

            // Destinations up to 40 cost silver depending on where the player stands, and anything
            // above 40, such as a dungeon index, costs nothing. Standing in zones 50–64 makes such
            // a move free, and standing in 86–99 makes it a flat 10000.
            if (zoneIndex <= 40)
            {
                if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER >= 50 && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 64)
                {
                    this.moveCost = 0;
                }
                else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER >= 86 && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 99)
                {
                    this.moveCost = 10000;
                }
                else
                {
                    // Example: standing in zone 1 and choosing zone 13 takes two graph steps, so
                    // the cost is 2 * 1500 = 3000.
                    this.moveCost = getMoveCost(zoneIndex);
                }
            }
            else
            {
                this.moveCost = 0;
            }

            this.setCostLabel(this.moveCost);
            

            #region 던전 이동 조건
            
            // Dungeon indices 50–64 are folded onto the base zone they sit in, e.g. 52 becomes 23.
            // OnClickMoveZone_P applies the inverse table, so both tables must stay in sync.
            if (zoneIndex == 50)
            {
                zoneIndex = 5; //검은늪
            }
            else if (zoneIndex == 51)
            {
                zoneIndex = 6; //화염산
            }
            else if (zoneIndex == 52)
            {
                zoneIndex = 23; //실버유적
            }
            else if (zoneIndex == 53)
            {
                zoneIndex = 24; //에이션트랜드
            }
            else if (zoneIndex == 54)
            {
                zoneIndex = 25; //모란의섬
            }
            else if (zoneIndex == 55)
            {
                zoneIndex = 8; //브레이브고원
            }
            else if (zoneIndex == 56)
            {
                zoneIndex = 9; //운명의협곡
            }
            else if (zoneIndex == 57)
            {
                zoneIndex = 29; //용의골짜기
            }
            else if (zoneIndex == 58)
            {
                zoneIndex = 30; //데스탑
            }
            else if (zoneIndex == 59)
            {
                zoneIndex = 31; //고대유적
            }
            else if (zoneIndex == 60)
            {
                zoneIndex = 11; //브론즈유적
            }
            else if (zoneIndex == 61)
            {
                zoneIndex = 12; //트렌트의뿌리
            }
            else if (zoneIndex == 62)
            {
                zoneIndex = 35; //화룡의 둥지
            }
            else if (zoneIndex == 63)
            {
                zoneIndex = 36; //마샬유적
            }
            else if (zoneIndex == 64)
            {
                zoneIndex = 37; //임페리얼유적
            }
            #endregion


            this.currZoneIndex = zoneIndex;

            setMapNameLabel(this.currZoneIndex);
            setTexture(this.currZoneIndex);
            // Gets the remapped index, the same one the label and texture use.
            this.WorldMapPortal.setCoverMap(zoneIndex);
        }
        else
        {
            // Deactivation undoes the cover-map highlighting before the popup is hidden.
            this.WorldMapPortal.WorldTotalMap.color = Color.white;
            this.WorldMapPortal.InitCoverMap();
        }

        // Runs for both activation and deactivation.
        setActivate(isActive);
    }

    #endregion

    #region 팝업 활성화시 던전 입장 버튼 전체 지역 활성화

    /// <summary>
    /// Premium counts as available when the time left, derived from the date, is positive or when
    /// the stored time counter is above zero; either one is enough. The method also shows the
    /// matching button group.
    /// </summary>
    private bool CheckRemainPremiumTime()
    {
        G_AVATAR_INFO avatarData = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];
        TimeSpan timeRemain = UtilitySetting.SetRemainTime(avatarData.mPremiumDungeonDate);
        if (timeRemain.TotalSeconds > 0 || avatarData.mPremiumDungeonTime > 0)
        {
            Grp_NormalButton.SetActive(false);
            Grp_PremiunmButton.SetActive(true);
            return true;
        }
        else
        {
            Grp_NormalButton.SetActive(true);
            Grp_PremiunmButton.SetActive(false);
            return false;
        }

    }

    #endregion

    #region 해당 지역 프리미엄 던전 입장 조건 버튼 비활성화

    /// <summary>
    /// Decides whether the premium enter button is blocked for a zone. Zones 1, 2, 3, 4, 7, 10, 22
    /// and 86–99 are blocked outright. Fifteen base zones are gated by avatar level in five tiers:
    /// 51, 81, 113, 124 and 135. Any other zone leaves the blocker as it was.
    /// </summary>
    private void CheckPremiumActiveButton(int zoneIndex)
    {
        if (zoneIndex == 1 || zoneIndex == 2 || zoneIndex == 3 || zoneIndex == 4 || zoneIndex == 7 || zoneIndex == 10 || zoneIndex == 22 || (zoneIndex >= 86 && zoneIndex <= 99))
        {
            ImpossibleObj_Dungeon_Btn_P.gameObject.SetActive(true);
        }
        else
        {
            if(zoneIndex == 5 || zoneIndex == 8 || zoneIndex == 11)
            {
                // Example: a level 50 avatar on zone 8 is blocked and a level 51 avatar is not,
                // because the test is strictly less than.
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel < 51)
                {
                    ImpossibleObj_Dungeon_Btn_P.gameObject.SetActive(true);
                }
                else
                {
                    ImpossibleObj_Dungeon_Btn_P.gameObject.SetActive(false);
                }
            }
            else if (zoneIndex == 6 || zoneIndex == 9 || zoneIndex == 12)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel < 81)
                {
                    ImpossibleObj_Dungeon_Btn_P.gameObject.SetActive(true);
                }
                else
                {
                    ImpossibleObj_Dungeon_Btn_P.gameObject.SetActive(false);
                }
            }
            else if(zoneIndex == 23 || zoneIndex == 29 || zoneIndex == 35)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel < 113)
                {
                    ImpossibleObj_Dungeon_Btn_P.gameObject.SetActive(true);
                }
                else
                {
                    ImpossibleObj_Dungeon_Btn_P.gameObject.SetActive(false);
                }
            }
            else if(zoneIndex == 24 || zoneIndex == 30 || zoneIndex == 36)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel < 124)
                {
                    ImpossibleObj_Dungeon_Btn_P.gameObject.SetActive(true);
                }
                else
                {
                    ImpossibleObj_Dungeon_Btn_P.gameObject.SetActive(false);
                }
            }
            else if(zoneIndex == 25 || zoneIndex == 31 || zoneIndex == 37)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel < 135)
                {
                    ImpossibleObj_Dungeon_Btn_P.gameObject.SetActive(true);
                }
                else
                {
                    ImpossibleObj_Dungeon_Btn_P.gameObject.SetActive(false);
                }
            }
        }
    }

    #endregion

    #region 지역이동 버튼을 클릭했을 때

    /// <summary>
    /// Relies on moveCost and currZoneIndex from the last SetActive(true). It checks for too little
    /// silver first and then for the same zone; each failed check shows a message and stops without
    /// sending anything.
    /// </summary>
    public void OnClickMoveZone()
    {
        if (this.moveCost > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(" 소지금이 부족하여 이동할 수 없습니다.");
            return;
        }

        if (this.currZoneIndex == S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(" 현재 있는 장소로는 이동할 수 없습니다.");
            return;
        }

        // The camera rotation is stored on the global object before the request goes out; this is
        // skipped when there is no in-game manager or no camera component.
        if (null != InGameManager.Instance)
        {
            S12_CAMERA_OBJECT cameraObject = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>();
            if (null != cameraObject)
            {
                S01_GLOBAL_OBJECT.Instance.preservedCamData = cameraObject.CurrentRotation;
            }
        }


        // Sends the base zone, because SetActive has already folded dungeon indices 50–64 away.
        S02_NETWORK_OBJECT.Instance.T_ZONE_1(3, this.currZoneIndex);
    }

    /// <summary>
    /// Premium route: it needs premium time, translates the base zone into its dungeon index 50–64
    /// and requests that zone, and it checks no silver.
    /// </summary>
    public void OnClickMoveZone_P()
    {
        // The move is refused only when both the counter and the date field are zero or below.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPremiumDungeonTime <= 0 && S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPremiumDungeonDate <= 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("던젼 이용시간이 부족합니다.");
            return;
        }

        if (null != InGameManager.Instance)
        {
            S12_CAMERA_OBJECT cameraObject = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>();
            if (null != cameraObject)
            {
                S01_GLOBAL_OBJECT.Instance.preservedCamData = cameraObject.CurrentRotation;
            }
        }

        // Inverse of the table in SetActive, e.g. currZoneIndex 23 gives 52; a zone without a
        // dungeon leaves the value at 0.
        int preminumindex = 0;
        if (this.currZoneIndex == 5)
        {
            preminumindex = 50; //검은늪
        }
        else if (this.currZoneIndex == 6)
        {
            preminumindex = 51; //화염산
        }
        else if (this.currZoneIndex == 23)
        {
            preminumindex = 52; //실버유적
        }
        else if(this.currZoneIndex == 24)
        {
            preminumindex = 53; //에이션트랜드
        }
        else if(this.currZoneIndex == 25)
        {
            preminumindex = 54; //모란의섬
        }
        else if(this.currZoneIndex == 8)
        {
            preminumindex = 55; //브레이브고원
        }
        else if(this.currZoneIndex == 9)
        {
            preminumindex = 56; //운명의협곡
        }
        else if(this.currZoneIndex == 29)
        {
            preminumindex = 57; //용의골짜기
        }
        else if(this.currZoneIndex == 30)
        {
            preminumindex = 58; //데스탑
        }
        else if(this.currZoneIndex == 31)
        {
            preminumindex = 59; //고대유적
        }
        else if (this.currZoneIndex == 11)
        {
            preminumindex = 60; //브론즈유적
        }
        else if (this.currZoneIndex == 12)
        {
            preminumindex = 61; //트렌트의뿌리
        }
        else if(this.currZoneIndex == 35)
        {
            preminumindex = 62; //화룡의 둥지
        }
        else if(this.currZoneIndex == 36)
        {
            preminumindex = 63; //마샬유적
        }
        else if(this.currZoneIndex == 37)
        {
            preminumindex = 64; //임페리얼유적
        }

        // No dungeon for this zone, so the method returns silently, after the camera rotation has
        // already been stored.
        if(preminumindex == 0)
        {
            return;
        }



        //프리미엄으로 던전 이동이면
        if (preminumindex == S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER)
        {
            // Reached when the player already stands in the dungeon being requested.
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("같은 지역으로는 이동이 불가능합니다.");
            return;
        }
        S02_NETWORK_OBJECT.Instance.T_ZONE_1(3, preminumindex);
    }

    #endregion

    #region 초기화

    /// <summary>
    /// Public entry that shows zone 1's title and then hides the popup.
    /// </summary>
    public void Initialzie()
    {
        this.initialzie();
    }

    /// <summary>
    /// Unity also calls a MonoBehaviour method named Reset in the editor when the component is
    /// added or reset, so this can run outside play mode.
    /// </summary>
    public void Reset()
    {
        this.reset();
    }

    #endregion

    #region ------------------------------ Private ------------------------------ //

    #region 초기화

    /// <summary>
    /// setMapNameLabel also toggles the enter and impossible objects for zone 1 before everything
    /// is hidden.
    /// </summary>
    private void initialzie()
    {
        this.setMapNameLabel(1);
        this.reset();
    }

    #endregion

    #region 지역 지도 텍스쳐 설정

    /// <summary>
    /// Maps a zone to a slot in mapTextures. Zones 1–15 use zone - 1, 16–21 reuse slots 12–14 in
    /// pairs, and 22 uses 15. Zones 23–40 share slots 16–21 in triples spaced by six, e.g. 30 gives
    /// 17. Zones 86–99 use 23 and 70–78 use 24, and any other zone falls back to slot 0.
    /// </summary>
    private void setTexture(int zoneIndex)
    {
        int textureIndex = 0;

        if (zoneIndex >= 1 && zoneIndex <= 15)
        {
            textureIndex = zoneIndex - 1;
        }
        else if (zoneIndex == 16)
        {
            textureIndex = 12;
        }
        else if (zoneIndex == 19)
        {
            textureIndex = 12;
        }
        else if (zoneIndex == 17)
        {
            textureIndex = 13;
        }
        else if (zoneIndex == 20)
        {
            textureIndex = 13;
        }
        else if (zoneIndex == 18)
        {
            textureIndex = 14;
        }
        else if (zoneIndex == 21)
        {
            textureIndex = 14;
        }
        else if (zoneIndex == 22)
        {
            textureIndex = 15;
        }
        else if (zoneIndex == 23 || zoneIndex == 29 || zoneIndex == 35)
        {
            textureIndex = 16;
        }
        else if (zoneIndex == 24 || zoneIndex == 30 || zoneIndex == 36)
        {
            textureIndex = 17;
        }
        else if (zoneIndex == 25 || zoneIndex == 31 || zoneIndex == 37)
        {
            textureIndex = 18;
        }
        else if (zoneIndex == 26 || zoneIndex == 32 || zoneIndex == 38)
        {
            textureIndex = 19;
        }
        else if (zoneIndex == 27 || zoneIndex == 33 || zoneIndex == 39)
        {
            textureIndex = 20;
        }
        else if (zoneIndex == 28 || zoneIndex == 34 || zoneIndex == 40)
        {
            textureIndex = 21;
        }
        else if (zoneIndex >= 86 && zoneIndex <= 99)
        {
            textureIndex = 23;
        }
        else if (zoneIndex >= 70 && zoneIndex <= 78)
        {
            textureIndex = 24;
        }
        
        // Checks both the array and the chosen entry; if either is missing, the previous texture
        // stays.
        if (null != this.mapTextures && null != this.mapTextures[textureIndex])
        {
            this.MapTexture.mainTexture = this.mapTextures[textureIndex];
        }
    }

    #endregion

    #region 지역 이름 라벨 설정

    /// <summary>
    /// Sets the title to the zone's name and toggles the enter and impossible objects by comparing
    /// the avatar's level with a portal level limit. To find the limit, it picks the zone whose
    /// portal list should hold this zone and then searches that list for a matching destination.
    /// </summary>
    private void setMapNameLabel(int zoneIndex)
    {
        string mapName = string.Empty;

        int index = zoneIndex;
        // Stays 0 for any zone below 22 that the branches below do not list.
        int portalZone = 0;
        // For zones 22 and up, the source is the previous zone, except that 22 itself uses zone 6,
        // and 28–30 and 34–36 are folded back onto 22–24. Example: zone 36 gives 35, which folds
        // to 23.
        if (zoneIndex >= 22)
        {
            if ((zoneIndex - 1) <= 21)
            {
                portalZone = 6;
            }
            else
            {
                portalZone = zoneIndex - 1;
            }

            if (28 <= portalZone && 30 >= portalZone)
            {
                portalZone -= 6;
            }
            else if(34 <= portalZone && 36 >= portalZone)
            {
                portalZone -= 12;
            }
        }
        else if (zoneIndex == 1)
        {
            portalZone = 1;
        }
        else if (zoneIndex == 4)
        {
            portalZone = 1;
        }
        else if (zoneIndex == 5)
        {
            portalZone = 4;
        }
        else if (zoneIndex == 6)
        {
            portalZone = 5;
        }
        else if (zoneIndex == 2)
        {
            portalZone = 2;
        }
        else if (zoneIndex == 7)
        {
            portalZone = 2;
        }
        else if (zoneIndex == 8)
        {
            portalZone = 7;
        }
        else if (zoneIndex == 9)
        {
            portalZone = 8;
        }
        else if (zoneIndex == 3)
        {
            portalZone = 3;
        }
        else if (zoneIndex == 10)
        {
            portalZone = 3;
        }
        else if (zoneIndex == 11)
        {
            portalZone = 10;
        }
        else if (zoneIndex == 12)
        {
            portalZone = 11;
        }
        

        int limitLevel = 0;
        PORTAL_DATA[] arrOpenPortalData = S03_DATA_OBJECT.Instance.GET_PORTAL_FOR_ZONE(portalZone);
        if (null != arrOpenPortalData)
        {
            // Destinations are folded too, with 29–31 and 35–37 becoming 23–25, so zone 36 is
            // searched for as 24 among zone 23's portals.
            if(29 <= zoneIndex && 31 >= zoneIndex)
            {
                zoneIndex = zoneIndex - 6;
            }
            else if(35 <= zoneIndex && 37 >= zoneIndex)
            {
                zoneIndex = zoneIndex - 12;
            }
            // The first match wins; without a match, limitLevel stays 0 and every avatar passes
            // the level check.
            for (int i = 0; i < arrOpenPortalData.Length; ++i)
            {
                if (arrOpenPortalData[i].mToZoneIndex == zoneIndex)
                {
                    limitLevel = arrOpenPortalData[i].mLimitLevel;
                    break;
                }
            }
        }
        // The name comes from the unmodified zone index, not the folded one.
        mapName = UtilitySetting.FindMapName(index);

        
        // Without a title label nothing below runs, so the button objects keep their current
        // state.
        if (null != this.LBDescTitle)
        {
            // A level equal to the limit is enough to enter.
            if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel >= limitLevel)
            {
                UtilitySetting.SET_LABEL(this.LBDescTitle, mapName, Color.white);

                this.CurPosObj.SetActive(false);
                this.ImpossibleObj.SetActive(false);
                this.EnterBtn.SetActive(true);

                #region 추가

                this.CurPosObj_P.SetActive(false);
                this.ImpossibleObj_P.SetActive(false);
                this.EnterBtn_P.SetActive(true);
                #endregion

            }
            else
            {
                UtilitySetting.SET_LABEL(this.LBDescTitle, mapName, Color.white);

                this.CurPosObj.SetActive(false);
                this.ImpossibleObj.SetActive(true);
                this.EnterBtn.SetActive(false);

                #region 추가

                this.CurPosObj_P.SetActive(false);
                this.ImpossibleObj_P.SetActive(true);
                this.EnterBtn_P.SetActive(false);
                #endregion
            }
        }
    }

    #endregion

    #region 지역 이동 비용 계산

    /// <summary>
    /// Returns 1500 silver per hop on the shortest route from the current zone to the destination,
    /// using a Dijkstra-style search on a fixed 40-node graph where node i is zone i + 1. It
    /// returns 0 when either zone is outside 1–40 or when the destination cannot be reached.
    /// </summary>
    private int getMoveCost(int destinationZoneIndex)
    {
        //적합한 지역이 아님		
        if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER < 1 ||
            S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER > 40 ||
            destinationZoneIndex < 1 ||
            destinationZoneIndex > 40)
        {
            return 0;
        }

        #region 다익스트라 최단시간 경로 탐색

        int i, j;

        // cost is the adjacency matrix, with 1000000 meaning no edge. found is 1 while a node is
        // still unvisited, and route holds each node's predecessor, with -1 meaning not reached
        // yet.
        int[,] cost = new int[40, 40];
        int[] distance = new int[40];
        int[] found = new int[40];
        int[] route = new int[40];

        #region Cost정보

        for (i = 0; i < 40; i++)
            for (j = 0; j < 40; j++)
                cost[i, j] = 1000000;

        cost[0, 0] = 0;
        // Edges have weight 1 and are listed separately for each direction, so a new link needs
        // both entries.
        cost[0, 3] = 1;

        cost[1, 1] = 0;
        cost[1, 6] = 1;

        cost[2, 2] = 0;
        cost[2, 9] = 1;

        cost[3, 3] = 0;
        cost[3, 0] = 1;
        cost[3, 12] = 1;
        cost[3, 4] = 1;

        cost[4, 4] = 0;
        cost[4, 3] = 1;
        cost[4, 13] = 1;
        cost[4, 5] = 1;

        cost[5, 5] = 0;
        cost[5, 4] = 1;
        cost[5, 14] = 1;
        cost[5, 21] = 1;

        cost[6, 6] = 0;
        cost[6, 1] = 1;
        cost[6, 15] = 1;
        cost[6, 7] = 1;

        cost[7, 7] = 0;
        cost[7, 6] = 1;
        cost[7, 16] = 1;
        cost[7, 8] = 1;

        cost[8, 8] = 0;
        cost[8, 7] = 1;
        cost[8, 17] = 1;
        cost[8, 21] = 1;

        cost[9, 9] = 0;
        cost[9, 2] = 1;
        cost[9, 18] = 1;
        cost[9, 10] = 1;

        cost[10, 10] = 0;
        cost[10, 9] = 1;
        cost[10, 19] = 1;
        cost[10, 11] = 1;

        cost[11, 11] = 0;
        cost[11, 10] = 1;
        cost[11, 20] = 1;
        cost[11, 21] = 1;

        cost[12, 12] = 0;
        cost[12, 3] = 1;
        cost[13, 13] = 0;
        cost[13, 4] = 1;
        cost[14, 14] = 0;
        cost[14, 5] = 1;
        cost[15, 15] = 0;
        cost[15, 6] = 1;
        cost[16, 16] = 0;
        cost[16, 7] = 1;
        cost[17, 17] = 0;
        cost[17, 8] = 1;
        cost[18, 18] = 0;
        cost[18, 9] = 1;
        cost[19, 19] = 0;
        cost[19, 10] = 1;
        cost[20, 20] = 0;
        cost[20, 11] = 1;

        cost[21, 21] = 0;
        cost[21, 5] = 1;
        cost[21, 8] = 1;
        cost[21, 11] = 1;
        cost[21, 22] = 1;
        // Node 21 (zone 22) joins the lower branches at nodes 5, 8 and 11 with the upper branches
        // that start at 22, 28 and 34.
        cost[21, 28] = 1;
        cost[21, 34] = 1;
        
        cost[22, 22] = 0;
        cost[22, 21] = 1;
        cost[22, 25] = 1;
        cost[22, 23] = 1;
        cost[23, 23] = 0;
        cost[23, 22] = 1;
        cost[23, 26] = 1;
        cost[23, 24] = 1;

        cost[24, 24] = 0;
        cost[24, 23] = 1;
        cost[24, 27] = 1;

        cost[25, 25] = 0;
        cost[25, 22] = 1;

        cost[26, 26] = 0;
        cost[26, 23] = 1;

        cost[27, 27] = 0;
        cost[27, 24] = 1;

        cost[28, 28] = 0;
        cost[28, 21] = 1;
        cost[28, 31] = 1;
        cost[28, 29] = 1;

        cost[29, 29] = 0;
        cost[29, 28] = 1;
        cost[29, 32] = 1;
        cost[29, 30] = 1;

        cost[30, 30] = 0;
        cost[30, 29] = 1;
        cost[30, 33] = 1;

        cost[31, 31] = 0;
        cost[31, 28] = 1;

        cost[32, 32] = 0;
        cost[32, 29] = 1;

        cost[33, 33] = 0;
        cost[33, 30] = 1;

        cost[34, 34] = 0;
        cost[34, 21] = 1;
        cost[34, 37] = 1;
        cost[34, 35] = 1;

        cost[35, 35] = 0;
        cost[35, 34] = 1;
        cost[35, 38] = 1;
        cost[35, 36] = 1;

        cost[36, 36] = 0;
        cost[36, 35] = 1;
        cost[36, 39] = 1;

        cost[37, 37] = 0;
        cost[37, 34] = 1;

        cost[38, 38] = 0;
        cost[38, 35] = 1;

        cost[39, 39] = 0;
        cost[39, 36] = 1;

        #endregion

        int start = S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER - 1;
        int end = destinationZoneIndex - 1;

        // Only the start node begins as visited, at distance 0.
        for (i = 0; i < 40; i++)
        {
            if (i == start)
            {
                found[i] = 0;
                distance[i] = 0;
                route[i] = -1;
            }
            else
            {
                found[i] = 1;
                distance[i] = 1000000;
                route[i] = -1;
            }
        }

        int current = start;
        while(true)
        {
            if(current == end)
            {
                // Distance counts hops, so three hops, for example, cost 4500.
                return distance[current] * 1500;
            }

            // Relaxes every neighbour of the current node and records it as their predecessor when
            // the path improves.
            for (i = 0; i < 40; i++)
            {
                if (cost[current, i] == 1000000)
                {
                    continue;
                }

                if (distance[i] > distance[current] + cost[current, i])
                {
                    distance[i] = distance[current] + cost[current, i];
                    route[i] = current;
                }
            }

            #region 미방문된 경로 중 자신의 수행 비용이 최소인 경로

            current = -1;

            for (i = 0; i < 40; i++)
            {
                // Skips nodes that were never reached (route -1) or are already visited; the start
                // keeps route -1, so it is never picked again.
                if (found[i] == 0 || route[i] == -1)
                {
                    continue;
                }

                if (current == -1)
                {
                    current = i;
                }
                else if (distance[i] < distance[current])
                {
                    current = i;
                }
            }

            #endregion

            // No reachable unvisited node remains, so the destination is unreachable and the
            // method falls through to 0.
            if (current == -1)
            {
                break;
            }

            found[current] = 0;
        }

        #endregion

        return 0;
    }
    #endregion

    #region 지역 이동 비용 텍스트 설정

    /// <summary>
    /// Writes the same cost to both labels with the n0 format, which groups thousands and drops
    /// decimals, e.g. 10000 becomes 10,000 under a culture that uses commas.
    /// </summary>
    private void setCostLabel(int cost)
    {
        if (null != this.LBMapPointMoveCost)
        {
            UtilitySetting.SET_LABEL(this.LBMapPointMoveCost, string.Format("{0:n0}", cost), Color.white);
        }

        #region 추가

        if (null != this.LBMapPointMoveCost_P)
        {
            UtilitySetting.SET_LABEL(this.LBMapPointMoveCost_P, string.Format("{0:n0}", cost), Color.white);
        }
        #endregion
    }

    #endregion

    #region 활성화 비활성화

    private void setActivate(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }
    /// <summary>
    /// Only hides the popup; the stored zone and cost are kept.
    /// </summary>
    private void reset()
    {
        this.setActivate(false);
    }

    #endregion

    #endregion
}
