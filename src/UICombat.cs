/*
 * Drives the combat-mode HUD for two battle kinds: the three-tribe score battle and the
 * dragon-formation occupation battle. OnEnable subscribes handlers to server broadcasts. OnDisable
 * unsubscribes them, removes this UI from the controller and destroys the object, so disabling is
 * final. ActivateUI resets the panels and starts a 100-minute clock. SetType then picks which
 * battle group is visible and, for the score battle, creates the three rank entries that
 * Set_LevelCombat_Rank later renders. The handlers read shared world state from S01_GLOBAL_OBJECT
 * and only toggle objects and write labels, sliders and sprites.
 */
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 전투 모드 UI_Inpage 라는 오브젝트에 부착
/// 
/// * 싱글톤 아님
/// </summary>
public class UICombat : UIObj
{
    //! 전투 진행 
    public GameObject   Grp_LevelCombat;                                // 규율 시스템 
    public GameObject   Grp_DragonCombat;                               // 용폭진    

    public GameObject   Grp_Result;                                     // 승리 / 패배
    public GameObject   Grp_Socre;                                      // 점수판    

    public GameObject   Dragon_Gauge;                                   //! 용폭진 게이지
    /// <summary>
    /// Fill fraction of the occupation gauge: remaining seconds divided by Dragon_MaxTime (180). It
    /// is reset to 1, full, when an occupation fails.
    /// </summary>
    public UISlider     Gauage;                                        
    public UILabel      LB_GuageText;
        
    public UILabel      LB_Dragon_RemainTime;                           // 용폭진 남은 시간 

    /// <summary>
    /// InitScoreBoard indexes this directly at 0 to 2, so it needs at least three entries. The same
    /// holds for LB_Level_Score in the score refresh handler.
    /// </summary>
    public UILabel[]    LB_Level_Tribe;                                 // 문파이름 나열 
    public UILabel[]    LB_Level_Score;                                 // 점수       나열
    public UILabel      LB_Level_RemainTime;                            // 규율 시스템 남은 시간    

    public UISprite     Img_TribeFlag;                                  // 승리 문파 깃발 
    public UISprite     Img_TribeIcon;                                  // 승리 문파 인식표
    public UILabel      LB_Result_Desc;                                 // 결과 설명 

    //! Rank 정보
    public GameObject   Grp_RankInfo;                                   //! 문파 대전 랭킹

    /// <summary>
    /// Rank rows. InitRankBoard and Set_LevelCombat_Rank index this and the four arrays below with
    /// the same i, bounded by the LB_Rank_NickName length or the rank list count, so every array
    /// must be at least that long.
    /// </summary>
    public GameObject[] RankInfoObj;
    public UILabel[]    LB_Rank_NickName;                               //! 닉네임
    public UILabel[]    LB_Rank_Info;                                   //! 점수.
    public UISprite[]   IMG_Mark_Bg;                                    //! 뒷면 마크
    public UISprite[]   IMG_Mark;                                       //! 앞면 마크

    public UILabel      Lb_myRank;                                      //! 내 순위.

    //! 전투 정보.
    public  List<LevelCombatRankInfo>   LevelCombatRankInfo;           //! Rank 정보.

    /// <summary>
    /// Data
    /// </summary>
    float       Dragon_MaxTime      =  180;                             // 용폭진 최대 전투 시간 // 3분 


