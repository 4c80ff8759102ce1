/*
 * Keeps client-wide session, zone, auto-move, purchase and message state on one Unity component
 * that lives across scene loads and is reached through a lazily created singleton. It also plays
 * background, UI and positional sounds through small pools of child objects that each carry one
 * AudioSource. The first read of Instance builds the GameObject and adds the component, and Unity
 * runs Awake at once. So resolution, frame pacing, data containers and all sound objects are ready
 * before any caller reads a field. Each play method takes the first idle AudioSource, loads a clip
 * through AssetLoad, checks the switches in OptionData, then plays, and it catches and drops
 * loading failures. Message helpers forward text to UIController popups or queue it, and other
 * helpers test fixed safe rectangles per zone and send Firebase Analytics events.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GlobalEnumList;

public partial class S01_GLOBAL_OBJECT : MonoBehaviour
{
    public const float          POST_3D_EFFECT_LENGTH               = 30.0f;                //--- 3D Effect 거리 
    /// <summary>
    /// Size of the positional sound pool built in Awake; at most this many 3D sounds can play at
    /// the same moment, and a request that finds every one of them busy is dropped.
    /// </summary>
    public const int            MAX_3D_SOUND_NUM                    = 10;                   //--- 3D SOUND Object 최대 개수 
    /// <summary>
    /// Hearing radius for positional sounds: volume falls linearly from 1 at distance 0 to 0 at
    /// this distance, and beyond it the clip is not played, e.g. 12 units away gives (30-12)/30 =
    /// 0.6.
    /// </summary>
    public const float          POST_3D_SOUND_LENGTH                = 30.0f;                //--- 3D SOUND 들리는 거리  
    //--------------------------------------------------------------------------------------------------------
    public const int            MAX_WAY_POINT_INFO_NUM              = 500;                  //--- WAY POINT INFO 최대 개수 
    public const int            MAX_ID_LENGTH                       = 100;                  //--- ID 최대 글자 수 
    public const int            MAX_GOOGLE_IDENTIFIER_LENGTH		= 100;										//--- GOOGLE ID 최대 글자 수 
    public const int            MAX_PASSWORD_LENGTH                 = 100;                  //--- PASSWORD 최대 글자 수 
    public const int            MAX_INTEGER_NUMBER                  = 2000000000;           //--- Integer 최대 값
    public const int            MAX_AVATAR_NAME_LENGTH              = 20;                   //--- AVATAR NAME 최대 글자 수 
    public const int            MAX_PARTY_NAME_LENGTH               = 20;                   //--- PARTY NAME 최대 글자 수 
    public const int            MAX_GUILD_NAME_LENGTH               = 20;                   //--- GUILD NAME 최대 글자 수 
    public const int            MAX_CALL_NAME_LENGTH                = 20;                   //--- CALL NAME 최대 글자 수 
    public const int            MAX_OWNER_NAME_LENGTH               = 20;                   //--- OWNER NAME 최대 글자 수 
    public const float          DEFAULT_CHARACTER_RUN_SPEED         = 5.0f;                 //--- DEFAULT CHARACTER RUN SPEED 
    //--------------------------------------------------------------------------------------------------------
    public const int            MAX_AVATAR_OBJECT_NUM               = 300;                  //--- AVATAR 최대 개수 
    public const int            MAX_NPC_OBJECT_NUM                  = 100;                  //--- NPC 최대 개수 
    public const int            MAX_MONSTER_OBJECT_NUM              = 300;                  //--- MONSTER 최대 개수 
    public const int            MAX_ITEM_OBJECT_NUM                 = 100;                  //--- ITEM 최대 개수 
    public const int            MAX_EFFECT_OBJECT_NUM               = 100;                  //--- EFFECT 최대 개수 
    public const int            MAX_BULLET_OBJECT_NUM               = 100;                  //--- BULLET 최대 개수 
    //--------------------------------------------------------------------------------------------------------
    public const int            MAX_MONSTER_BUNDLE_NUM              = 10;                   //--- MONSTER BUNDLE 최대 개수 
    /// <summary>
    /// Length of AssetBundleNpcs allocated in Awake, so valid NPC bundle slots run from 0 to 21.
    /// </summary>
    public const int            MAX_NPC_BUNDLE_NUM                  = 22;                   //--- NPC BUNDLE 최대 개수 
    //--------------------------------------------------------------------------------------------------------
    public const int            TRIBE                               = 3;                    //--- 종족 수 
    //--------------------------------------------------------------------------------------------------------
    public const int            MAX_ZONE_LENGTH                     = 28;
    //--------------------------------------------------------------------------------------------------------
    public const int            MAX_ZONE_MONSTER_TYPE_LENGTH        = 20;                   //--- 존 별 몬스터 최대 종류 
    /// <summary>
    /// Second dimension of zoneNPCNumber; with MAX_ZONE_LENGTH it fixes a 28 by 20 table, the same
    /// shape as zoneMosterNumber.
    /// </summary>
    public const int            MAX_ZONE_NPC_TYPE_LENGTH            = 20;                   //--- 존 별 NPC 최대 종류 
    //--------------------------------------------------------------------------------------------------------
    public const int            UI_ATLAS_LEGNTH                     = 50;
    //--------------------------------------------------------------------------------------------------------
    public int                  mBUILD_MODE;                                                //--- BUILD MODE 
    /// <summary>
    /// Set in Awake to 1 on Android and to 2 on every other runtime platform.
    /// </summary>
    public int                  mPRESENT_DEVICE_STATE;                                      //--- PRESENT DEVICE STATE 
    public int                  mPRESENT_SCENE_NUMBER;                                      //--- PRESENT SCENE NUMBER 
    public bool                 mUI_MESSAGE_1_STATE;                                        //--- UI MESSAGE 1 STATE 
    public float                mUI_MESSAGE_1_TIME;                                         //--- UI MESSAGE 1 TIME  
    public GameObject           mUI_MESSAGE_1_OBJECT;                                       //--- UI MESSAGE 1 OBJECT
    /// <summary>
    /// Awake sets the limit to 100 and the present count to 0.
    /// </summary>
    public int                  mPLAYER_LIMIT_NUM;                                          //--- PLAYER LIMIT NUM 
    public int                  mPLAYER_PRESENT_NUM;                                        //--- PLAYER PRESENT NUM 
    /// <summary>
    /// Created and initialized in Awake, so it is non-null once Instance has returned.
    /// </summary>
    public G_WORLD_INFO         mG_WORLD_INFO;                                              //--- WORLD INFO(WORLD IP, WORLD PORT)
    public int                  mCHANNEL_NUMBER;                                            //--- Channel Number (0: 인게임 종료 상태, 1: Channel 1, 2: Channel 2, 3: Channel 3)
    public string               mG_ID;                                                      //--- ID
    /// <summary>
    /// Three slots, indices 0 to 2, each created and initialized in Awake.
    /// </summary>
    public G_AVATAR_INFO[]      mG_AVATAR_INFO;                                             //--- AVATAR INFO
    public G_PARTY_INFO         mG_PARTY_INFO;                                              //--- PARTY INFO
    public G_GUILD_INFO         mG_GUILD_INFO;                                              //--- GUILD INFO
    public int                  mZONE_NUMBER;                                               //--- ZONE NUMBER
    public string               mZONE_IP;                                                   //--- ZONE IP
    public int                  mZONE_PORT;                                                 //--- ZONE PORT
    public int                  mMY_OBJECT_INDEX;                                           //--- MY OBJECT INDEX  
    public int                  mMY_UNIQUE_NUMEBR;                                          //--- MY UNIQUE NUMEBR 
    public G_OBJECT_FOR_AVATAR  mG_OBJECT_FOR_AVATAR;		                                    //--- 현재 존에 들어가 있는 아바타 주변 객체 정보  
    /// <summary>
    /// Child object carrying the single AudioSource used for background music; PLAY_BGM_SOUND
    /// replaces its clip on each call.
    /// </summary>
    public GameObject           mBGM_SOUND;                                                 //--- BGM SOUND 
    /// <summary>
    /// Pool of five child objects with one AudioSource each for non-positional UI sounds; the play
    /// methods use the first one that is not playing.
    /// </summary>
    public GameObject[]         mUI_SOUND;                                                  //--- UI SOUND 
    /// <summary>
    /// Pool of MAX_3D_SOUND_NUM child objects whose volume the play methods compute from distance
    /// to a world position.
    /// </summary>
    public GameObject[]         m3D_SOUND;                                                  //--- 3D SOUND
    //--------------------------------------------------------------------------------------------------------
    public AssetBundle[]        AssetBundles;                                               //--- ASSET BUNDLE
    /// <summary>
    /// Awake only allocates this array, so every slot starts null.
    /// </summary>
    public AssetBundle[]        AssetBundleMonsters;                                        //--- ASSET BUNDLE (MONSTER)
    public AssetBundle          AssetBundleZone;                                            //--- ASSET BUNDLE (ZONE)
    /// <summary>
    /// Awake allocates MAX_NPC_BUNDLE_NUM slots, each starting null.
    /// </summary>
    public AssetBundle[]        AssetBundleNpcs;                                            //--- ASSET BUNDLE (NPC)
    //--------------------------------------------------------------------------------------------------------        순서를 지켜줘야함 UIController.cs 참고 
    public int[,]               zoneMosterNumber;                                           //--- ZONE 별 MOSTER TYPE 번호   
    /// <summary>
    /// Rows are zone indices 0 to 27 and columns type slots 0 to 19; Awake leaves every entry at 0.
    /// </summary>
    public int[,]               zoneNPCNumber;                                              //--- ZONE 별 NPC TYPE 번호 
    //--------------------------------------------------------------------------------------------------------
    private static S01_GLOBAL_OBJECT
                                mInstance = null;                                           //--- GLOBAL OBJECT 
    /// <summary>
    /// On first read this builds a GameObject named GLOBAL_OBJECT and adds this component. Only
    /// this getter assigns mInstance; Awake does not. A copy of the component placed in a scene by
    /// hand is therefore not the one returned.
    /// </summary>
    public static S01_GLOBAL_OBJECT Instance
    {
        get
        {
            if(mInstance != null)
                return mInstance;
            //..
            GameObject tObject = new GameObject("GLOBAL_OBJECT");
            // AddComponent runs Awake on the new active object before it returns, so every field
            // set in Awake is ready by the time the caller gets the instance.
            mInstance = tObject.AddComponent(typeof(S01_GLOBAL_OBJECT)) as S01_GLOBAL_OBJECT;
            // Passing the component marks its whole GameObject, so the sound children created in
            // Awake also survive scene loads.
            DontDestroyOnLoad(mInstance);
            //..
            return mInstance;
        }
    }
    //--------------------------------------------------------------------------------------------------------
    public int                  mWAY_POINT_INFO_NUM;                                        //--- WAY POINT INFO NUM 
    /// <summary>
    /// Three floats per way point, up to MAX_WAY_POINT_INFO_NUM rows; mWAY_POINT_INFO_NUM holds how
    /// many rows are in use and starts at 0.
    /// </summary>
    public float[,]             mWAY_POINT_INFO;                                            //--- WAY POINT INFO 
    /// <summary>
    /// Square 500 by 500 matrix allocated up front, 250,000 floats or about 1 MB, indexed by pairs
    /// of way point rows.
    /// </summary>
    public float[,]             mWAY_WEIGHT_INFO;                                           //--- WAY WEIGHT INFO 
    /// <summary>
    /// Each of these three int arrays has one slot per way point row; Awake allocates them and
    /// leaves them zeroed.
    /// </summary>
    public int[]                mWAY_WEIGHT_Q;                                              //--- WAY WEIGHT Q 
    public int[]                mWAY_WEIGHT_D;                                              //--- WAY WEIGHT D
    public int[]                mWAY_WEIGHT_P;                                              //--- WAY WEIGHT P 
    //--------------------------------------------------------------------------------------------------------
    public bool                 mAUTO_MOVE_STATE;                                           //--- AUTO MOVE STATE 
    public int                  mAUTO_MOVE_DEST_SORT;                                       //--- AUTO MOVE DEST SORT 
    public int                  mAUTO_MOVE_DEST_ZONE_NUMBER;                                //--- AUTO MOVE DEST ZONE NUMBER 
    public int                  mAUTO_MOVE_DEST_NPC_INDEX;                                  //--- AUTO MOVE DEST NPC INDEX 
    /// <summary>
    /// Three floats in X, Y, Z order, written only by SET_AUTO_MOVE_INFO; Awake allocates the
    /// array.
    /// </summary>
    public float[]              mAUTO_MOVE_DEST_COORD_INFO;                                 //--- AUTO MOVE DEST COORD INFO 
    //--------------------------------------------------------------------------------------------------------
    public int                  mBUY_GOLD_MONEY_SIZE;                                       //--- BUY GOLD MONEY SIZE     
    /// <summary>
    /// Both purchase strings start empty in Awake, and mBUY_GOLD_MONEY_SIZE starts at -1 rather
    /// than 0.
    /// </summary>
    public String               mBUY_PRODUCT_ID;                                            //--- BUY PRODUCT ID
    public String               mBUY_PURCHASE_TOKEN;                                        //--- BUY PURCHASE TOKEN
    //--------------------------------------------------------------------------------------------------------
    public String               GameCode = "YOUR_GAME_CODE";                                //--- 게임 코드(구글 콘솔 등록)     
    public String               GoogleID;                                                   //--- 구글 아이디   
    public String               DeviceName;                                                 //--- 디바이스명 
    public String               DeviceVersion;                                              //--- 디바이스 버전
    /// <summary>
    /// Awake sets PlatformCode and ClientVersion only on Android; elsewhere they stay null.
    /// </summary>
    public String               PlatformCode;                                               //--- PlatformCode
    public String               UserEmailAdress;                                            //--- 유저의 Email주소  
    public String               ClientVersion;                                              //--- 클라이언트 버전 
    //--------------------------------------------------------------------------------------------------------
    public Queue<String>        Queue_Msg = new Queue<String>();                            //--- 메세지 큐(알림창) 1
    /// <summary>
    /// SHOW_MESSAGE_4 adds to this second queue, while SHOW_MESSAGE_3 adds to Queue_Msg.
    /// </summary>
    public Queue<String>        Queue_Msg2 = new Queue<String>();                           //--- 메세지 큐(좌측하단창) 2
    //--------------------------------------------------------------------------------------------------------
    public Vector2              preservedCamData;                                           //--- 이전 캠 로테이션 데이터
    /// <summary>
    /// Awake starts the camera values at rotation (180, 30) and distance 4.0.
    /// </summary>
    public float                currCamDist;                                                //--- 이전 캠 거리
    //--------------------------------------------------------------------------------------------------------
    public Texture              loadingTexture;
    //--------------------------------------------------------------------------------------------------------
    public GameObject[]         mUI_ATLAS;                                                  //--- UI ATLAS
    //--------------------------------------------------------------------------------------------------------
    public bool									IsCurrQuestPurpose;
	//--------------------------------------------------------------------------------------------------------
	public int                  changeCharacterStep;
	/// <summary>
	/// Awake starts both target indices and changeCharacterStep at -1 rather than 0.
	/// </summary>
	public int                  tTargetAvatarObjectIndex;
	public int                  tTargetAvatarObjectUniqIndex;
	//--------------------------------------------------------------------------------------------------------
	public KillerInfo           Killer;

	public int                  LimitTotalCreateState;
	public int                  LimiTribe1_CreateState;
	public int                  LimiTribe2_CreateState;
	public int                  LimiTribe3_CreateState;
	public bool                 IsChangeZoneNumber;
	public bool                 IsPlayerOccupiedByNetwork;

/// <summary>
/// Runs once when the component is added, which for the singleton happens inside the Instance
/// getter. It picks a display mode, fixes frame pacing, gives the state fields their starting
/// values and builds the BGM, UI and 3D sound child objects. Fields it does not set keep their C#
/// defaults.
/// </summary>
void Awake()
    {
    int                         i, j;
    //--- Check Resolution
    Resolution[]                resList=Screen.resolutions;
    // Index of the listed resolution whose width is nearest 1280; it stays -1 only when the list
    // is empty. On ties the earlier entry wins because the test uses strict less-than.
    int                         findIndex1=-1;
    //..
    for(i=0; i<resList.Length; ++i)
    {
        if(findIndex1 == -1)    findIndex1=i;
        else if(Mathf.Abs(resList[i].width-1280) < Mathf.Abs(resList[findIndex1].width-1280))   findIndex1=i;
    }
    //..
    int                         findIndex2=-1;
    //..
    for(i=0; i<resList.Length; ++i)
    {
        // Same search by height against 720, kept apart from the width search.
        if(findIndex2 == -1)    findIndex2=i;
        else if(Mathf.Abs(resList[i].height-720) < Mathf.Abs(resList[findIndex2].height-720))   findIndex2=i;
    }

    // An empty resolution list leaves both indices at -1 and falls back to 1280x720 full screen.
    if(findIndex1 == -1 || findIndex2 == -1)     Screen.SetResolution(1280, 720, true);
    else
    {
        // Uses whichever search came closer; equal deviations go to the height match. Example:
        // with 1280x800 and 1366x720 listed, both deviations are 0, so 1366x720 is set.
        if(Mathf.Abs(resList[findIndex1].width-1280) < Mathf.Abs(resList[findIndex2].height-720))    Screen.SetResolution(resList[findIndex1].width, resList[findIndex1].height, true);
        else                                                                                         Screen.SetResolution(resList[findIndex2].width, resList[findIndex2].height, true);
    }            
    //--------------------------------------------------------------------------------------------------------
    //--- Build Mode(0:테스트 1:라이브 2:개발)
    mBUILD_MODE                     = 0;
    //--------------------------------------------------------------------------------------------------------
    QualitySettings.vSyncCount      = 0;
    // With vSyncCount at 0 the target frame rate takes effect, capping the loop at 30 frames per
    // second.
    Application.targetFrameRate     = 30;
    Application.runInBackground     = true;
    //--- Present Device State 
    if(Application.platform == RuntimePlatform.Android)
    {
        // Android gets device state 1 and takes PlatformCode and the build's version string; other
        // platforms get state 2 and leave those strings null.
        mPRESENT_DEVICE_STATE       = 1;
        PlatformCode                = "12";
        ClientVersion               = Application.version;       
    }
    else{ 
        mPRESENT_DEVICE_STATE       = 2;
    }
    //--------------------------------------------------------------------------------------------------------
    //--- Present Scene Number          -2:PREV_TITLE    -1:TITLE         0:IN_GAME_STATE    1:Channel_State    2:StaffRoll_State
    mPRESENT_SCENE_NUMBER           = 0;
    //--------------------------------------------------------------------------------------------------------
    //--- UI MESSAGE 1 
    mUI_MESSAGE_1_STATE             = false;                                                //--- UI MESSAGE 1 STATE 
    mUI_MESSAGE_1_TIME              = 0.0f;                                                 //--- UI MESSAGE 1 TIME 
    mUI_MESSAGE_1_OBJECT            = null;                                                 //--- UI MESSAGE 1 OBJECT
    //--------------------------------------------------------------------------------------------------------
    //--- PLAYER LIMIT NUM  
    mPLAYER_LIMIT_NUM               = 100;                                                  //--- 채널별 최대 수용인원(테스트)
    //--- PLAYER PRESENT NUM  
    mPLAYER_PRESENT_NUM             = 0;                                                    //--- 채널별 현재 수용인원
    //--- WORLD INFO 
    mG_WORLD_INFO                   = new G_WORLD_INFO();                                   //--- WORLD INFO 
    // Each info object is created and then initialized; avatars, party, guild and nearby objects
    // below use the same new-then-Initialize pairing.
    mG_WORLD_INFO.Initialize();
    //--------------------------------------------------------------------------------------------------------
    mCHANNEL_NUMBER                 = 0;
	//--------------------------------------------------------------------------------------------------------
    //--- ID
    mG_ID                           = String.Empty;                                         //--- ID 
    //--------------------------------------------------------------------------------------------------------
    mG_AVATAR_INFO                  = new G_AVATAR_INFO[3];                                 //--- AVATAR INFO
    //..
    mG_AVATAR_INFO[0]               = new G_AVATAR_INFO();
    mG_AVATAR_INFO[1]               = new G_AVATAR_INFO();
    mG_AVATAR_INFO[2]               = new G_AVATAR_INFO();
    //..
    mG_AVATAR_INFO[0].Initialize();
    mG_AVATAR_INFO[1].Initialize();
    mG_AVATAR_INFO[2].Initialize();
    //--------------------------------------------------------------------------------------------------------
    mG_PARTY_INFO                   = new G_PARTY_INFO();
    mG_PARTY_INFO.Initialize();
    //--------------------------------------------------------------------------------------------------------
    mG_GUILD_INFO                   = new G_GUILD_INFO();                                   //--- GUILD INFO
    mG_GUILD_INFO.Initialize();
    //--------------------------------------------------------------------------------------------------------
    mZONE_NUMBER                    = 0;
    mZONE_IP                        = String.Empty;
    mZONE_PORT                      = 0;
    //--------------------------------------------------------------------------------------------------------
    mMY_OBJECT_INDEX                = 0;
    mMY_UNIQUE_NUMEBR               = 0;
    //--------------------------------------------------------------------------------------------------------
    mG_OBJECT_FOR_AVATAR            = new G_OBJECT_FOR_AVATAR();                            //--- 현재 존에 들어가 있는 아바타 주변 객체 정보 
    mG_OBJECT_FOR_AVATAR.Initialize();
    //--------------------------------------------------------------------------------------------------------
    //--- BGM SOUND 
    mBGM_SOUND                      = new GameObject();
    if(mBGM_SOUND != null)
    {
        mBGM_SOUND.name               = "BGM_SOUND";
        // Parenting under this object puts the sound object in the persistent hierarchy, so a
        // scene load does not destroy it.
        mBGM_SOUND.transform.parent   = transform;
        mBGM_SOUND.transform.localPosition = Vector3.zero;
        mBGM_SOUND.transform.localRotation = Quaternion.identity;

        // Each sound object holds one AudioSource, which the play methods fetch with GetComponent.
        mBGM_SOUND.AddComponent<AudioSource>();                         //--- ADD : AudioSource SCRIPT
    }
    //--------------------------------------------------------------------------------------------------------
    //--- UI SOUND 
    mUI_SOUND                       = new GameObject[5];
    if(mUI_SOUND != null)
    {
        // The loop bound of 5 matches both the array size and the bound in every UI play method's
        // search.
        for(i=0; i<5; ++i)
        {
            mUI_SOUND[i]              = new GameObject();
            if(mUI_SOUND[i] != null)
            {
                // D3 pads the 1-based index to three digits, e.g. i = 0 gives UI_SOUND_001 and i =
                // 4 gives UI_SOUND_005.
                mUI_SOUND[i].name       = string.Format("UI_SOUND_{0:D3}", i+1);
                mUI_SOUND[i].transform.parent = transform;
                mUI_SOUND[i].transform.localPosition = Vector3.zero;
                mUI_SOUND[i].transform.localRotation = Quaternion.identity;

                mUI_SOUND[i].AddComponent<AudioSource>();           //--- ADD : AudioSource SCRIPT
            }        
        }
    }
    //--------------------------------------------------------------------------------------------------------
    //--- 3D SOUND 
    m3D_SOUND                       = new GameObject[MAX_3D_SOUND_NUM];
    if(m3D_SOUND != null)
    {
        // Builds MAX_3D_SOUND_NUM objects named 3D_SOUND_001 to 3D_SOUND_010, set up the same way
        // as the UI sounds.
        for(i=0; i<MAX_3D_SOUND_NUM; ++i)
        {
            m3D_SOUND[i]              = new GameObject();
            if(m3D_SOUND[i] != null)
            {
                m3D_SOUND[i].name       = string.Format("3D_SOUND_{0:D3}", i+1);
                m3D_SOUND[i].transform.parent = transform;
                m3D_SOUND[i].transform.localPosition = Vector3.zero;
                m3D_SOUND[i].transform.localRotation = Quaternion.identity;

                m3D_SOUND[i].AddComponent<AudioSource>();           //--- ADD : AudioSource SCRIPT
            }
        }
    }
    //--------------------------------------------------------------------------------------------------------
    mWAY_POINT_INFO_NUM             = 0;
    // Way point storage is allocated once at full capacity, so later code can fill rows without
    // resizing.
    mWAY_POINT_INFO                 = new float[MAX_WAY_POINT_INFO_NUM, 3];  
    mWAY_WEIGHT_INFO                = new float[MAX_WAY_POINT_INFO_NUM, MAX_WAY_POINT_INFO_NUM];
    mWAY_WEIGHT_Q                   = new int[MAX_WAY_POINT_INFO_NUM];
    mWAY_WEIGHT_D                   = new int[MAX_WAY_POINT_INFO_NUM];
    mWAY_WEIGHT_P                   = new int[MAX_WAY_POINT_INFO_NUM];
    //--------------------------------------------------------------------------------------------------------    
    mAUTO_MOVE_STATE                = false;
    mAUTO_MOVE_DEST_SORT            = 0;
    mAUTO_MOVE_DEST_ZONE_NUMBER     = 0;
    mAUTO_MOVE_DEST_NPC_INDEX       = 0;
    // Allocating the destination array here lets SET_AUTO_MOVE_INFO write its three coordinates
    // without a null check.
    mAUTO_MOVE_DEST_COORD_INFO      = new float[3];
    //--------------------------------------------------------------------------------------------------------
    mBUY_GOLD_MONEY_SIZE            = -1;
    mBUY_PRODUCT_ID                 = string.Empty;
    mBUY_PURCHASE_TOKEN             = string.Empty;
    
    //--------------------------------------------------------------------------------------------------------        EXCEL ZONE_INFO시트의 개수와 동일하게 늘려줘야함 
    AssetBundleMonsters             = new AssetBundle[MAX_MONSTER_BUNDLE_NUM];
    AssetBundleNpcs                 = new AssetBundle[MAX_NPC_BUNDLE_NUM];
    //--------------------------------------------------------------------------------------------------------
    zoneMosterNumber                = new int[MAX_ZONE_LENGTH, MAX_ZONE_MONSTER_TYPE_LENGTH];
    zoneNPCNumber                   = new int[MAX_ZONE_LENGTH, MAX_ZONE_NPC_TYPE_LENGTH];  
    //--------------------------------------------------------------------------------------------------------
    mUI_ATLAS                       = new GameObject[UI_ATLAS_LEGNTH];
    //--------------------------------------------------------------------------------------------------------
    Screen.sleepTimeout             = SleepTimeout.NeverSleep;                          //--- 앱 잠금 상태 방지 
    //--
    preservedCamData                = new Vector2(180, 30);
    currCamDist                     = 4.0f;
    //--
    tTargetAvatarObjectIndex        = -1;
    tTargetAvatarObjectUniqIndex    = -1;
    //--
    changeCharacterStep             = -1;
    }
//============================================================================================================ PRIVATE 
public void  SHOW_MESSAGE_1(String tMessage)             //--- 1 : UI MESSAGE   
    {
    // Passes the text straight to the common popup when both UIController and its PopUpCommonMsg
    // exist; otherwise the message is dropped without error.
    if(null != UIController.Instance && null != UIController.Instance.PopUpCommonMsg )
    UIController.Instance.PopUpCommonMsg.SetMessage(tMessage); 
    }
//--------------------------------------------------------------------------------------------------------------------
public void SHOW_GAUGE(float delaySecond)
{
    // Shows the shared gauge with the given delay, behind the same popup check as SHOW_MESSAGE_1;
    // when that check fails nothing happens.
    if (null != UIController.Instance && null != UIController.Instance.PopUpCommonMsg)
        UIController.Instance.commonGauge.SetActive(true, delaySecond);
}
//--------------------------------------------------------------------------------------------------------------------
public void  SHOW_MESSAGE_2(String tMessage, Color colr) //--- 2 : UI MESSAGE   
    {
    // Same as SHOW_MESSAGE_1, but hands a colour to the popup's two-argument SetMessage.
    if(null != UIController.Instance && null != UIController.Instance.PopUpCommonMsg )
    UIController.Instance.PopUpCommonMsg.SetMessage(tMessage, colr); 
    }
//--------------------------------------------------------------------------------------------------------------------
public void  SHOW_MESSAGE_3(String tMessage)             //--- 3 : UI MESSAGE  
    {
    // Shows nothing directly; it queues the text on Queue_Msg, and only when UIController and
    // PopUpCommonMsg2 exist, so messages sent before that UI is up are lost.
    if(null != UIController.Instance && null != UIController.Instance.PopUpCommonMsg2 )
        Queue_Msg.Enqueue(tMessage); 
    }
//--------------------------------------------------------------------------------------------------------------------
public void  SHOW_MESSAGE_4(String tMessage)             //--- 4 : UI MESSAGE  
    {
    // Like SHOW_MESSAGE_3, but gated on PopUpCommonMsg3 and queued on Queue_Msg2.
    if(null != UIController.Instance && null != UIController.Instance.PopUpCommonMsg3 )
        Queue_Msg2.Enqueue(tMessage); 
    }    
//--------------------------------------------------------------------------------------------------------------------
public void  PLAY_BGM_SOUND(int tZoneNumber, bool tCheckLoop)
    {
    // Plays the track for a zone on the single BGM source. The previous track stops first, so a
    // failed load or disabled music leaves silence rather than the old track.
    String      tSoundName          = String.Empty;

    // -1 selects the title track; any other value is padded to three digits, e.g. zone 7 becomes
    // Z_007.
    if(tZoneNumber == -1) tSoundName    = string.Format("TITLE");
    else                  tSoundName    = string.Format("Z_{0:D3}", tZoneNumber);
    //--------------------------------------------------------------------------------------------------------
    if(null != mBGM_SOUND && null != mBGM_SOUND.GetComponent<AudioSource>())
    {
    mBGM_SOUND.GetComponent<AudioSource>().Stop();
    //--------------------------------------------------------------------------------------------------------
    try   {
            // The clip is assigned before the option check, so with music turned off the new clip
            // sits on the source unplayed.
            mBGM_SOUND.GetComponent<AudioSource>().clip   = AssetLoad.BGMSoundLoad(tSoundName);

            if(null != mBGM_SOUND.GetComponent<AudioSource>().clip)
            {
                if(!OptionData.Instance.OptionSetting.GetEnableBgmSound()) return;

                // tCheckLoop chooses between looping the track and playing it once; volume is
                // reset to full on every call.
                mBGM_SOUND.GetComponent<AudioSource>().loop     = tCheckLoop;
                mBGM_SOUND.GetComponent<AudioSource>().volume   = 1.0f;
                mBGM_SOUND.GetComponent<AudioSource>().Play();
            }
        }
    catch(Exception e)
        {
        // Load or playback exceptions are caught and only their message is kept in a local, so
        // callers never see a failure.
        String de;
        de = e.Message;                                                     //디버깅할 곳
        }
    }
    }
//--------------------------------------------------------------------------------------------------------------------
public void  STOP_BGM_SOUND()        
    {
    // Stops the BGM source if it exists; the clip stays assigned and can be replayed by the next
    // PLAY_BGM_SOUND.
    if(null != mBGM_SOUND && null != mBGM_SOUND.GetComponent<AudioSource>())
    mBGM_SOUND.GetComponent<AudioSource>().Stop();    
    }
//--------------------------------------------------------------------------------------------------------------------
public void  PLAY_UI_CHARACTER_MOTION_SOUND(int tTribe, int tGender, int tMotionIndex)   
    {
    // Plays a character motion clip on a UI source, without positioning. Only the first idle
    // source is tried, because the return at the end of the loop body runs whether or not a clip
    // loaded. A null clip on that source does not lead to the next one.
    int         i;
    String      tSoundName          = String.Empty;
    //--------------------------------------------------------------------------------------------------------
    if(null == mUI_SOUND)   return;
    //--------------------------------------------------------------------------------------------------------
    for(i=0; i<5; ++i)
    {
    if(null == mUI_SOUND[i])                                                                continue;
    if(null == mUI_SOUND[i].GetComponent<AudioSource>())                                    continue;
    // Busy sources are skipped, so a new sound never cuts off one already playing; if all five are
    // busy the call does nothing.
    if(true == mUI_SOUND[i].GetComponent<AudioSource>().isPlaying)                          continue;
    //--------------------------------------------------------------------------------------------------------
    try   {
            mUI_SOUND[i].GetComponent<AudioSource>().clip   = AssetLoad.CharacterSoundLoad(tTribe, tGender, tMotionIndex);

            if(null != mUI_SOUND[i].GetComponent<AudioSource>().clip)
            {
                // With effect sounds disabled the method returns before setting loop or volume,
                // leaving the loaded clip on the source.
                if(!OptionData.Instance.OptionSetting.GetEnableEffectSound()) return;

                mUI_SOUND[i].GetComponent<AudioSource>().loop   = false;
                mUI_SOUND[i].GetComponent<AudioSource>().volume = 1.0f;
                mUI_SOUND[i].GetComponent<AudioSource>().Play();
            }
        }
    catch(Exception e)
        {
        String de;
        de = e.Message;                                                     //디버깅할 곳
        }
    return;
    }
    }
//--------------------------------------------------------------------------------------------------------------------
public void  PLAY_UI_EFFECT_SOUND(int tExtraSoundIndex)      
    {
    // Plays an extra sound by index on the first idle UI source with the same single attempt as
    // PLAY_UI_CHARACTER_MOTION_SOUND; the break after Play and the return after the try both end
    // the loop after one source.
    int         i;
    String      tSoundName          = String.Empty;
    //--------------------------------------------------------------------------------------------------------
    if(null == mUI_SOUND)   return;
    //--------------------------------------------------------------------------------------------------------
    for(i=0; i<5; ++i)
    {
    if(null == mUI_SOUND[i])                                                                continue;
    if(null == mUI_SOUND[i].GetComponent<AudioSource>())                                    continue;
    if(true == mUI_SOUND[i].GetComponent<AudioSource>().isPlaying)                          continue;
    //--------------------------------------------------------------------------------------------------------
    try   {
            mUI_SOUND[i].GetComponent<AudioSource>().clip   = AssetLoad.ExtraSound(tExtraSoundIndex);

            if(null != mUI_SOUND[i].GetComponent<AudioSource>().clip)
            {

                if(!OptionData.Instance.OptionSetting.GetEnableEffectSound()) return;

                mUI_SOUND[i].GetComponent<AudioSource>().loop   = false;
                mUI_SOUND[i].GetComponent<AudioSource>().volume = 1.0f;
                mUI_SOUND[i].GetComponent<AudioSource>().Play();
                break;
            }
        }
    catch(Exception e)
        {
        String de;
        de = e.Message;                                                     //디버깅할 곳
        }
    return;
    }
    }

/// <summary>
/// Reports which UI source it used, so the caller can stop that sound later with
/// STOP_UI_EFFECT_SOUND2. It returns -1 when the pool is missing, every source is busy or effect
/// sounds are off.
/// </summary>
public int PLAY_UI_EFFECT_SOUND2(int tExtraSoundIndex)
{
    int i;
	String tSoundName = String.Empty;
	//--------------------------------------------------------------------------------------------------------
	if (null == mUI_SOUND)   return -1;
	//--------------------------------------------------------------------------------------------------------
	for (i = 0; i < 5; ++i)
	{
		if (null == mUI_SOUND[i]) continue;
		if (null == mUI_SOUND[i].GetComponent<AudioSource>()) continue;
		if (true == mUI_SOUND[i].GetComponent<AudioSource>().isPlaying) continue;
		//--------------------------------------------------------------------------------------------------------
		try
		{
			mUI_SOUND[i].GetComponent<AudioSource>().clip = AssetLoad.ExtraSound(tExtraSoundIndex);

			if (null != mUI_SOUND[i].GetComponent<AudioSource>().clip)
			{

                if (!OptionData.Instance.OptionSetting.GetEnableEffectSound()) return -1;

				mUI_SOUND[i].GetComponent<AudioSource>().loop = false;
				mUI_SOUND[i].GetComponent<AudioSource>().volume = 1.0f;
				mUI_SOUND[i].GetComponent<AudioSource>().Play();
			}

			// The index is returned even when the loaded clip is null and nothing plays, so a
			// caller may get a silent slot.
			return i;
		}
		catch (Exception)
		{
        }
	}

    // Reached when no idle source took the request, or when every idle source threw. Here the
    // empty catch lets the loop go on to the next source, unlike the other play methods.
    return -1;
}

/// <summary>
/// Callers must pass an index from PLAY_UI_EFFECT_SOUND2, 0 to 4, or a negative number, which is
/// ignored; larger values are out of range for the five-slot pool.
/// </summary>
public void STOP_UI_EFFECT_SOUND2(int index)
{
    if (index < 0)
        return;

    // If another call has since reused that source, this stops whatever it is playing now.
    mUI_SOUND[index].GetComponent<AudioSource>().Stop();
}
//--------------------------------------------------------------------------------------------------------------------
public void  PLAY_3D_CHARACTER_MOTION_SOUND(Vector3 tPostCoord, int tTribe, int tGender, int tMotionIndex)
    {
    // Plays a character motion sound for a world position on the first idle 3D source, with volume
    // set by distance from InGameManager's first player. As with the UI methods, only one idle
    // source is tried.
    int         i;
    String      tSoundName          = String.Empty;
    //--------------------------------------------------------------------------------------------------------
    if(null == m3D_SOUND)   return;
    //--------------------------------------------------------------------------------------------------------
    for(i=0; i<MAX_3D_SOUND_NUM; ++i)
    {
    if(null == m3D_SOUND[i])                                                                continue;
    if(null == m3D_SOUND[i].GetComponent<AudioSource>())                                    continue;
    if(true == m3D_SOUND[i].GetComponent<AudioSource>().isPlaying)                          continue;
    //--------------------------------------------------------------------------------------------------------
    try   {
            // Motion indices 66 to 95 load a twin clip whose variant comes from Random.Range(1,
            // 3), which gives 1 or 2 since the integer upper bound is exclusive; other indices use
            // the plain character clip.
            if(66 <= tMotionIndex && tMotionIndex < 96)
            m3D_SOUND[i].GetComponent<AudioSource>().clip = AssetLoad.CharacterTwinSoundLoad(tTribe, tGender, tMotionIndex, UnityEngine.Random.Range(1, 3));
            else
            m3D_SOUND[i].GetComponent<AudioSource>().clip = AssetLoad.CharacterSoundLoad(tTribe, tGender, tMotionIndex);
            //..    
            if(null != m3D_SOUND[i].GetComponent<AudioSource>().clip)
            {
                if(!OptionData.Instance.OptionSetting.GetEnableEffectSound()) return;

                m3D_SOUND[i].GetComponent<AudioSource>().loop   = false;
                //---
                float       dist            = Vector3.Distance(tPostCoord, InGameManager.Instance.Players[0].GetCoord1());
                //..
                if(0.0f <= dist && dist <= POST_3D_SOUND_LENGTH)
                {
                // Linear falloff: distance 0 gives volume 1, 15 gives 0.5 and exactly 30 gives 0.
                // Beyond POST_3D_SOUND_LENGTH the clip is loaded but not played, so the source
                // stays idle for the next request.
                m3D_SOUND[i].GetComponent<AudioSource>().volume = (POST_3D_SOUND_LENGTH-dist)/POST_3D_SOUND_LENGTH;
                m3D_SOUND[i].GetComponent<AudioSource>().Play();
                }
            }
        }
    catch(Exception e)
        {
        // Any exception from loading or from reading the player's position is swallowed here, and
        // no sound plays.
        String de;
        de = e.Message;                                                     //디버깅할 곳
        }
    return;
    }
    }
//--------------------------------------------------------------------------------------------------------------------
public void  PLAY_3D_NPC_MOTION_SOUND(Vector3 tPostCoord, int t3DDataNumber, int tMotionIndex)
    {
    // Same flow as PLAY_3D_CHARACTER_MOTION_SOUND for NPCs, but the loader gets the data number
    // and a fixed second argument of 2, so tMotionIndex does not change which clip plays.
    int         i;
    String      tSoundName          = String.Empty;
    //--------------------------------------------------------------------------------------------------------
    if(null == m3D_SOUND)   return;
    //--------------------------------------------------------------------------------------------------------
    for(i=0; i<MAX_3D_SOUND_NUM; ++i)
    {
    if(null == m3D_SOUND[i])                                                                continue;
    if(null == m3D_SOUND[i].GetComponent<AudioSource>())                                    continue;
    if(true == m3D_SOUND[i].GetComponent<AudioSource>().isPlaying)                          continue;
    //--------------------------------------------------------------------------------------------------------
    try   {
            m3D_SOUND[i].GetComponent<AudioSource>().clip = AssetLoad.NPCSoundLoad(t3DDataNumber, 2);
            //..    
            if(null != m3D_SOUND[i].GetComponent<AudioSource>().clip)
            {
                if(!OptionData.Instance.OptionSetting.GetEnableEffectSound()) return;

                m3D_SOUND[i].GetComponent<AudioSource>().loop   = false;
                //---
                float       dist            = Vector3.Distance(tPostCoord, InGameManager.Instance.Players[0].GetCoord1());
                //..
                if(0.0f <= dist && dist <= POST_3D_SOUND_LENGTH)
                {
                m3D_SOUND[i].GetComponent<AudioSource>().volume = (POST_3D_SOUND_LENGTH-dist)/POST_3D_SOUND_LENGTH;
                m3D_SOUND[i].GetComponent<AudioSource>().Play();
                }
            }
        }
    catch(Exception e)
        {
        String de;
        de = e.Message;                                                     //디버깅할 곳
        }
    return;
    }
    }
//--------------------------------------------------------------------------------------------------------------------
public void  PLAY_3D_MONSTER_MOTION_SOUND(Vector3 tPostCoord, int t3DDataNumber, int tMotionIndex)
    {
    // Same flow for monsters; here tMotionIndex goes to the loader and selects the clip.
    int         i;
    String      tSoundName          = String.Empty;
    //--------------------------------------------------------------------------------------------------------
    if(null == m3D_SOUND)   return;
    //--------------------------------------------------------------------------------------------------------
    for(i=0; i<MAX_3D_SOUND_NUM; ++i)
    {
    if(null == m3D_SOUND[i])                                                                continue;
    if(null == m3D_SOUND[i].GetComponent<AudioSource>())                                    continue;
    if(true == m3D_SOUND[i].GetComponent<AudioSource>().isPlaying)                          continue;
    //--------------------------------------------------------------------------------------------------------
    try   {
            m3D_SOUND[i].GetComponent<AudioSource>().clip = AssetLoad.MonsterSoundLoad(t3DDataNumber, tMotionIndex);
            //..    
            if(null != m3D_SOUND[i].GetComponent<AudioSource>().clip)
            {
                if(!OptionData.Instance.OptionSetting.GetEnableEffectSound()) return;

                m3D_SOUND[i].GetComponent<AudioSource>().loop   = false;
                //---
                float       dist            = Vector3.Distance(tPostCoord, InGameManager.Instance.Players[0].GetCoord1());
                //..
                if(0.0f <= dist && dist <= POST_3D_SOUND_LENGTH)
                {
                m3D_SOUND[i].GetComponent<AudioSource>().volume = (POST_3D_SOUND_LENGTH-dist)/POST_3D_SOUND_LENGTH;
                m3D_SOUND[i].GetComponent<AudioSource>().Play();
                }
            }
        }
    catch(Exception e)
        {
        String de;
        de = e.Message;                                                     //디버깅할 곳
        }
    return;
    }
    }
//--------------------------------------------------------------------------------------------------------------------
public void  PLAY_3D_ITEM_MOTION_SOUND(Vector3 tPostCoord)    
    {
    }
//--------------------------------------------------------------------------------------------------------------------
public void  PLAY_3D_BULLET_SOUND(Vector3 tPostCoord)           
    {
    }
//--------------------------------------------------------------------------------------------------------------------
public void  PLAY_3D_EFFECT_SOUND(Vector3 tPostCoord) 
    {
    }
//--------------------------------------------------------------------------------------------------------------------
public void  PLAY_3D_CHARACTER_HIT_SOUND(Vector3 tPostCoord, int tTribe, int tGender, int tWeapon, int tHitSoundIndex)       
    {
    // Hit sound keyed by tribe, gender, weapon and hit index, with the same idle-source search,
    // effect-sound switch and 30-unit linear falloff as the motion sounds.
    int         i;
    String      tSoundName          = String.Empty;
    //--------------------------------------------------------------------------------------------------------
    if(null == m3D_SOUND)   return;
    //--------------------------------------------------------------------------------------------------------
    for(i=0; i<MAX_3D_SOUND_NUM; ++i)
    {
    if(null == m3D_SOUND[i])                                                                continue;
    if(null == m3D_SOUND[i].GetComponent<AudioSource>())                                    continue;
    if(true == m3D_SOUND[i].GetComponent<AudioSource>().isPlaying)                          continue;
    //--------------------------------------------------------------------------------------------------------
    try   {
            m3D_SOUND[i].GetComponent<AudioSource>().clip   = AssetLoad.HitSoundLoad(tTribe, tGender, tWeapon, tHitSoundIndex);

            if(null != m3D_SOUND[i].GetComponent<AudioSource>().clip)
            {
                if(!OptionData.Instance.OptionSetting.GetEnableEffectSound()) return;

                m3D_SOUND[i].GetComponent<AudioSource>().loop   = false;
                //---
                float       dist            = Vector3.Distance(tPostCoord, InGameManager.Instance.Players[0].GetCoord1());
                //..
                if(0.0f <= dist && dist <= POST_3D_SOUND_LENGTH)
                {
                m3D_SOUND[i].GetComponent<AudioSource>().volume = (POST_3D_SOUND_LENGTH-dist)/POST_3D_SOUND_LENGTH;
                m3D_SOUND[i].GetComponent<AudioSource>().Play();
                }
            }
        }
    catch(Exception e)
        {
        String de;
        de = e.Message;                                                     //디버깅할 곳
        }
    return;
    }
    }
//--------------------------------------------------------------------------------------------------------------------
public void  PLAY_3D_MONSTER_HIT_SOUND(GameObject tGameObject)               
    {
    }
//--------------------------------------------------------------------------------------------------------------------
public void  SET_AUTO_MOVE_INFO(bool tAUTO_MOVE_STATE, int  tAUTO_MOVE_DEST_SORT, int tAUTO_MOVE_DEST_ZONE_NUMBER, 
int tAUTO_MOVE_DEST_NPC_INDEX, float tAUTO_MOVE_DEST_COORD_X, float tAUTO_MOVE_DEST_COORD_Y, float tAUTO_MOVE_DEST_COORD_Z)
    {
    // Overwrites the whole auto-move target in one call; all seven values are stored as given with
    // no range checks.
    mAUTO_MOVE_STATE                = tAUTO_MOVE_STATE;
    mAUTO_MOVE_DEST_SORT            = tAUTO_MOVE_DEST_SORT;
    mAUTO_MOVE_DEST_ZONE_NUMBER     = tAUTO_MOVE_DEST_ZONE_NUMBER;
    mAUTO_MOVE_DEST_NPC_INDEX       = tAUTO_MOVE_DEST_NPC_INDEX;
    mAUTO_MOVE_DEST_COORD_INFO[0]   = tAUTO_MOVE_DEST_COORD_X;
    mAUTO_MOVE_DEST_COORD_INFO[1]   = tAUTO_MOVE_DEST_COORD_Y;
    mAUTO_MOVE_DEST_COORD_INFO[2]   = tAUTO_MOVE_DEST_COORD_Z;    
    }
//--------------------------------------------------------------------------------------------------------------------
public bool  CHECK_SAFE_REGION(float tX, float tZ)               
    {
    // Tests whether an X/Z point lies in any fixed axis-aligned rectangle for the current
    // mZONE_NUMBER; bounds are inclusive and height is not considered. Zones other than 1, 2 and 3
    // have no rectangles and return false.
    if(mZONE_NUMBER == 1)
    {
    if(-170.0f  <= tX && tX <= 190.0f   &&   -260.0f  <= tZ && tZ <= 150.0f)    return true;                //--- 중앙광장 
	// Rectangles may overlap, as this one does with the one above for X from 150 to 190; order
	// does not matter because any match returns true. Example: zone 1, point (200, 0) fails the
	// first test on X but falls inside this one.
	if(150.0f   <= tX && tX <= 225.0f   &&   -65.0f   <= tZ && tZ <=  65.0f)    return true;                //--- 길드영역 
	if(170.0f   <= tX && tX <= 262.5f   &&   -125.0f  <= tZ && tZ <= -95.0f)    return true;                //--- 밥집영역 
	if(-240.0f  <= tX && tX <= -145.0f  &&    55.0f   <= tZ && tZ <=  85.0f)    return true;                //--- 돈집영역 
	if(-17.5f   <= tX && tX <=  17.5f   &&   120.0f   <= tZ && tZ <= 230.0f)    return true;                //--- 변신회복영역 
    }
    if(mZONE_NUMBER == 2)
    {
    // Zone 2 example: point (0, 0) lies in this first rectangle, so the result is true.
    if(-200.0f  <= tX && tX <= 160.0f   &&   -200.0f  <= tZ && tZ <= 230.0f)    return true;                //--- 중앙광장 
	if( -35.0f  <= tX && tX <= -5.0f    &&    180.0f  <= tZ && tZ <= 262.5f)    return true;                //--- 돈집영역 
	if(-275.0f  <= tX && tX <= -145.0f  &&     70.0f  <= tZ && tZ <=  95.0f)    return true;                //--- 길드영역 
	if( 110.0f  <= tX && tX <= 235.0f   &&     70.0f  <= tZ && tZ <=  95.0f)    return true;                //--- 밥집영역 
    }
    if(mZONE_NUMBER == 3)
    {
    if(-180.0f  <= tX && tX <= 190.0f   &&   -290.0f  <= tZ && tZ <= 120.0f)    return true;                //--- 중앙광장 
    if(-220.0f  <= tX && tX <= -140.0f  &&    -12.5f  <= tZ && tZ <=  12.5f)    return true;                //--- 길드영역 
    if( -12.0f  <= tX && tX <=   12.0f  &&     80.0f  <= tZ && tZ <= 170.0f)    return true;                //--- 반신회복영역     
    if( 140.0f  <= tX && tX <= 220.0f   &&    -13.5f  <= tZ && tZ <=  12.0f)    return true;                //--- 밥집영역 
    }
    // Reached when no rectangle of the current zone contains the point, including every call while
    // the zone number is outside 1 to 3.
    return false;
    }
//============================================================================================================ STATUS 
public void OnApplicationFocus(bool focus)     {}
public void OnApplicationPause(bool pause)     {}
/// <summary>
/// Application.Quit has no effect when running inside the Unity editor.
/// </summary>
public void  QUIT()                     {Application.Quit();}
//==============================================================================여기서 부터 FIREBASE 로그 
public void         SetFirebaseLogEvent(int type, string keyCode)
{
    // Maps an integer type to a Firebase Analytics event with one integer parameter of value 1.
    // Type 0 uses a fixed event name with keyCode as the parameter name. Types 1 to 4 swap the
    // roles, using keyCode as the event name and a fixed parameter name, and any other type logs
    // nothing.
    switch (type)
    {
        case 0:
            Firebase.Analytics.FirebaseAnalytics.LogEvent("FIRST_CONNENCT", keyCode, 1);
            break;
        case 1:
            Firebase.Analytics.FirebaseAnalytics.LogEvent(keyCode, "LEVEL_ACHIEVE_COMPLETE ", 1);
            break;
        case 2:
            Firebase.Analytics.FirebaseAnalytics.LogEvent(keyCode, "FIRST_IAP_PURCHASING", 1);
            break;
        case 3:
            Firebase.Analytics.FirebaseAnalytics.LogEvent(keyCode, "RE_VISIT", 1);
            break;
        case 4:
            Firebase.Analytics.FirebaseAnalytics.LogEvent(keyCode, "IAP_PURCHASING", 1);
            break;
    }
}
//==============================================================================
}