    /// <summary>
    /// Registers nine server broadcast handlers while the object is enabled. OnDisable removes the
    /// same nine with matching delegate signatures, so both lists must change together when a
    /// message is added.
    /// </summary>
    void OnEnable()
    {
        BroadCastMessenger< int >.AddListener( BroadcastMessageType.COMMUNITY_SERVER_LEVEL_COMBAT_REMAIN_TIME, OnServer_LevelCombat_RemainTime );
        BroadCastMessenger< int >.AddListener( BroadcastMessageType.COMMUNITY_SERVER_LEVEL_COMBAT_REFRESH_SCORE, OnServer_LevelCombat_Refresh_Score );
        // The level-combat end message carries two ints: the combat index and the winning team
        // index.
        BroadCastMessenger< int, int >.AddListener( BroadcastMessageType.COMMUNITY_SERVER_LEVEL_COMBAT_END, OnServer_LevelCombat_End );

        BroadCastMessenger< int >.AddListener( BroadcastMessageType.COMMUNITY_SERVER_DRAGON_COMBAT_REMAIN_TIME, OnServer_DragonCombat_RemainTime );

        BroadCastMessenger.AddListener( BroadcastMessageType.COMMUNITY_SERIVER_DRAGONCOMBAT_OCCUPATION_START, OnServer_DragonCombat_Occupation_Start );
        BroadCastMessenger.AddListener( BroadcastMessageType.COMMUNITY_SERIVER_WAR_DRAGONCOMBAT_OCCUPATION_FAIL, OnServer_DragonCombat_Occupation_Fail );
        BroadCastMessenger< int >.AddListener( BroadcastMessageType.COMMUNITY_SERVER_WAR_DRAGONCOMBAT_OCCUPATION_REMAIN_TIME, OnServer_DragonCombat_Occupation_RemainTime );

        BroadCastMessenger.AddListener( BroadcastMessageType.COMMUNITY_SERVER_WAR_DRAGONCOMBAT_OCCUPATION_SUCCESS, OnServer_DragonCombat_Occupation_Sucess );
        BroadCastMessenger.AddListener( BroadcastMessageType.COMMUNITY_SERVER_WAR_DRAGONCOMBAT_OCCUPATION_FAIL_N_GAMEOVAER, OnServer_DragonCombat_Occupation_Fail_GameOver );
    }

    void OnDisable()
    {
        BroadCastMessenger< int >.RemoveListener( BroadcastMessageType.COMMUNITY_SERVER_LEVEL_COMBAT_REMAIN_TIME, OnServer_LevelCombat_RemainTime );
        BroadCastMessenger< int >.RemoveListener( BroadcastMessageType.COMMUNITY_SERVER_LEVEL_COMBAT_REFRESH_SCORE, OnServer_LevelCombat_Refresh_Score );
        BroadCastMessenger< int, int >.RemoveListener( BroadcastMessageType.COMMUNITY_SERVER_LEVEL_COMBAT_END, OnServer_LevelCombat_End );


        BroadCastMessenger< int >.RemoveListener( BroadcastMessageType.COMMUNITY_SERVER_DRAGON_COMBAT_REMAIN_TIME, OnServer_DragonCombat_RemainTime );

        BroadCastMessenger.RemoveListener( BroadcastMessageType.COMMUNITY_SERIVER_DRAGONCOMBAT_OCCUPATION_START, OnServer_DragonCombat_Occupation_Start );
        BroadCastMessenger.RemoveListener( BroadcastMessageType.COMMUNITY_SERIVER_WAR_DRAGONCOMBAT_OCCUPATION_FAIL, OnServer_DragonCombat_Occupation_Fail );
        BroadCastMessenger< int >.RemoveListener( BroadcastMessageType.COMMUNITY_SERVER_WAR_DRAGONCOMBAT_OCCUPATION_REMAIN_TIME, OnServer_DragonCombat_Occupation_RemainTime );

        BroadCastMessenger.RemoveListener( BroadcastMessageType.COMMUNITY_SERVER_WAR_DRAGONCOMBAT_OCCUPATION_SUCCESS, OnServer_DragonCombat_Occupation_Sucess );
        BroadCastMessenger.RemoveListener( BroadcastMessageType.COMMUNITY_SERVER_WAR_DRAGONCOMBAT_OCCUPATION_FAIL_N_GAMEOVAER, OnServer_DragonCombat_Occupation_Fail_GameOver );


        //! 씬에 붙어있는 UIPrefab 제거..
        UIController.Instance.RemoveCurrentSceneUIPrefabs( this );
        // Disabling destroys the whole object after unsubscribing and unregistering, so this UI
        // cannot be re-enabled.
        Destroy(gameObject);
    }

    #region UIObj
    public override void Initialize( int depth )
    {
        // Registers this object with the base class as a PLAY-scene UI; setData runs before
        // base.Initialize receives the depth.
        base.setData( UtilitySetting.E_SCENE_TYPE.PLAY, gameObject );
        base.Initialize( depth );
    }

    public override void ActivateUI()
    {
        base.ActivateUI();

        // Hides the result, score and rank groups first. InitScoreBoard and InitRankBoard below
        // switch the score and rank groups back on, so only the result group stays hidden.
        Grp_Result.gameObject.SetActive( false );
        Grp_Socre.gameObject.SetActive( false );
        Grp_RankInfo.gameObject.SetActive( false );
        LB_Level_RemainTime.gameObject.SetActive( false);

        InitScoreBoard();
        InitRankBoard();

        // 6000 seconds formats as "100:00", because D2 sets only a minimum width and 100 minutes
        // keeps three digits. This call also makes the level timer label visible.
        OnServer_LevelCombat_RemainTime( 100 * 60 ); //! 100분 동안 보이게 하자.

        // The dragon gauge and timer stay hidden until an occupation or remaining-time broadcast
        // arrives.
        Dragon_Gauge.gameObject.SetActive( false );
        LB_Dragon_RemainTime.gameObject.SetActive( false );
    }

    public override void DeActivateUI()
    {
        base.DeActivateUI();
    }
    #endregion
    #region 기본 정보 

    // 전투 타입
    public void SetType( E_COMBAT_TYPE type )
    {
        // Only LEVEL_COMBAT and DRAGON_COMBAT are handled; any other value leaves group visibility
        // and the rank list unchanged.
        switch (type)
        {
            case E_COMBAT_TYPE.LEVEL_COMBAT:
                Grp_DragonCombat.gameObject.SetActive( false );
                Grp_LevelCombat.gameObject.SetActive( true );

                // Creates three blank entries, one per rank row. Set_LevelCombat_Rank loops over
                // this list and hides rows whose nickname is empty or whose point is zero.
                LevelCombatRankInfo = new List<LevelCombatRankInfo>( 3 );
                for (int i = 0; i < 3; i++)
                {
                    LevelCombatRankInfo mLevelCombatRankInfo = new LevelCombatRankInfo();
                    LevelCombatRankInfo.Add( mLevelCombatRankInfo );
                }

                break;

            case E_COMBAT_TYPE.DRAGON_COMBAT: //! 용폭진.                        
                Grp_DragonCombat.gameObject.SetActive( true );
                Grp_LevelCombat.gameObject.SetActive( false );

                // Preloads the gauge text with the full duration, e.g. "180초" for 180 seconds.
                LB_GuageText.text = string.Format( "{0}초", Dragon_MaxTime );
                break;
        }
    }

    /// <summary>
    /// 점수판 초기화
    /// </summary>
    void InitScoreBoard()
    {
        // Tribe names are fixed at slots 0 to 2, the same three columns the score refresh handler
        // reads.
        LB_Level_Tribe[0].text = "백도십삼천";
        LB_Level_Tribe[1].text = "패왕파천련";
        LB_Level_Tribe[2].text = "혈무교";

        for (int i = 0; i < LB_Level_Score.Length; i++)
        {
            LB_Level_Score[i].text = "0";
        }

        Grp_Socre.gameObject.SetActive( true );
    }
    #endregion

    #region Rank 정보 해놓자.

    void InitRankBoard()
    {
        // Every rank row starts hidden; a row becomes visible only when Set_LevelCombat_Rank finds
        // data for it.
        for (int i = 0; i < LB_Rank_NickName.Length; i++)
        {
            RankInfoObj[i].gameObject.SetActive( false );
            LB_Rank_NickName[i].gameObject.SetActive( false );
            IMG_Mark_Bg[i].gameObject.SetActive( false );
            IMG_Mark[i].gameObject.SetActive( false );
            LB_Rank_Info[i].gameObject.SetActive( false );
        }

        // The player's kill count starts at 0, shown as "0킬".
        Lb_myRank.text      = string.Format( "{0}킬", 0 );
        Grp_RankInfo.gameObject.SetActive( true );
    }

    #endregion

    // 전투 시간 
    #region 규율 시스템 전투 메시지 핸들러     
    private void OnServer_LevelCombat_RemainTime( int remainTime )
    {
        // Turns a seconds count into minutes and seconds, e.g. 95 gives "01:35".
        LB_Level_RemainTime.text = string.Format( "{0:D2}:{1:D2}", remainTime / 60, remainTime % 60 );
        LB_Level_RemainTime.gameObject.SetActive( true );
    }

    private void OnServer_LevelCombat_Refresh_Score( int combatIndex )
    {
        // Rows of this two-dimensional array are combat indices and columns 0 to 2 hold the three
        // tribes' points, so combatIndex must be a valid row.
        int[ , ] tLevelCombatData = S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeLevelBattlePoint;

        // "n0" adds group separators without decimals, e.g. 12345 becomes "12,345" under a culture
        // that uses commas.
        LB_Level_Score[0].text = (tLevelCombatData[combatIndex, 0]).ToString( "n0" );
        LB_Level_Score[1].text = (tLevelCombatData[combatIndex, 1]).ToString( "n0" );
        LB_Level_Score[2].text = (tLevelCombatData[combatIndex, 2]).ToString( "n0" );
    }

    private void OnServer_LevelCombat_End( int combatIndex, int winTeamIndex )
    {
        Grp_Result.gameObject.SetActive( true );

        // The icon and flag sprite names come from the winning team index; the result text is
        // fixed.
        Img_TribeIcon.spriteName    = UtilitySetting.Get_TribeSpriteName( winTeamIndex );
        Img_TribeFlag.spriteName    = UtilitySetting.Get_TribeFlagSpriteName( winTeamIndex );
        LB_Result_Desc.text = "30초 후 마을로 돌아갑니다.";
    }

    public void Set_LevelCombat_Rank( int myPoint )
    {
        // Rows are filled by list position, so entry i of LevelCombatRankInfo drives the label,
        // marks and points of row i.
        for (int i = 0; i < LevelCombatRankInfo.Count; i++)
        {
            if (LB_Rank_NickName[i] != null)
            {

                // An entry with an empty nickname or zero points counts as no rank. The row is
                // hidden, and continue also skips its marks and points.
                if( LevelCombatRankInfo[i].NickName == string.Empty ||
                    LevelCombatRankInfo[i].Point == 0 )
                {
                    if ( RankInfoObj[i] != null )
                    {
                        RankInfoObj[i].gameObject.SetActive( false );
                    }

                    continue;
                }

                RankInfoObj[i].SetActive( true );

                string tempName;
                // The guild appears in brackets after the nickname only when it is set, e.g.
                // nickname A and guild B give "A[B]".
                if ( LevelCombatRankInfo[i].GuildName == string.Empty )
                {
                    tempName = LevelCombatRankInfo[i].NickName;
                }
                else
                {
                    tempName = string.Format( "{0}[{1}]", LevelCombatRankInfo[i].NickName, LevelCombatRankInfo[i].GuildName);
                }

                LB_Rank_NickName[i].text = tempName;
                LB_Rank_NickName[i].gameObject.SetActive( true );
            }

            if (IMG_Mark_Bg[i] != null)
            {
                // Both marks derive from Tribe_1: the back uses the emblem sprite name and the
                // front uses the tribe sprite name.
                IMG_Mark_Bg[i].spriteName = UtilitySetting.Get_TribeAmblemSpriteName( LevelCombatRankInfo[i].Tribe_1 );
                IMG_Mark_Bg[i].gameObject.SetActive( true );
            }

            if (IMG_Mark[i] != null)
            {
                IMG_Mark[i].spriteName = UtilitySetting.Get_TribeSpriteName( LevelCombatRankInfo[i].Tribe_1 );
                IMG_Mark[i].gameObject.SetActive( true );
            }

            if (LB_Rank_Info[i] != null)
            {
                LB_Rank_Info[i].text = string.Format( "{0}킬", LevelCombatRankInfo[i].Point );
                LB_Rank_Info[i].gameObject.SetActive( true );
            }
        }

        // The player's own kill count is written no matter how many rows were shown.
        if (Lb_myRank != null)
        {
            Lb_myRank.text = string.Format( "{0}킬", myPoint );
        }
    }
    #endregion
    #region 용폭진 전투     
    private void OnServer_DragonCombat_Occupation_Start()
    {
        Dragon_Gauge.gameObject.SetActive( true );
        string desc = string.Empty;

        string tribeStr = string.Empty;
        string guildName = string.Empty;
        string nick = string.Empty;

        // Tribe codes 1 to 3 map to a bracketed tribe name; any other code leaves the tribe part
        // empty.
        switch( S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeOccupationBattleOccupatioTribe )
        {
            case 1:
                tribeStr = "[백도심삽천]";
                break;
            case 2:
                tribeStr = "[패왕파천련]";
                break;
            case 3:
                tribeStr = "[혈무교]";
                break;
        }

        // Guild and avatar names are wrapped in angle brackets only when non-empty, so a missing
        // part drops out of the message instead of leaving empty brackets.
        if ( S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeOccupationBattleOccupatioGuildName != string.Empty )
        {
            guildName = string.Format( "<{0}>", S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeOccupationBattleOccupatioGuildName );
        }

        if ( S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeOccupationBattleOccupatioAvatarName != string.Empty )
        {
            nick = string.Format( "<{0}>", S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeOccupationBattleOccupatioAvatarName );
        }

        // Example: tribe 2, no guild and avatar X yield "[패왕파천련]<X>님이", then the notice on a
        // second line, all inside the [000000] ... [-] markup.
        desc = string.Format( "[000000]{0}{1}{2}님이\n용폭진을 점령을 시작하였습니다.[-]", tribeStr, guildName, nick );
        S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_3( desc );
    }

    private void OnServer_DragonCombat_Occupation_Fail()
    {
        // Failure hides the gauge and resets it to full: value 1 and the full-duration text.
        Dragon_Gauge.gameObject.SetActive( false );
        LB_GuageText.text = string.Format( "{0}초", Dragon_MaxTime );
        Gauage.value = 1;
    }
   
    private void OnServer_DragonCombat_Occupation_RemainTime( int remainTime )
    {
        // Each tick shows the gauge, so it appears even if no start broadcast was handled.
        Dragon_Gauge.gameObject.SetActive( true );

        // The gauge fill is the remaining share of Dragon_MaxTime, e.g. 90 seconds gives 0.5; the
        // text shows the raw seconds.
        Gauage.value      = (float)remainTime / Dragon_MaxTime;
        LB_GuageText.text = string.Format( "{0}초", remainTime );
    }
    
    private void OnServer_DragonCombat_Occupation_Sucess()
    {
        // Success ends the occupation view. The gauge and timer are hidden before the winner
        // message, and afterwards the whole dragon group is hidden and the auto button is
        // re-enabled.
        Dragon_Gauge.gameObject.SetActive( false );
        LB_Dragon_RemainTime.gameObject.SetActive( false );

        string desc = string.Empty;
        string tribeStr = string.Empty;
        string guildName = string.Empty;
        string nick = string.Empty;

        // Builds the message the same way as the start handler, but from the win-side world
        // fields.
        switch( S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeOccupationBattleWinTribe )
        {
            case 1:
                tribeStr = "[백도심삽천]";
                break;
            case 2:
                tribeStr = "[패왕파천련]";
                break;
            case 3:
                tribeStr = "[혈무교]";
                break;
        }

        if ( S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeOccupationBattleWinGuildName != string.Empty )
        {
            guildName = string.Format( "<{0}>", S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeOccupationBattleWinGuildName );
        }

        if ( S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeOccupationBattleWinAvatarName != string.Empty )
        {
            nick = string.Format( "<{0}>", S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeOccupationBattleWinAvatarName );
        }

        desc = string.Format( "[000000]{0}{1}{2}님이\n용폭진을 점령하였습니다.[-]", tribeStr, guildName, nick );
        S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_3( desc );

        Grp_DragonCombat.SetActive( false );
        UIInGame.Instance.ActiveAutoButton( true );
    }

    private void OnServer_DragonCombat_Occupation_Fail_GameOver()
    {
        // Game over without an occupation hides the same objects as success but shows no message.
        Dragon_Gauge.gameObject.SetActive( false );
        LB_Dragon_RemainTime.gameObject.SetActive( false );

        Grp_DragonCombat.SetActive( false );
        UIInGame.Instance.ActiveAutoButton( true );
    }
    
    private void OnServer_DragonCombat_RemainTime( int remainTime )
    {
        // Uses the same minute:second format as the level timer, e.g. 125 gives "02:05".
        LB_Dragon_RemainTime.text =  string.Format( "{0:D2}:{1:D2}", remainTime / 60, remainTime % 60 );
        LB_Dragon_RemainTime.gameObject.SetActive( true );
    }
    #endregion
}
