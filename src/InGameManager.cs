/*
 * Runs the in-game scene. Awake loads the zone map and its waypoint CSV files into the shared
 * global object, then builds fixed pools of player, NPC, monster, item, effect and bullet actors
 * and the battle HUD pools; Start connects to the zone server and sends the zone entry request.
 * Server packets arrive through the R_* methods, which fill or free pool slots keyed by server
 * object index and unique number, and R_ZONE_2_OK finishes entry by putting the local player in
 * slot 0, building the UI and input bindings and restoring saved toggles. Update drives every live
 * actor each frame, keeps or replaces the selection held in the TargetForActorObject* fields, and
 * hides actors the camera sits inside. Portal effects are tracked in portalDataList and recoloured
 * from guard counts, player level, tribe and battle states, while the CHECK_* methods hold the
 * zone and attack rules that targeting relies on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

/// <summary>
/// Scene singleton. Instance is assigned in Awake, so it stays at its previous value until this
/// object's Awake has run, and packet handlers such as R_ZONE_2_OK reach the pools and the
/// targeting state through it.
/// </summary>
public class InGameManager : MonoBehaviour	//	SingleTon
{
	private static InGameManager	mInstance = null;

	public static InGameManager Instance
	{
		get { return mInstance; }
	}

    #region LOAD WAY POINT INFO
    /// <summary>
    /// Whole text of the CSV being parsed and the read position in it. GET_ONE_VALUE_FORM_CSV
    /// advances the position, and each loader resets both before it starts, so only one file is
    /// parsed at a time and the two loaders must not interleave.
    /// </summary>
    private string mCSV_STRING_TOTAL_DATA = "";
    private int mCSV_STRING_TOTAL_DATA_INDEX = 0;

    /// <summary>
    /// Last cell read by GET_ONE_VALUE_FORM_CSV; the loaders read it straight after each call,
    /// before the next call overwrites it.
    /// </summary>
    private string mCSV_STRING_ONE_DATA = "";
    private int mCSV_STRING_ONE_DATA_INDEX = 0;

    /// <summary>
    /// Reads the next cell into mCSV_STRING_ONE_DATA. It returns 0 when a cell ends at a comma, at
    /// a CRLF pair or at the end of the text, 1 when a CR is not followed by LF, and 2 at a NUL
    /// character or at the end of the text with nothing read. Example: with the text "1.5,2\r\n7",
    /// three calls give "1.5" (0), "2" (0, CRLF consumed) and "7" (0, end reached), and a fourth
    /// call returns 2. Quotes get no special handling, so a comma inside quotes still splits the
    /// cell.
    /// </summary>
    private int GET_ONE_VALUE_FORM_CSV()
    {
        StringBuilder sb = new StringBuilder();

        // Nothing is left to read, so end of data is reported and the previous cell text is left
        // in place.
        if (mCSV_STRING_TOTAL_DATA_INDEX >= mCSV_STRING_TOTAL_DATA.Length)
        {
            return (2);
        }

        sb.Length = 0;
        while (true)
        {
            if (mCSV_STRING_TOTAL_DATA_INDEX >= mCSV_STRING_TOTAL_DATA.Length)
            {
                // End of text with an empty buffer means the last separator was already consumed,
                // so a trailing comma or CRLF produces no extra empty cell.
                if (sb.Length == 0)
                {
                    return (2);
                }

                mCSV_STRING_ONE_DATA = sb.ToString();
                mCSV_STRING_ONE_DATA_INDEX = 0;

                break;
            }

            // A NUL character stops parsing outright, and whatever was collected for the current
            // cell is discarded.
            if (mCSV_STRING_TOTAL_DATA[mCSV_STRING_TOTAL_DATA_INDEX] == 0x00)
            {
                return (2);
            }

            // Two commas in a row return 0 with an empty string; the weight loader relies on being
            // able to skip such cells.
            if (mCSV_STRING_TOTAL_DATA[mCSV_STRING_TOTAL_DATA_INDEX] == ',')
            {
                mCSV_STRING_ONE_DATA = sb.ToString();
                mCSV_STRING_ONE_DATA_INDEX = 0;

                mCSV_STRING_TOTAL_DATA_INDEX++;

                break;
            }
            else if (mCSV_STRING_TOTAL_DATA[mCSV_STRING_TOTAL_DATA_INDEX] == '\r')
            {
                mCSV_STRING_ONE_DATA = sb.ToString();
                mCSV_STRING_ONE_DATA_INDEX = 0;

                mCSV_STRING_TOTAL_DATA_INDEX++;
                if (mCSV_STRING_TOTAL_DATA_INDEX >= mCSV_STRING_TOTAL_DATA.Length || mCSV_STRING_TOTAL_DATA[mCSV_STRING_TOTAL_DATA_INDEX] != '\n')
                {
                    return (1);
                }

                mCSV_STRING_TOTAL_DATA_INDEX++;

                break;
            }

            sb.Append(mCSV_STRING_TOTAL_DATA[mCSV_STRING_TOTAL_DATA_INDEX]);
            mCSV_STRING_TOTAL_DATA_INDEX++;
        }

        return (0);
    }

    /// <summary>
    /// Fills rows of mWAY_POINT_INFO with the first three numbers of each four-cell record from the
    /// zone's guide CSV, and counts the rows in mWAY_POINT_INFO_NUM. It returns true when the file
    /// is missing or loading throws, leaving the count at 0. It returns false only for a header
    /// shorter than four cells or a broken record, and Awake stops building the scene on false.
    /// </summary>
    public bool LOAD_WAY_POINT_INFO_FROM_CSV()
    {
        StringBuilder ZONE_SB = new StringBuilder();
        TextAsset ta = null;
        int tResult;
        int i;

        S01_GLOBAL_OBJECT G = S01_GLOBAL_OBJECT.Instance;

        // The count is reset first, so a missing file leaves zero waypoints rather than the
        // previous zone's count.
        G.mWAY_POINT_INFO_NUM = 0;

        try
        {
            // The asset path depends on the load mode: bundle mode uses the bare name, and folder
            // mode adds the GUIDE/ prefix. Zone 7, for example, gives "Z007_GUIDE" or
            // "GUIDE/Z007_GUIDE".
            if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
            {
                ZONE_SB.Length = 0;
                ZONE_SB.AppendFormat("Z{0:D3}_GUIDE", S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);
            }
            else
            {
                ZONE_SB.Length = 0;
                ZONE_SB.AppendFormat("GUIDE/Z{0:D3}_GUIDE", S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);
            }
            // A null asset or an exception from CSVLoad is treated as "this zone has no guide
            // data", not as an error.
            ta = AssetLoad.CSVLoad(ZONE_SB.ToString());
            if (ta == null)
            {
                return true;
            }
        }
        catch (Exception e)
        {
            return true;
        }

        // The shared cursor is reset because the previous parse may have left it anywhere in
        // another file's text.
        mCSV_STRING_TOTAL_DATA = ta.ToString();
        mCSV_STRING_TOTAL_DATA_INDEX = 0;

        mCSV_STRING_ONE_DATA = "";
        mCSV_STRING_ONE_DATA_INDEX = 0;

        // The first four cells are read and thrown away as a header. If fewer than four can be
        // read, the whole load fails.
        for (i = 0; i < 4; i++)
        {
            tResult = GET_ONE_VALUE_FORM_CSV();
            if (tResult != 0)
            {
                break;
            }
        }
        if (i < 4)
        {
            return false;
        }

        // Each pass reads one record of four cells: three numbers stored in columns 0 to 2, and a
        // fourth cell that is read but not stored. Example: the row "10.5,0,-3,1" sets
        // mWAY_POINT_INFO[n,0..2] to 10.5, 0 and -3.
        while (true)
        {
            tResult = GET_ONE_VALUE_FORM_CSV();
            // Code 2 at the start of a record is the normal end of the file. A lone CR at that
            // point fails the load instead.
            if (tResult == 2)
            {
                break;
            }
            else if (tResult == 1)
            {
                return false;
            }

            // Reading stops after 498 records and leaves any later rows unread. The check comes
            // after the record's first cell is consumed, so that cell is read but not stored.
            if (S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM >= 498)
            {
                break;
            }

            // Values are parsed with the invariant culture, so '.' is always the decimal separator.
            // Text that is not a number throws, and it is not inside the try block.
            S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM, 0] = Convert.ToSingle(mCSV_STRING_ONE_DATA, CultureInfo.InvariantCulture);

            // The remaining cells of a record must all be present. An end of data or a lone CR
            // inside a record fails the load, and the partial record is not counted.
            tResult = GET_ONE_VALUE_FORM_CSV();
            if (tResult != 0)
            {
                return false;
            }
            S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM, 1] = Convert.ToSingle(mCSV_STRING_ONE_DATA, CultureInfo.InvariantCulture);

            tResult = GET_ONE_VALUE_FORM_CSV();
            if (tResult != 0)
            {
                return false;
            }
            S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM, 2] = Convert.ToSingle(mCSV_STRING_ONE_DATA, CultureInfo.InvariantCulture);

            tResult = GET_ONE_VALUE_FORM_CSV();
            if (tResult != 0)
            {
                return false;
            }

            // Only a complete record raises the count. The count is both the next row to fill and
            // the number of waypoints other code sees.
            S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM++;
        }

        return true;
    }

    /// <summary>
    /// Fills mWAY_WEIGHT_INFO as a square table with one row and one column per waypoint, reading
    /// the zone's waypointData CSV in row-major order. It needs LOAD_WAY_POINT_INFO_FROM_CSV to run
    /// first, because that count sets the table size; with a count of 0 the loop body never runs. A
    /// missing file or a load exception returns true.
    /// </summary>
    public bool LOAD_WAY_POINT_DATA_FROM_CSV()
    {
        TextAsset ta = null;
        int i;
        int j;

        try
        {
            // The zone number is joined without padding, so zone 7 gives "waypointData_7", unlike
            // the three-digit guide file name.
            ta = AssetLoad.CSVLoad("waypointData_" + S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);
            if (ta == null)
            {
                return true;
            }
        }
        catch (Exception e)
        {
            return true;
        }

        mCSV_STRING_TOTAL_DATA = ta.ToString();
        mCSV_STRING_TOTAL_DATA_INDEX = 0;

        mCSV_STRING_ONE_DATA = "";
        mCSV_STRING_ONE_DATA_INDEX = 0;

        i = 0;
        j = 0;
        // i is the row and j the column. When a row is full (j equals the waypoint count), the
        // column wraps to 0 and the row advances before the next cell is read. With 3 waypoints,
        // cells 1 to 3 fill row 0, cells 4 to 6 fill row 1, and so on.
        while (i < S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM)
        {
            if (j == S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM)
            {
                j = 0;
                i++;
            }

            // The loop stops at end of data, so a short or empty file cannot keep it waiting.
            // Otherwise progress depends only on non-empty cells being read.
            if (GET_ONE_VALUE_FORM_CSV() == 2)
            {
                break;
            }
            // Empty cells, such as those between two commas, are skipped without advancing the
            // column, so they do not shift later values.
            if (string.IsNullOrEmpty(mCSV_STRING_ONE_DATA) == true)
            {
                continue;
            }
            S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[i, j] = Convert.ToSingle(mCSV_STRING_ONE_DATA, CultureInfo.InvariantCulture);
            j++;
        }

        return true;
    }
    #endregion

	#region OBJECT
	/// <summary>
	/// Root of the zone map loaded in Awake. It carries the S13_MAP_OBJECT component that Update
	/// drives every frame and that supplies the terrain size and tree shadows.
	/// </summary>
	public GameObject MapObject;
	#endregion

	#region OBJECT - ACTOR
	/// <summary>
	/// Fixed-size actor pools built in Awake: 300 players, 100 NPCs, 300 monsters and 100 items. A
	/// slot is in use while its mValidState is true. Slot 0 of Players is always the local player.
	/// </summary>
	public PlayerActor[] Players;
	public NPCActor[] Npcs;
	public EnemyActor[] Enemys;
	public ItemActor[] Items;
	#endregion

	#region OBJECT - EFFECT
	/// <summary>
	/// Pools of 100 bullets and 100 effects. A slot whose mValidState is false is free for the
	/// CREATE_* methods.
	/// </summary>
	public BulletObject[] Bullets;
	public EffectObject[] Effects;
	#endregion

	#region OBJECT - HUD
	/// <summary>
	/// HUD pools filled by the loadBattle* methods: the damage pool holds twice MAX_BATTLE_HUD_CNT
	/// entries and each other pool MAX_BATTLE_HUD_CNT. An entry stays null when its prefab failed
	/// to load, and every user skips null entries.
	/// </summary>
	public HudObject[] BattleDmgHuds;
	public HudObject[] BattleHitHuds;
	public HudObject[] BattleExpHuds;
	public HudObject[] BattleEffectHuds;
	#endregion

	#region OBJECT - CAMERA
	/// <summary>
	/// Camera used for the per-frame camera update, collision hiding and target facing; R_ZONE_2_OK
	/// replaces it with Camera.main.
	/// </summary>
	public Camera MainCamera;
	public CharacterCam CharacterCam;
	#endregion

	#region GLOBAL VALUE - PORTAL_DATA
	/// <summary>
	/// Portal table rows for the current zone, copied by loadPortalData. SetGuardAroundPortal looks
	/// up a portal here the first time the server reports it.
	/// </summary>
	public PORTAL_DATA[] PORTAL;
	#endregion

	#region SCENE - AUTO_COMBAT
	/// <summary>
	/// True while auto combat runs. It changes which targets may be chosen and kept, and each
	/// toggle saves it in the IsAutoState preference.
	/// </summary>
	public bool mAUTO_COMBAT_STATE;
	#endregion

	#region SCENE - FAST_RUN
	/// <summary>
	/// Fast-run toggle, flipped by the run skill in On_ACTIVE_SKILL and mirrored in the IsRunState
	/// preference.
	/// </summary>
	public bool mFAST_RUN_STATE;
	#endregion

	#region INPUT MANAGER
	/// <summary>
	/// Created in R_ZONE_2_OK, so it is null until zone entry completes.
	/// </summary>
	private InputManager inputManager;
	#endregion

	#region BATTLE HUD

	private int currDamageHudIndex;
	private int currExpHudIndex;
	private int currEffectHudIndex;

	#endregion

	#region IN-GAME ENVIRONMENT
	/// <summary>
	/// Loading overlay shown from Awake and hidden once R_ZONE_2_OK has set up the zone.
	/// </summary>
	public UITexture DelayForTexture;
	#endregion

	/// <summary>
	/// Terrain size read from the map in R_ZONE_2_OK and passed to the minimap.
	/// </summary>
	public Vector3 CurrZoneTerrainSize;
	/// <summary>
	/// Pick marker created in Awake. AttachPickEffect moves it onto the current selection or, with
	/// zeros and null, removes it.
	/// </summary>
	public PickEffect EffPick;

	public DateTime StartPacketTime;
	public DateTime EndPacketTime;

	/// <summary>
	/// Portals the server has reported, each with its shown effect and its last guard count.
	/// loadPortalData clears the list, and entries are found by the portal table index.
	/// </summary>
	private List<PortalInfo> portalDataList = new List<PortalInfo>();
	/// <summary>
	/// obj is the portal effect currently shown, or null when none is shown. remainGuardCount is
	/// the last guard count received, which the portal recolouring methods reuse later.
	/// </summary>
	public class PortalInfo
	{
		public PORTAL_DATA data;
		public GameObject obj;
		public int remainGuardCount;
	}

	/// <summary>
	/// Real-time timestamp of the previous Update, used to work out each frame's delta.
	/// </summary>
	private float deltaT;

	/// <summary>
	/// The current selection. Sort, server object index and unique number identify the object, and
	/// the client index is its slot in the matching pool. Sort 1 is a player, as Update and
	/// INITIALIZE_CURR_SET_TARGET test directly, and INITIALIZE_CURR_SET_TARGET sets all four
	/// fields to 0 for "no target".
	/// </summary>
	public int TargetForActorObjectSort;
	public int TargetForActorObjectIndex;
	public int TargetForActorObjectUniqNumber;
	public int TargetForActorObjectClientIndex;
	/// <summary>
	/// Time accumulated while an auto-combat target lies dead. findCurrSetTarget compares it with
	/// BATTLE_AUTO_COMBAT_DELAY.
	/// </summary>
	private float delayT;

	#region In-Game Data Value
	/// <summary>
	/// Cached in Awake before any other step, since setOptionData and the map setup read them.
	/// </summary>
	S01_GLOBAL_OBJECT global;
	S03_DATA_OBJECT dataObject;
	#endregion

	public enum PVPMODE
	{
		PEACE = 0,
		CAO = 4,
	};

	/// <summary>
	/// Set in R_ZONE_2_OK from the local player's outlaw state: 0 gives PEACE and any other value
	/// CAO. In CAO mode the auto-combat toggle can only turn auto combat off.
	/// </summary>
	public PVPMODE pvpMode;

	/// <summary>
	/// When true, the auto-combat toggle always turns auto combat off, whatever the pvp mode.
	/// </summary>
	public bool IsCao;

	/// <summary>
	/// Builds the scene in a fixed order: map, waypoint files, the six actor pools, the HUD pools,
	/// then target and cache resets. Any failed step or caught exception returns at once and leaves
	/// every later step undone, including the HUD pools and the manager initialisation at the end.
	/// </summary>
	private void Awake()
	{
		global = S01_GLOBAL_OBJECT.Instance;
		dataObject = S03_DATA_OBJECT.Instance;

		// Marks when zone entry began, just before the location request goes out.
		StartPacketTime = DateTime.Now;
		S02_NETWORK_OBJECT.Instance.GetLocateInfo();

		// The overlay shows the loading texture held by the global object and stays up until
		// R_ZONE_2_OK hides it.
		if (null != DelayForTexture)
		{
			DelayForTexture.mainTexture = global.loadingTexture;
			setActiveDelayForTexture (true);
		}

		int i;
		GameObject obj = null;
		StringBuilder sb = new StringBuilder ();
		Vector3 v3StartPosition = Vector3.zero;
		Vector3 v3LocalPosition = Vector3.zero;

		// Instance is set before setOptionData and the pool building, so anything they call can
		// already reach this manager.
		mInstance    = this;
		setOptionData ();

		// The pick effect has to exist before INITIALIZE_CURR_SET_TARGET at the end of Awake,
		// which calls AttachPickEffect on it.
		EffPick = new PickEffect();

		#region LOAD MAP_OBJECT
		try {
			// A failed map load ends Awake before any actor pool exists. The map object is named
			// from the three-digit zone number, so zone 12 gives "Z012".
			MapObject = AssetLoad.CreateZoneLoad(global.mZONE_NUMBER);
			if (MapObject == null) {
				return;
			}

			sb.Length = 0;
			sb.AppendFormat ("Z{0:D3}", global.mZONE_NUMBER);
			MapObject.name = sb.ToString ();

			// A null AddComponent ends setup. Otherwise the new map component is initialised with
			// the zone number.
			if (MapObject.AddComponent<S13_MAP_OBJECT> () == null) {
				return;
			}

			(MapObject.GetComponent<S13_MAP_OBJECT> ()).Init (global.mZONE_NUMBER);
		} catch (Exception e) {
			return;
		}

		// Raid zones skip both waypoint files. Elsewhere, a malformed guide file makes the loader
		// return false and ends Awake here.
		if (UtilitySetting.IsCurrRaidZoneNumber (global.mZONE_NUMBER) == false) {
			if (LOAD_WAY_POINT_INFO_FROM_CSV () == false) {
				return;
			}

			if (LOAD_WAY_POINT_DATA_FROM_CSV () == false) {
				return;
			}
		}

		#endregion

		#region LOAD AVATAR_OBJECT
		try {
			// Player pool: 300 prefab instances placed under one AVATAR_OBJECT root and named
			// AVATAR_OBJECT_001 to AVATAR_OBJECT_300 (slot i gets i + 1).
			Players = new PlayerActor[300];
			if (Players == null) {
				return;
			}

			for (i = 0; i < 300; i++) {
				Players [i] = null;
			}

			// Each pool root sits unparented at the origin with no rotation, so a member's local
			// position equals its world position. That is why Update can place actors through
			// localPosition.
			GameObject objAvatarObject = new GameObject ("AVATAR_OBJECT");
			Transform trAvatarObject = objAvatarObject.transform;

			trAvatarObject.parent = null;
			trAvatarObject.localPosition = Vector3.zero;
			trAvatarObject.localRotation = Quaternion.identity;

			for (i = 0; i < 300; i++) {
				// The prefab is loaded and instantiated on every pass. A null instance ends Awake
				// with only the slots before it filled.
				obj = Instantiate (Resources.Load ("Actors/PlayerActor")) as GameObject;
                if (obj == null) {
					return;
				}

				Transform tr = obj.transform;
				tr.parent = trAvatarObject;
				tr.localPosition = Vector3.zero;
				tr.localRotation = Quaternion.identity;

				Players[i] = obj.GetComponent<PlayerActor> ();

				sb.Length = 0;
				sb.AppendFormat ("AVATAR_OBJECT_{0:D3}", (i + 1));
				Players [i].name = sb.ToString ();

				// 클라이언트 0번 유저(자신)만 카메라 충돌 처리. 나머지 캐릭터들은 다 OFF시켜야 한다.
				if (i == 0) {
					Players [i].gameObject.layer = 12;
				} else {
					Players [i].gameObject.layer = 0;
				}

				if (i == 0) {
					// 클라이언트 0번 유저(자신)만 AudioListener 부착
					if (Players [i].gameObject.AddComponent<AudioListener> () == null) {
						return;
					}

					// The main camera's own listener is destroyed, so the local player's listener
					// is the only one left in the scene.
					if (Camera.main.GetComponent<AudioListener> () != null) {
						Destroy (Camera.main.GetComponent<AudioListener> ());
					}
				}

				// Initialize runs after parenting and naming. A false result ends Awake with the
				// remaining slots still null.
				if (Players [i].Initialize () == false) {
					return;
				}
			}
		} catch (Exception e) {
			return;
		}
		#endregion

		#region LOAD NPC_OBJECT
		try {
			// The NPC, monster, item, effect and bullet pools follow the same pattern as the
			// players: a fixed count, one root object, 1-based three-digit names and Initialize on
			// each member.
			Npcs = new NPCActor[100];
			if (Npcs == null) {
				return;
			}

			for (i = 0; i < 100; i++) {
				Npcs [i] = null;
			}

			GameObject objNPCObject = new GameObject ("NPC_OBJECT");
			Transform trNPCObject = objNPCObject.transform;

			trNPCObject.parent = null;
			trNPCObject.localPosition = Vector3.zero;
			trNPCObject.localRotation = Quaternion.identity;

			for (i = 0; i < 100; i++) {
				obj = Instantiate (Resources.Load ("Actors/NPCActor")) as GameObject;
                if (obj == null) {
					return;
				}

				Transform tr = obj.transform;
				tr.parent = trNPCObject;
				tr.localPosition = Vector3.zero;
				tr.localRotation = Quaternion.identity;

				Npcs [i] = obj.GetComponent<NPCActor> ();

				sb.Length = 0;
				sb.AppendFormat ("NPC_OBJECT_{0:D3}", (i + 1));
				Npcs [i].name = sb.ToString ();

				if (Npcs [i].Initialize () == false) {
					return;
				}
			}
		} catch (Exception e) {
			return;
		}
		#endregion

		#region LOAD MONSTER_OBJECT
		try {
			Enemys = new EnemyActor[300];
			if (Enemys == null) {
				return;
			}

			for (i = 0; i < 300; i++) {
				Enemys [i] = null;
			}

			GameObject objMonsterObject = new GameObject ("MONSTER_OBJECT");
			Transform trMonsterObject = objMonsterObject.transform;

			trMonsterObject.parent = null;
			trMonsterObject.localPosition = Vector3.zero;
			trMonsterObject.localRotation = Quaternion.identity;

			for (i = 0; i < 300; i++) {
				obj = Instantiate (Resources.Load ("Actors/EnemyActor")) as GameObject;
                if (obj == null) {
					return;
				}

				Transform tr = obj.transform;
				tr.parent = trMonsterObject;
				tr.localPosition = Vector3.zero;
				tr.localRotation = Quaternion.identity;

				Enemys [i] = obj.GetComponent<EnemyActor> ();

				sb.Length = 0;
				sb.AppendFormat ("MONSTER_OBJECT_{0:D3}", (i + 1));
				Enemys [i].name = sb.ToString ();

				if (Enemys [i].Initialize () == false) {
					return;
				}
			}
		} catch (Exception e) {
			return;
		}
		#endregion

		#region LOAD ITEM_OBJECT
		try {
			Items = new ItemActor[100];
			if (Items == null) {
				return;
			}

			for (i = 0; i < 100; i++) {
				Items [i] = null;
			}

			GameObject objItemObject = new GameObject ("ITEM_OBJECT");
			Transform trItemObject = objItemObject.transform;

			trItemObject.parent = null;
			trItemObject.localPosition = Vector3.zero;
			trItemObject.localRotation = Quaternion.identity;

			for (i = 0; i < 100; i++) {
				obj = Instantiate (Resources.Load ("Actors/ItemActor")) as GameObject;
                if (obj == null) {
					return;
				}

				Transform tr = obj.transform;
				tr.parent = trItemObject;
				tr.localPosition = Vector3.zero;
				tr.localRotation = Quaternion.identity;

				Items [i] = obj.GetComponent<ItemActor> ();

				sb.Length = 0;
				sb.AppendFormat ("ITEM_OBJECT_{0:D3}", (i + 1));
				Items [i].name = sb.ToString ();

				if (Items [i].Initialize () == false) {
					return;
				}
			}
		} catch (Exception e) {
			return;
		}
		#endregion

		#region LOAD EFFECT_OBJECT
		try {
			Effects = new EffectObject[100];
			if (Effects == null) {
				return;
			}

			for (i = 0; i < 100; i++) {
				Effects [i] = null;
			}

			GameObject objEffectObject = new GameObject ("EFFECT_OBJECT");
			Transform trEffectObject = objEffectObject.transform;

			trEffectObject.parent = null;
			trEffectObject.localPosition = Vector3.zero;
			trEffectObject.localRotation = Quaternion.identity;

			for (i = 0; i < 100; i++) {
				obj = Instantiate (Resources.Load ("Actors/EffectObject")) as GameObject;
                if (obj == null) {
					return;
				}

				Transform tr = obj.transform;
				tr.parent = trEffectObject;
				tr.localPosition = Vector3.zero;
				tr.localRotation = Quaternion.identity;

				Effects [i] = obj.GetComponent<EffectObject> ();

				sb.Length = 0;
				sb.AppendFormat ("EFFECT_OBJECT_{0:D3}", (i + 1));
				Effects [i].name = sb.ToString ();

				if (Effects [i].Initialize () == false) {
					return;
				}
			}
		} catch (Exception e) {
			return;
		}
		#endregion

		#region LOAD BULLET_OBJECT
		try {
			Bullets = new BulletObject[100];
			if (Bullets == null) {
				return;
			}

			for (i = 0; i < 100; i++) {
				Bullets [i] = null;
			}

			GameObject objBulletObject = new GameObject ("BULLET_OBJECT");
			Transform trBulletObject = objBulletObject.transform;

			trBulletObject.parent = null;
			trBulletObject.localPosition = Vector3.zero;
			trBulletObject.localRotation = Quaternion.identity;

			for (i = 0; i < 100; i++) {
				obj = Instantiate (Resources.Load ("Actors/BulletObject")) as GameObject;
                if (obj == null) {
					return;
				}

				Transform tr = obj.transform;
				tr.parent = trBulletObject;
				tr.localPosition = Vector3.zero;
				tr.localRotation = Quaternion.identity;

				Bullets [i] = obj.GetComponent<BulletObject> ();

				sb.Length = 0;
				sb.AppendFormat ("BULLET_OBJECT_{0:D3}", (i + 1));
				Bullets [i].name = sb.ToString ();

				if (Bullets [i].Initialize () == false) {
					return;
				}
			}
		} catch (Exception e) {
			return;
		}
		#endregion

		// HUD pools are built once all actor pools exist. They are parented under UIController's
		// ActorHudRoot, so that controller must already exist.
		loadBattleEffects();
		loadBattleHuds ();
		loadBattleHitHuds ();
		loadBattleExpHuds ();

		// Records this scene's number in the global object.
		global.mPRESENT_SCENE_NUMBER = 7;
		// deltaT starts at 0, but Update does nothing until Players[0] is valid, and R_ZONE_2_OK
		// sets deltaT to the current time when it sets that slot up.
		deltaT = 0f;

		INITIALIZE_CURR_SET_TARGET ();

		// The load, cache and object-pool managers are initialised last, after every actor pool
		// exists.
		PCLoadManager.ExplicitInit ();
		PCCacheManager.ExplicitInit ();
		InGameObjPool.ExplicitInit ();
	}

	/// <summary>
	/// Connects to the zone server, then sends the zone entry request with the global G_ID. The
	/// retry loop does not yield, so Start returns only after a connection or once 60 seconds of
	/// real time have passed. Either failure closes the connection, stops background music, shows
	/// message 537 and loads the login scene.
	/// </summary>
	private void Start()
	{
		float ttime;

		ttime = Time.realtimeSinceStartup;

		while (true) {
			// A nonzero result from Connect is a failed attempt and is retried at once.
			if (S02_NETWORK_OBJECT.Instance.Connect(global.mZONE_IP, global.mZONE_PORT) != 0)
			{
				// Elapsed time is measured from the first attempt, so a server that keeps refusing
				// ends the loop just after 60 seconds.
				if (Time.realtimeSinceStartup - ttime > 60f) {
					S02_NETWORK_OBJECT.Instance.Close();

					if (null != global) {
						global.STOP_BGM_SOUND();
					}

					global.SHOW_MESSAGE_1(dataObject.GET_MESSAGE(537));
					SceneManager.LoadScene("M02_LOGIN");

					return;
				}
				continue;
			}
			break;
		}

		// The entry request failing is handled exactly like a connection timeout.
		if (S02_NETWORK_OBJECT.Instance.T_ZONE_2(global.mG_ID) == false) {
			S02_NETWORK_OBJECT.Instance.Close();

			if (null != global) {
				global.STOP_BGM_SOUND();
			}

			global.SHOW_MESSAGE_1(dataObject.GET_MESSAGE(537));
			SceneManager.LoadScene("M02_LOGIN");

			return;
		}
	}

    // Update is called once per frame
    void Update()
    {
		// The whole frame is skipped until slot 0 holds a valid local player, so no pool is driven
		// while the zone is still being entered.
		if (Players == null || Players [0] == null || Players [0].mValidState == false) {
			return;
		}

        int i;
		float deltaTime;

        // The delta is real time since the previous frame and ignores Time.timeScale. For example,
        // frames at 10.00 s and 10.02 s give 0.02.
        deltaTime = Time.realtimeSinceStartup - deltaT;
        deltaT = Time.realtimeSinceStartup;

		// The selection is refreshed before the map or any actor runs its logic this frame.
		findCurrSetTarget ();

		// Map logic runs before any actor logic, using the same real-time delta.
		MapObject.GetComponent<S13_MAP_OBJECT>().Logic(deltaTime);

        #region AVATAR_OBJECT LOGIC
        // Each live player runs its logic, and then its transform is set from the action info's
        // coordinates and facing, so the action info is the source of truth for position.
        for (i = 0; i < 300; i++)
        {
			if (Players [i].mValidState == false) {
                continue;
            }

			// While a player is selected, every other player's lock-on icon is hidden. The
			// selected player's name turns grey in the actor info panel once its life value
			// reaches 0.
			if (TargetForActorObjectSort == 1 && TargetForActorObjectClientIndex != -1) {
				if (i != TargetForActorObjectClientIndex) {
					if (Players [i].IsActiveLockOnIcon () == true) {
						Players [i].SetActiveLockOnIcon (false);
					}
				} else {
					if (Players [i].AvatarInfo.mLifeInfo [1] <= 0) {
						if (null != UIInGame.Instance && null != UIInGame.Instance.UIActorInfo) {
							UIInGame.Instance.UIActorInfo.SetUpdate_ActorNameInfo (Players [i].AvatarInfo.mAvatarName, Color.gray);
						}
					}
				}
			}

            Players[i].Logic(deltaTime);

            Players[i].transform.localPosition = new Vector3(Players[i].AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
                                                             Players[i].AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
                                                             Players[i].AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
            // mFront is used as a yaw in degrees about the y axis, since Quaternion.Euler takes
            // degrees.
            Players[i].transform.localRotation = Quaternion.Euler(new Vector3(0.0f, Players[i].AvatarInfo.mG_ACTION_INFO.mFront, 0.0f));
        }
        #endregion

        #region NPC_OBJECT LOGIC
        for (i = 0; i < 100; i++)
        {
			if (Npcs [i].mValidState == false) {
                continue;
            }

			// NPCs more than 100 units from the local player are neither updated nor drawn, and
			// never cast shadows. Nearer NPCs cast shadows only within
			// MAX_DISTANCE_SHOW_ENABLE_REACH, and only when the shadow option is on.
			if (Vector3.Distance(Players[0].GetCoord1(), Npcs[i].GetCoord1()) < 100f)
			{
				if (Vector3.Distance (Players [0].GetCoord1 (), Npcs [i].GetCoord1 ()) < UtilitySetting.MAX_DISTANCE_SHOW_ENABLE_REACH) {
					Npcs [i].ResetShadowCastState (OptionData.Instance.OptionSetting.GetEnableShadow () ? true : false);
				} else {
					Npcs [i].ResetShadowCastState (false);
				}

                Npcs[i].Logic(deltaTime);

                setActiveRenders(UtilitySetting.RENDER_TYPE.NPC, i, true);
			} else {
				Npcs [i].ResetShadowCastState (false);

                setActiveRenders(UtilitySetting.RENDER_TYPE.NPC, i, false);
			}
        }
        #endregion

        #region MONSTER_OBJECT LOGIC
        for (i = 0; i < 300; i++)
        {
			if (Enemys [i].mValidState == false) {
                continue;
            }

            Enemys[i].Logic(deltaTime);

            // Monsters are placed from their action info in the same way as players.
            Enemys[i].transform.localPosition = new Vector3(Enemys[i].MonsterInfo.mG_ACTION_INFO.mCoord_1[0],
                                                            Enemys[i].MonsterInfo.mG_ACTION_INFO.mCoord_1[1],
                                                            Enemys[i].MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
            Enemys[i].transform.localRotation = Quaternion.Euler(new Vector3(0.0f, Enemys[i].MonsterInfo.mG_ACTION_INFO.mFront, 0.0f));

			if (null != UIInGame.Instance) {
				// Guard monsters skip the shadow and minimap handling below, after already being
				// updated and placed above. The whole block is skipped while UIInGame is absent.
				if (dataObject.CHECK_GUARD_MONSTER (Enemys [i].MonsterInfo.mIndex) == true) {
					continue;
				}

				float dist = Vector3.Distance(Players[0].GetCoord1(), Enemys[i].GetCoord1());
				if (dist < UtilitySetting.MAX_DISTANCE_SHOW_ENABLE_REACH) {
					Enemys [i].ResetShadowCastState (OptionData.Instance.OptionSetting.GetEnableShadow () ? true : false);
				} else {
					Enemys [i].ResetShadowCastState (false);
				}

				// Monsters within 100 units have a minimap point keyed by their pool slot. When
				// GetEmptyEnemyPoint returns false the point is activated; otherwise its position
				// is updated.
				if (dist < 100f) {
					if (UIInGame.Instance.UIMiniMap.GetEmptyEnemyPoint (i) == false) {
						UIInGame.Instance.UIMiniMap.SetActiveEnemyPoint (i);
					} else {
						UIInGame.Instance.UIMiniMap.UpdateEnemyPoint (i, Enemys [i].GetCoord1());
					}
				}
			}
        }
        #endregion

		#region BULLET_OBJECT LOGIC
		// Bullets and effects are switched off in the same frame their logic marks them invalid,
		// which returns the slot to the free pool for the CREATE_* methods.
		for (i = 0; i < 100; i++)
		{
			if (Bullets [i].mValidState == false) {
				continue;
			}

			Bullets [i].Logic (deltaTime);

			if (Bullets [i].mValidState == false) {
				Bullets [i].Off ();
			}
		}
		#endregion

		#region EFFECT_OBJECT LOGIC
		for (i = 0; i < 100; i++)
		{
			if (Effects [i].mValidState == false) {
				continue;
			}

			Effects [i].Logic (deltaTime);

			if (Effects [i].mValidState == false) {
				Effects [i].Off ();
			}
		}
		#endregion

		// The camera updates only while its object is active in the hierarchy; collision hiding
		// runs every frame regardless.
		if (MainCamera.gameObject.activeInHierarchy) {
			MainCamera.GetComponent<S12_CAMERA_OBJECT> ().UPDATE_FOR_LOGIC ();
		}
		isCameraCollision ();

		// The channel-change timer counts down by frame time scaled by GLOBAL_DELTA_T, and is
		// snapped to exactly 0 on the frame after it goes negative. With 0.05 left and a scaled
		// step of 0.1 it reads -0.05, and the next frame sets it to 0.
		if (UtilitySetting.DELTA_CHANNEL_CHANGE_T > 0.0f) {
			UtilitySetting.DELTA_CHANNEL_CHANGE_T -= (Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T);
		} else if (UtilitySetting.DELTA_CHANNEL_CHANGE_T != 0.0f) {
			UtilitySetting.DELTA_CHANNEL_CHANGE_T = 0.0f;
		}

		// A size of 0 or more marks a pending purchase. The request is sent every frame until
		// T_BUY_GOLD_MONEY returns true; then -1 and empty strings clear it so it is not sent
		// again.
		if (global.mBUY_GOLD_MONEY_SIZE >= 0) {
			if (S02_NETWORK_OBJECT.Instance.T_BUY_GOLD_MONEY(global.mBUY_GOLD_MONEY_SIZE, global.mBUY_PRODUCT_ID, global.mBUY_PURCHASE_TOKEN) == true) {
				global.mBUY_GOLD_MONEY_SIZE = -1;
				global.mBUY_PRODUCT_ID = string.Empty;
				global.mBUY_PURCHASE_TOKEN = string.Empty;
			}
		}
	}

	#region SETTING MANAGE
	/// <summary>
	/// Copies the current avatar's saved community and auto-hunt settings into OptionData.
	/// Community entry 0 is passed through as is, and entries 1 to 6 become true only when equal to
	/// 1. A null community array returns early, and then the auto-hunt settings are not copied
	/// either.
	/// </summary>
	private void setOptionData()
	{
        if (global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo == null)
        {
            return;
        }

        OptionData.Instance.OptionSetting.SetEnableWisperRequest(global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo[0]);

		OptionData.Instance.OptionSetting.SetEnablePvpRequest(global.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo [1] == 1 ? true : false);
		OptionData.Instance.OptionSetting.SetEnableTradeRequest(global.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo [2] == 1 ? true : false);
		OptionData.Instance.OptionSetting.SetEnableJoinFriendRequest(global.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo [3] == 1 ? true : false);
		OptionData.Instance.OptionSetting.SetEnableJoinPartyRequest(global.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo [4] == 1 ? true : false);
		OptionData.Instance.OptionSetting.SetEnableJoinGuildRequest(global.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo [5] == 1 ? true : false);
		OptionData.Instance.OptionSetting.SetEnableGuildFlagVisible(global.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo [6] == 1 ? true : false);

		// The single- and multi-target skill pair is chosen by weapon: weapon 1 uses auto-hunt
		// entries 0 and 1, weapon 2 uses entries 2 and 3, and any other weapon uses entries 4 and
		// 5.
		if (global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon == 1) {
			OptionData.Instance.OptionSetting.SetOneTargetSkillIndex (global.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo [0]);
			OptionData.Instance.OptionSetting.SetMultiTargetSkillIndex (global.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo [1]);
		} else if (global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon == 2) {
			OptionData.Instance.OptionSetting.SetOneTargetSkillIndex (global.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo [2]);
			OptionData.Instance.OptionSetting.SetMultiTargetSkillIndex (global.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo [3]);
		} else {
			OptionData.Instance.OptionSetting.SetOneTargetSkillIndex (global.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo [4]);
			OptionData.Instance.OptionSetting.SetMultiTargetSkillIndex (global.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo [5]);
		}

		OptionData.Instance.OptionSetting.SetAttackPlaneIdx (global.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo [6]);
		OptionData.Instance.OptionSetting.SetMultiTargetSkillActiveConditionIndex (global.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo [7]);

		// Entries 8 to 11 are the four looting conditions. During auto combat, findCurrSetTarget
		// passes the same four entries to item targeting, where a value of 1 allows that item
		// type.
		OptionData.Instance.OptionSetting.SetItemLootingConditionIndex (0, global.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo [8]);
		OptionData.Instance.OptionSetting.SetItemLootingConditionIndex (1, global.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo [9]);
		OptionData.Instance.OptionSetting.SetItemLootingConditionIndex (2, global.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo [10]);
		OptionData.Instance.OptionSetting.SetItemLootingConditionIndex (3, global.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo [11]);
	}
	#endregion

	#region PORTAL MANAGE
	/// <summary>
	/// Copies the zone's portal rows into PORTAL and clears the tracked list, so a new zone starts
	/// with no portal effects recorded. Zones 80 to 85 and 50 to 64 return first, which leaves both
	/// PORTAL and the list untouched.
	/// </summary>
	private void loadPortalData() {
		if((80 <= global.mZONE_NUMBER && global.mZONE_NUMBER<=85) || (50 <= global.mZONE_NUMBER && global.mZONE_NUMBER <= 64)) {
			return;
		}

		portalDataList.Clear();

		PORTAL_DATA[] portalData = dataObject.GET_PORTAL_FOR_ZONE(global.mZONE_NUMBER);

		PORTAL = new PORTAL_DATA[portalData.Length];

		for(int i=0; i<portalData.Length; i++) {
			PORTAL[i] = portalData[i];
		}
	}

	/// <summary>
	/// Recolours every tracked portal from the player's level: colour 2 when the level meets the
	/// requirement, 1 otherwise. Icon-2 portals use mLimitLevel, except in Z006, Z009 and Z012
	/// during occupation battle state 2, where level 113 is required. Icon-3 portals check
	/// mLimitLevel only in Z023, Z029 and Z035 and are colour 2 elsewhere. Portals with any other
	/// icon are left alone.
	/// </summary>
	public void CheckExitPortalLevel() {
		for(int i=0; i<portalDataList.Count; i++) {
			if(portalDataList[i].data.mMinimapIcon == 2) {
				if (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z006 || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z009 || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z012)
				{
					if (global.mG_WORLD_INFO.mTribeOccupationBattleState == 2)
					{
						if (113 <= global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
						{
							SetPortal(portalDataList[i].data.mIndex, 2);
						}
						else
						{
							SetPortal(portalDataList[i].data.mIndex, 1);
						}
					}
					else
					{
						if (portalDataList[i].data.mLimitLevel <= global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
						{
							SetPortal(portalDataList[i].data.mIndex, 2);
						}
						else
						{
							SetPortal(portalDataList[i].data.mIndex, 1);
						}
					}
				}
				else
				{
					if (portalDataList[i].data.mLimitLevel <= global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
					{
						SetPortal(portalDataList[i].data.mIndex, 2);
					}
					else
					{
						SetPortal(portalDataList[i].data.mIndex, 1);
					}
				}
			} else if (portalDataList[i].data.mMinimapIcon == 3) {
				if (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z023 || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z029 || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z035)
				{
					if (portalDataList[i].data.mLimitLevel <= global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
					{
						SetPortal(portalDataList[i].data.mIndex, 2);
					}
					else
					{
						SetPortal(portalDataList[i].data.mIndex, 1);
					}
				}
				else
				{
					SetPortal(portalDataList[i].data.mIndex, 2);
				}
			}
		}
	}

	/// <summary>
	/// Zones 80 to 85 ignore guard reports. The first report for a portal adds it to portalDataList
	/// from the PORTAL row with the same index, and an index missing from PORTAL adds nothing.
	/// Later reports only update the stored guard count before the same routing.
	/// </summary>
	public void SetGuardAroundPortal(int portalIndex, int guardCount) {	// 연결된 마을의 수비몬스터 잔여수를 받아서 포탈 컬러를 지정한다.
		if(80 <= global.mZONE_NUMBER && global.mZONE_NUMBER<=85) {
			return;
		}

		int colorState = -1;
		int idx = portalDataList.FindIndex(x => x.data.mIndex == portalIndex);
		if(idx < 0) {
			PortalInfo info = new PortalInfo();
			for(int i=0; i<PORTAL.Length; i++) {
				if(PORTAL[i].mIndex == portalIndex) {
					info.data = PORTAL[i];
					info.obj = null;
					info.remainGuardCount = guardCount;
					portalDataList.Add(info);
                    // && binds tighter than ||, so this reads as: Z006, Z009 or Z012 with
                    // occupation state 1 and an icon-2 portal; or Z023, Z029 or Z035 with state 1
                    // and an icon-1 portal; or any report in Z086. All of these hand portal
                    // colouring to CheckDragonCombatPortal instead of the guard count.
                    if ((global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z006 || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z009 || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z012)
                        && global.mG_WORLD_INFO.mTribeOccupationBattleState == 1
						&& info.data.mMinimapIcon == 2
                        || (
                        (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z023
                        || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z029
                        || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z035)
                        && global.mG_WORLD_INFO.mTribeOccupationBattleState == 1
						&& info.data.mMinimapIcon == 1)
						|| (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z086)
						)
                    {
						CheckDragonCombatPortal();
						return;
					}
					else if ((global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z026)
						|| (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z027)
						|| (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z028)
						|| (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z032)
						|| (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z033)
						|| (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z034)
						|| (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z038)
						|| (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z039)
						|| (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z040)
					)
					{
						// These nine zones colour their portals through CheckDungeonRaidPortal,
						// which also decides whether the icon-3 portal is shown.
						CheckDungeonRaidPortal();
						return;
					}

					// Otherwise the colour comes from tribe, level and guard count. The break ends
					// the PORTAL search once the matching row has been handled.
					colorState = SelcectPortalColor(portalIndex, guardCount);
					SetPortal(portalIndex, colorState);
					break;
				}
			}
		} else {
			// The guard count is stored even when the routing below does not use it, because
			// CheckDragonCombatPortal and CheckDungeonRaidPortal read remainGuardCount later.
			portalDataList[idx].remainGuardCount = guardCount;

            // Already-tracked portals are routed the same way as on the first report, so Z086 and
            // the dungeon zones keep their own portal state.
            if ( (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z006 || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z009 || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z012)
                && global.mG_WORLD_INFO.mTribeOccupationBattleState == 1
				&& portalDataList[idx].data.mMinimapIcon == 2
                || (
                (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z023
                || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z029
                || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z035)
                && global.mG_WORLD_INFO.mTribeOccupationBattleState == 1
				&& portalDataList[idx].data.mMinimapIcon == 1)
				|| (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z086)
                )
            {
				CheckDragonCombatPortal();
				return;
			}
			else if ((global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z026)
				|| (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z027)
				|| (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z028)
				|| (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z032)
				|| (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z033)
				|| (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z034)
				|| (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z038)
				|| (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z039)
				|| (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z040)
			)
			{
				CheckDungeonRaidPortal();
				return;
			}

			// Same colour path as on a first report.
			colorState = SelcectPortalColor(portalIndex, guardCount);
			SetPortal(portalIndex, colorState);
		}
	}

	/// <summary>
	/// Returns colour 2 or 1 for a tracked portal, or -1 when no rule matches. The cases are: the
	/// zone belongs to the player's tribe, the zone has no tribe (TribeByZoneNumber returns 0), or
	/// the zone belongs to another tribe. Guard counts only matter in another tribe's zone, and in
	/// a tribeless zone for portals whose destination tribe is not the player's.
	/// </summary>
	int SelcectPortalColor(int portalIndex, int guardCount) {
		int idx = portalDataList.FindIndex(x => x.data.mIndex == portalIndex);

		int result = -1;

		// In the player's own tribe zone, icon-1 portals are always colour 2 and the guard count
		// is ignored. The icon-2 and icon-3 rules match CheckExitPortalLevel.
		if(global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] == UtilitySetting.TribeByZoneNumber(global.mZONE_NUMBER)) {
			if(idx >= 0) {
				if(portalDataList[idx].data.mMinimapIcon == 1) {
					result = 2;
				} else if(portalDataList[idx].data.mMinimapIcon == 2) {
					if ((global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z006 || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z009 || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z012)
						&& global.mG_WORLD_INFO.mTribeOccupationBattleState == 2)
					{
						if (113 <= global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
						{
							result = 2;
						}
						else
						{
							result = 1;
						}
					}
					else
					{
						if (portalDataList[idx].data.mLimitLevel <= global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
						{
							result = 2;
						}
						else
						{
							result = 1;
						}
					}
				} else if(portalDataList[idx].data.mMinimapIcon == 3) {
					if (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z023 || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z029 || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z035)
					{
						if (portalDataList[idx].data.mLimitLevel <= global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
						{
							result = 2;
						}
						else
						{
							result = 1;
						}
					}
					else
					{
						result = 2;
					}
				}
			}
		} else if (UtilitySetting.TribeByZoneNumber(global.mZONE_NUMBER) == 0) {
			// In a tribeless zone the destination zone's tribe decides. A portal leading to the
			// player's own tribe follows the own-zone rules for icons 1 and 2, and icon 3 gets no
			// case, so it stays -1. For other destinations, an icon-1 portal with 3 guards left
			// gets 1 and with 0 guards gets 2.
			if(UtilitySetting.TribeByZoneNumber(portalDataList[idx].data.mToZoneIndex) == global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]) {
				if(portalDataList[idx].data.mMinimapIcon == 1) {
					result = 2;
				} else if(portalDataList[idx].data.mMinimapIcon == 2) {
					if ((global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z006 || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z009 || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z012)
						&& global.mG_WORLD_INFO.mTribeOccupationBattleState == 2)
					{
						if (113 <= global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
						{
							result = 2;
						}
						else
						{
							result = 1;
						}
					}
					else
					{
						if (portalDataList[idx].data.mLimitLevel <= global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
						{
							result = 2;
						}
						else
						{
							result = 1;
						}
					}
				}
			} else {
				if(portalDataList[idx].data.mMinimapIcon == 1) {
					if(guardCount == 0) {
						result = 2;
					} else {
						result = 1;
					}
				} else if(portalDataList[idx].data.mMinimapIcon == 2) {
					if ((global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z006 || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z009 || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z012)
						&& global.mG_WORLD_INFO.mTribeOccupationBattleState == 2)
					{
						if (113 <= global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
						{
							result = 2;
						}
						else
						{
							result = 1;
						}
					}
					else if (guardCount == 0)
					{
						if (portalDataList[idx].data.mLimitLevel <= global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
						{
							result = 2;
						}
						else
						{
							result = 1;
						}
					}
					else
					{
						result = 1;
					}
				}
			}
		} else {
			// In another tribe's zone, icon-1 portals need zero guards to be colour 2. Icon-2 and
			// icon-3 portals follow the same level rules as in the player's own zone, without the
			// guard count.
			if(portalDataList[idx].data.mMinimapIcon == 1) {
				if(guardCount == 0) {
					result = 2;
				} else {
					result = 1;
				}
			} else if(portalDataList[idx].data.mMinimapIcon == 2) {
				if ((global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z006 || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z009 || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z012)
					&& global.mG_WORLD_INFO.mTribeOccupationBattleState == 2)
				{
					if (113 <= global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
					{
						result = 2;
					}
					else
					{
						result = 1;
					}
				}
				else
				{
					if (portalDataList[idx].data.mLimitLevel <= global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
					{
						result = 2;
					}
					else
					{
						result = 1;
					}
				}
			} else if(portalDataList[idx].data.mMinimapIcon == 3) {
				if (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z023 || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z029 || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z035)
				{
					if (portalDataList[idx].data.mLimitLevel <= global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
					{
						result = 2;
					}
					else
					{
						result = 1;
					}
				}
				else
				{
					result = 2;
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Shows the effect for a tracked portal. Colours 1 and 2 pick the first two effect names and
	/// any other value picks the third. An existing effect is kept when its name already holds the
	/// colour's digit (for the third, only while isActive is true); otherwise it is destroyed
	/// first. isActive false never creates an effect.
	/// </summary>
	void SetPortal(int portalIndex, int color, bool isActive = true) {
		int idx = portalDataList.FindIndex(x => x.data.mIndex == portalIndex);

		// Untracked portals are ignored; a portal only becomes tracked through
		// SetGuardAroundPortal.
		if (idx < 0) {
			return;
		}

		// The comparison relies on the existing object's name containing the digit of the effect
		// it was created from.
		if (portalDataList [idx].obj != null) {
			if (color == 1) {
				if (portalDataList [idx].obj.name.Contains ("1")) {
					return;
				} else {
					RemovePortalObj (portalIndex);
				}
			} else if (color == 2) {
				if (portalDataList [idx].obj.name.Contains ("2")) {
					return;
				} else {
					RemovePortalObj (portalIndex);
				}
			} else {
				if (portalDataList [idx].obj.name.Contains ("3") && isActive == true) {
					return;
				} else {
					RemovePortalObj (portalIndex);
				}
			}
		}

		string effectName = string.Empty;

		if (color == 1) {
			effectName = "potal_fx_001";
		} else if (color == 2) {
			effectName = "potal_fx_002";
		} else {
			effectName = "potal_fx_003";
		}

		if (isActive == false) {
			return;
		}

		StringBuilder sb = new StringBuilder ();
		GameObject effectObj;
		// Only a colour of exactly 3 uses CreateEffectBG_New with the bare name, at scale 1. Every
		// other colour uses the common-effect loader, with the 01_potal/ folder outside bundle
		// mode, at scale 2.
		if (color != 3) {
			if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) {
				sb.Append (effectName);
			} else {
				sb.Append ("01_potal/").Append (effectName);
			}
			effectObj = AssetLoad.CreateCommonEffect (sb.ToString ());
		} else {
			sb.Append (effectName);
			effectObj = AssetLoad.CreateEffectBG_New (sb.ToString ());
		}

		if (effectObj != null && idx >= 0) {
			// The effect is parented to this manager and placed at the portal's table coordinates
			// in the manager's local space.
			effectObj.transform.parent = this.transform;
			effectObj.transform.localPosition = new Vector3 (portalDataList [idx].data.mPos_X, portalDataList [idx].data.mPos_Y, portalDataList [idx].data.mPos_Z);
			effectObj.transform.localRotation = Quaternion.identity;

			if (color != 3) {
				effectObj.transform.localScale = Vector3.one * 2f;
			} else {
				effectObj.transform.localScale = Vector3.one;
			}

			// The new effect is stored so the next SetPortal call can compare its name.
			portalDataList [idx].obj = effectObj;
		}
	}

	/// <summary>
	/// Destroys the portal's effect and clears the reference, so the next SetPortal creates a fresh
	/// one.
	/// </summary>
	void RemovePortalObj(int portalIndex) {
		int idx = portalDataList.FindIndex(x => x.data.mIndex == portalIndex);
		if(idx >= 0) {
			Destroy(portalDataList[idx].obj);
			portalDataList[idx].obj = null;
		}
	}
	#endregion

	/// <summary>
	/// Colours the battle-related portal by zone group. In Z006, Z009 and Z012 it uses the first
	/// tracked icon-2 portal; in Z023, Z029 and Z035, the first icon-1 portal. Occupation state 1
	/// forces colour 1, state 2 uses SelcectPortalColor with the stored guard count, and any other
	/// state leaves the current effect unchanged.
	/// </summary>
	public void CheckDragonCombatPortal()
	{
        if (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z006
            || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z009
            || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z012)
        {
			int idx = portalDataList.FindIndex(x => x.data.mMinimapIcon == 2);

			if (idx < 0) {
				return;
			}

			if (global.mG_WORLD_INFO.mTribeOccupationBattleState == 1) {	// 용의전장 준비 기간
				SetPortal(portalDataList[idx].data.mIndex, 1);
			} else if(global.mG_WORLD_INFO.mTribeOccupationBattleState == 2) {	// 용의 전장 기간
				int tempColor = SelcectPortalColor(portalDataList[idx].data.mIndex, portalDataList[idx].remainGuardCount);
				SetPortal(portalDataList[idx].data.mIndex, tempColor);
			}
		}
        else if (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z023
            || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z029
            || global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z035)
        {
			int idx = portalDataList.FindIndex(x => x.data.mMinimapIcon == 1);

			if (idx < 0) {
				return;
			}

			if (global.mG_WORLD_INFO.mTribeOccupationBattleState == 1) {	// 용의전장 준비 기간
				SetPortal(portalDataList[idx].data.mIndex, 1);
			} else if(global.mG_WORLD_INFO.mTribeOccupationBattleState == 2) {	// 용의 전장 기간
				int tempColor = SelcectPortalColor(portalDataList[idx].data.mIndex, portalDataList[idx].remainGuardCount);
				SetPortal(portalDataList[idx].data.mIndex, tempColor);
			}
		}
        else if (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z086)
        {
			// In Z086 the icon-1 portal is colour 1 while any occupation battle state is nonzero
			// and colour 2 otherwise, and the icon-2 portal is always colour 2. If no icon-1
			// portal is tracked, the method returns before setting the icon-2 portal.
			int idx = portalDataList.FindIndex(x => x.data.mMinimapIcon == 1);

			if (idx < 0) {
				return;
			}

			if (global.mG_WORLD_INFO.mTribeOccupationBattleState != 0) {
				SetPortal(portalDataList[idx].data.mIndex, 1);
			} else {
				SetPortal(portalDataList[idx].data.mIndex, 2);
			}


			int idx1 = portalDataList.FindIndex(x => x.data.mMinimapIcon == 2);

			if (idx1 < 0) {
				return;
			}

			SetPortal(portalDataList[idx1].data.mIndex, 2);

		}
	}

	#region PACKET_PROCESSING
	/// <summary>
	/// Handles the server's answer to a zone change. Result 0 stores the new zone number, address
	/// and port, clears the network error flag, closes the current connection and loads the loading
	/// scene. Result 1 and any other nonzero result show different red messages and leave the
	/// player where they are.
	/// </summary>
	public void R_ZONE_1_OK(int tResult, int tZoneNumber, string tZoneIP, int tZonePort)
	{
		if (tResult == 0) {
			global.mZONE_NUMBER = tZoneNumber;

			global.mZONE_IP = tZoneIP;
			global.mZONE_PORT = tZonePort;

			S02_NETWORK_OBJECT.Instance.mNetworkErrorState = false;

			S02_NETWORK_OBJECT.Instance.Close();
			SceneManager.LoadScene("M06_LOADING");

			// Adds 100 to the auto-move destination once the zone change has started: PlayerActor
			// plans no auto-move while it is on, and R_ZONE_2_OK takes it off.
			global.mAUTO_MOVE_DEST_ZONE_NUMBER += 100;
		} else if (tResult == 1) {
			global.SHOW_MESSAGE_2(dataObject.GET_MESSAGE(15), Color.red);
		} else {
			global.SHOW_MESSAGE_2(dataObject.GET_MESSAGE(12), Color.red);
		}
	}

	/// <summary>
	/// Completes zone entry once the server accepts it. It sets up slot 0 as the local player from
	/// the global avatar data, attaches the camera, loads portals, builds or reuses the in-game UI,
	/// binds input callbacks and restores saved toggles. It ends by clearing the selection and
	/// forcing a garbage collection.
	/// </summary>
	public void R_ZONE_2_OK()
	{
		// Resetting deltaT here keeps the first real Update delta from covering the whole loading
		// time.
		deltaT = Time.realtimeSinceStartup;

		// The new zone is entered: the offset R_ZONE_1_OK put on the auto-move destination comes
		// off, so the move goes on in this zone.
		if (global.mAUTO_MOVE_DEST_ZONE_NUMBER >= 100) {
			global.mAUTO_MOVE_DEST_ZONE_NUMBER -= 100;
		}

		// Slot 0 is set with client index 0 and the local player's own object index and unique
		// number, which is what makes it the local player.
		Players[0].gameObject.layer = 12;
		Players[0].Set(0, global.mMY_OBJECT_INDEX, global.mMY_UNIQUE_NUMEBR, global.mG_OBJECT_FOR_AVATAR, true);
		Players[0].transform.localPosition = new Vector3 (Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
                                                          Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
                                                          Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
		Players[0].transform.localRotation = Quaternion.Euler (new Vector3 (0.0f,
                                                                            Players[0].AvatarInfo.mG_ACTION_INFO.mFront,
                                                                            0.0f));

		// The camera gets the stored distance, the player's facing and the preserved vertical
		// angle, then updates once so it starts in place rather than a frame late.
		MainCamera = UnityEngine.Camera.main;
		MainCamera.GetComponent<S12_CAMERA_OBJECT> ().SetTarget (Players[0].transform,
                                                                 global.currCamDist,
                                                                 Players[0].AvatarInfo.mG_ACTION_INFO.mFront,
                                                                 global.preservedCamData.y);
		MainCamera.GetComponent<S12_CAMERA_OBJECT> ().UPDATE_FOR_LOGIC ();

		// Also clears the tracked portal list left from the previous zone.
		loadPortalData();

		CurrZoneTerrainSize = MapObject.GetComponent<S13_MAP_OBJECT>().GetTerrainSize();

		GameObject objInGameUI;
		// The UI prefab is created only when no UIInGame exists yet; either way it is reparented
		// under UIController.
		if (null == UIInGame.Instance) {
			objInGameUI = AssetLoad.CreateUIPrefabLoad ("InGameMainUIFourth");
		} else {
			objInGameUI = UIInGame.Instance.gameObject;
		}

		UIController.Instance.transform.position = new Vector3 (0.0f, 10000.0f, 0.0f);

		objInGameUI.transform.parent = UIController.Instance.transform;
		objInGameUI.transform.localPosition = Vector3.zero;
		objInGameUI.transform.localScale = Vector3.one;

		// UIInGame.Instance is set before Initialize for both the created and the reused UI.
		UIInGame.Instance = objInGameUI.GetComponent<UIInGame>();
		UIInGame.Instance.Initialize ();

		// A fresh InputManager is built on every zone entry and each action is bound to a handler
		// below; On_ACTIVE_AUTOCOMBAT does nothing while this field is null.
		inputManager = new InputManager ();
		inputManager.RESERVE_NORMAL_ATK(On_ACTIVE_NORMAL_ATK);
		inputManager.RESERVE_SKILL_SLOT(On_ACTIVE_SKILL);
		inputManager.RESERVE_LJUMP (On_ACTIVE_LJUMP);
		inputManager.RESERVE_SJUMP (On_ACTIVE_SJUMP);
		inputManager.RESERVE_PICKUP (On_ACTIVE_ITEM_PICKUP);
		inputManager.RESERVE_GREET (On_ACTIVE_GREET);
		inputManager.RESERVE_CHARGESIGN (On_ACTIVE_CHARGESIGN);
		inputManager.RESERVE_CHEER (On_ACTIVE_CHEER);
		inputManager.RESERVE_SITDOWN (On_ACTIVE_SITDOWN);
		inputManager.RESERVE_DRINK (On_ACTIVE_DRINK);
		inputManager.RESERVE_AUTOCOMBAT (On_ACTIVE_AUTOCOMBAT);
		inputManager.RESERVE_BUFFSKILL (On_ACTIVE_BUFFSKILL);
		inputManager.RESERVE_HIGH_BUFFSKILL (On_ACTIVE_HIGH_BUFFSKILL);
		inputManager.RESERVE_CHARGINGSKILL (On_ACTIVE_CHARGINGSKILL);

		if( Players[0].AvatarInfo.mOutlawState == 0 ) {
			Instance.pvpMode = InGameManager.PVPMODE.PEACE;
		} else {
			Instance.pvpMode = InGameManager.PVPMODE.CAO;
		}

		// Broadcast id 4 is also sent by On_ACTIVE_AUTOCOMBAT and by findCurrSetTarget when auto
		// combat ends.
		BroadCastMessenger.Broadcast (4);

		if (null != UIInGame.Instance) {
			UIInGame.Instance.UIMiniMap.ResetPosition(CurrZoneTerrainSize);
		}

		// Saved toggles are restored by invoking the same UI actions the player would use:
		// IsRunState 1 turns running on, IsAutoState 1 turns auto combat on, and CAM_FIX_ENALBE 1
		// fixes the camera rotation.
		if (PlayerPrefs.GetInt("IsRunState") == 0x01) {
			UIInGame.Instance.UICommonSKills.OnClick_COMMONSKILL_1 ();
		}

		if (PlayerPrefs.GetInt("IsAutoState") == 0x01) {
			UIInGame.Instance.OnClickAutoCombat();
		}

		if (PlayerPrefs.GetInt("CAM_FIX_ENALBE") == 0x01) {
			UIInGame.Instance.OnClickCamFixRotBtn();
		}

		setActiveDelayForTexture(false);

		// With no party, tab 1 of the left menu is shown; with a party, the member list is
		// requested from the server.
		if (global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName.Length <= 0) {
			UIInGame.Instance.LeftTopMenu.SetActiveTab(1);
		} else {
			S02_NETWORK_OBJECT.Instance.T_PARTY_MEMBER();
		}

		// In Z022 during occupation state 2 the main menu switches to the dragon combat page and
		// the auto button is disabled.
		if (global.mG_WORLD_INFO.mTribeOccupationBattleState == 2 && UtilitySetting.ZONE_NUMBER.Z022 == global.mZONE_NUMBER) {
			UIInGame.Instance.Mainmenu.SetUICombatType (E_COMBAT_TYPE.DRAGON_COMBAT);
			UIInGame.Instance.Mainmenu.SetMenuPage (14, 0);

			if (global.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mOutlawState == 1) {	// 악명상태이면 악명해제 요청
				S02_NETWORK_OBJECT.Instance.T_OUTLAW_STATE (0);
			} else {
				UIInGame.Instance.SetActivateOutLawBtn(0);
			}

			UIInGame.Instance.ActiveAutoButton (false);
		}

		// Zones 80 to 85 do the same once their level battle state is 1 or more. A negative
		// Get_LevelCombatIndex returns here, which skips the dungeon check, the minimap check, the
		// target reset and the garbage collection below.
		if ((80 <= global.mZONE_NUMBER) && (global.mZONE_NUMBER <= 85)) {
			int levelIdx = UtilitySetting.Get_LevelCombatIndex ();

			if (levelIdx < 0) {
				return;
			}

			if (global.mG_WORLD_INFO.mTribeLevelBattleState [levelIdx] >= 1) {
				if (global.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mOutlawState == 1) {	// 악명상태이면 악명해제 요청
					S02_NETWORK_OBJECT.Instance.T_OUTLAW_STATE (0);
				} else {
					UIInGame.Instance.SetActivateOutLawBtn(0);
				}

				UIInGame.Instance.ActiveAutoButton (false);
			}
		}

		// Checks the three dungeon zones of each of tribes 1 to 3. In a matching zone on a channel
		// below 3, a broadcast is sent when a raid can be entered, and the dungeon portal is set
		// either way. The break leaves only the inner loop.
		for (int i = 0; i < 3; i++) {
			for (int j = 0; j < 3; j++) {
				if (UtilitySetting.GetZoneIndexDungeonEnterRaid (i + 1, j) == global.mZONE_NUMBER) {
					if (global.mCHANNEL_NUMBER < 3 && UtilitySetting.IsPossibleRaidEnter_RaidState () == true) {
						BroadCastMessenger.Broadcast (3000);
					}

					CheckDungeonRaidPortal ();
					break;
				}
			}
		}

		UIInGame.Instance.CheckActiveMiniMap ();

		INITIALIZE_CURR_SET_TARGET ();

		// A full collection after loading clears the garbage left by the zone change before play
		// starts.
		System.GC.Collect();
	}

	/// <summary>
	/// Adds or refreshes a player from a server packet. A live slot with the same object index and
	/// unique number is refreshed in place. Otherwise the first slot with mValidState false is
	/// filled, and when all 300 slots are in use the packet is dropped.
	/// </summary>
	public void R_INSERT_AVATAR_OBJECT(int tObjectIndex, int tUniqueNumber, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
	{
		int i;
		int setIndex = -1;

		for (i = 0; i < 300; i++) {
			if (Players [i].mValidState == false) {
				continue;
			}

			// Both ids must match, so a reused server index with a new unique number counts as a
			// different player.
			if (tObjectIndex == Players [i].ObjectIndex && tUniqueNumber == Players [i].UniqueNumber) {
				setIndex = i;
				break;
			}
		}

		if (setIndex != -1) {
			// A known player gets its info reassigned and its action applied, and then its
			// transform jumps to the new position.
			Players[setIndex].AvatarInfo.Assign(tG_OBJECT_FOR_AVATAR);
			Players[setIndex].R_G_ACTION_INFO_OK(tG_OBJECT_FOR_AVATAR.mG_ACTION_INFO);

            Players[setIndex].transform.localPosition = new Vector3(Players[setIndex].AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
                                                                    Players[setIndex].AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
                                                                    Players[setIndex].AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
            Players[setIndex].transform.localRotation = Quaternion.Euler(new Vector3(0.0f, Players[setIndex].AvatarInfo.mG_ACTION_INFO.mFront, 0.0f));
		} else {
			setIndex = -1;
			for (i = 0; i < 300; i++) {
				if (Players [i].mValidState == false) {
					setIndex = i;
					break;
				}
			}

			if (setIndex == -1) {
				return;
			}

			Players[setIndex].Set(setIndex, tObjectIndex, tUniqueNumber, tG_OBJECT_FOR_AVATAR, true);
            Players[setIndex].transform.localPosition = new Vector3(Players[setIndex].AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
                                                                    Players[setIndex].AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
                                                                    Players[setIndex].AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
            Players[setIndex].transform.localRotation = Quaternion.Euler(new Vector3(0.0f, Players[setIndex].AvatarInfo.mG_ACTION_INFO.mFront, 0.0f));
		}
	}

	/// <summary>
	/// Same lookup and slot rules as players, over the 100 NPC slots.
	/// </summary>
	public void R_INSERT_NPC_OBJECT(int tObjectIndex, int tUniqueNumber, G_OBJECT_FOR_NPC tG_OBJECT_FOR_NPC)
	{
		int i;
		int setIndex = -1;

		for (i = 0; i < 100; i++) {
			if (Npcs [i].mValidState == false) {
				continue;
			}

			if (tObjectIndex == Npcs [i].ObjectIndex && tUniqueNumber == Npcs [i].UniqueNumber) {
				setIndex = i;
				break;
			}
		}

		if (setIndex != -1) {
			Npcs[setIndex].NpcInfo.Assign(tG_OBJECT_FOR_NPC);
			Npcs[setIndex].R_G_ACTION_INFO_OK(tG_OBJECT_FOR_NPC.mG_ACTION_INFO);

            Npcs[setIndex].transform.localPosition = new Vector3(Npcs[setIndex].NpcInfo.mG_ACTION_INFO.mCoord_1[0],
                                                                 Npcs[setIndex].NpcInfo.mG_ACTION_INFO.mCoord_1[1],
                                                                 Npcs[setIndex].NpcInfo.mG_ACTION_INFO.mCoord_1[2]);
            Npcs[setIndex].transform.localRotation = Quaternion.Euler(new Vector3(0.0f, Npcs[setIndex].NpcInfo.mG_ACTION_INFO.mFront, 0.0f));
		} else {
			setIndex = -1;
			for (i = 0; i < 100; i++) {
				if (Npcs [i].mValidState == false) {
					setIndex = i;
					break;
				}
			}

			if (setIndex == -1) {
				return;
			}

			Npcs[setIndex].Set(setIndex, tObjectIndex, tUniqueNumber, tG_OBJECT_FOR_NPC);
            Npcs[setIndex].transform.localPosition = new Vector3(Npcs[setIndex].NpcInfo.mG_ACTION_INFO.mCoord_1[0],
                                                                 Npcs[setIndex].NpcInfo.mG_ACTION_INFO.mCoord_1[1],
                                                                 Npcs[setIndex].NpcInfo.mG_ACTION_INFO.mCoord_1[2]);

            Npcs[setIndex].transform.localRotation = Quaternion.Euler(new Vector3(0.0f, Npcs[setIndex].NpcInfo.mG_ACTION_INFO.mFront, 0.0f));
		}
	}

	/// <summary>
	/// Same lookup and slot rules as players, over the 300 monster slots.
	/// </summary>
	public void R_INSERT_MONSTER_OBJECT(int tObjectIndex, int tUniqueNumber, G_OBJECT_FOR_MONSTER tG_OBJECT_FOR_MONSTER)
	{
		int i;
		int setIndex = -1;

		for (i = 0; i < 300; i++) {
			if (Enemys [i].mValidState == false) {
				continue;
			}

			if (tObjectIndex == Enemys [i].ObjectIndex && tUniqueNumber == Enemys [i].UniqueNumber) {
				setIndex = i;
				break;
			}
		}

		if (setIndex != -1) {
			Enemys [setIndex].MonsterInfo.Assign(tG_OBJECT_FOR_MONSTER);
			Enemys [setIndex].R_G_ACTION_INFO_OK(tG_OBJECT_FOR_MONSTER.mG_ACTION_INFO);

            Enemys[setIndex].transform.localPosition = new Vector3(Enemys[setIndex].MonsterInfo.mG_ACTION_INFO.mCoord_1[0],
                                                                   Enemys[setIndex].MonsterInfo.mG_ACTION_INFO.mCoord_1[1],
                                                                   Enemys[setIndex].MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
            Enemys[setIndex].transform.localRotation = Quaternion.Euler(new Vector3(0.0f, Enemys[setIndex].MonsterInfo.mG_ACTION_INFO.mFront, 0.0f));
		} else {
			setIndex = -1;
			for (i = 0; i < 300; i++) {
				if (Enemys [i].mValidState == false) {
					setIndex = i;
					break;
				}
			}

			if (setIndex == -1) {
				return;
			}

			Enemys [setIndex].Set (setIndex, tObjectIndex, tUniqueNumber, tG_OBJECT_FOR_MONSTER);
            Enemys[setIndex].transform.localPosition = new Vector3(Enemys[setIndex].MonsterInfo.mG_ACTION_INFO.mCoord_1[0],
                                                                   Enemys[setIndex].MonsterInfo.mG_ACTION_INFO.mCoord_1[1],
                                                                   Enemys[setIndex].MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);

            Enemys[setIndex].transform.localRotation = Quaternion.Euler(new Vector3(0.0f, Enemys[setIndex].MonsterInfo.mG_ACTION_INFO.mFront, 0.0f));
        }
	}

	/// <summary>
	/// Same lookup and slot rules over the 100 item slots. Items are drawn 0.1 above their server
	/// height, both when refreshed and when new.
	/// </summary>
	public void R_INSERT_ITEM_OBJECT(int tObjectIndex, int tUniqueNumber, G_OBJECT_FOR_ITEM tG_OBJECT_FOR_ITEM)
	{
		int i;
		int setIndex = -1;

		for (i = 0; i < 100; i++) {
			if (Items [i].mValidState == false) {
				continue;
			}

			if (tObjectIndex == Items [i].ObjectIndex && tUniqueNumber == Items [i].UniqueNumber) {
				setIndex = i;
				break;
			}
		}

		if (setIndex != -1) {
			Items [setIndex].ItemInfo.Assign(tG_OBJECT_FOR_ITEM);
			Items [setIndex].R_G_ACTION_INFO_OK(tG_OBJECT_FOR_ITEM.mG_ACTION_INFO);

			Items[setIndex].transform.localPosition = new Vector3(Items[setIndex].ItemInfo.mG_ACTION_INFO.mCoord_1[0],
																  Items[setIndex].ItemInfo.mG_ACTION_INFO.mCoord_1[1] + 0.1f,
																  Items[setIndex].ItemInfo.mG_ACTION_INFO.mCoord_1[2]);
			Items[setIndex].transform.localRotation = Quaternion.Euler(new Vector3(0.0f, Items[setIndex].ItemInfo.mG_ACTION_INFO.mFront, 0.0f));
		} else {
			setIndex = -1;
			for (i = 0; i < 100; i++) {
				if (Items [i].mValidState == false) {
					setIndex = i;
					break;
				}
			}

			if (setIndex == -1) {
				return;
			}

			Items [setIndex].Set (setIndex, tObjectIndex, tUniqueNumber, tG_OBJECT_FOR_ITEM);
            Items[setIndex].transform.localPosition = new Vector3(Items[setIndex].ItemInfo.mG_ACTION_INFO.mCoord_1[0],
                                                                  Items[setIndex].ItemInfo.mG_ACTION_INFO.mCoord_1[1] + 0.1f,
                                                                  Items[setIndex].ItemInfo.mG_ACTION_INFO.mCoord_1[2]);

            Items[setIndex].transform.localRotation = Quaternion.Euler(new Vector3(0.0f, Items[setIndex].ItemInfo.mG_ACTION_INFO.mFront, 0.0f));
        }
	}

	/// <summary>
	/// Routes an action update to the matching live object: sort 1 to players, 2 to NPCs, 3 to
	/// monsters, 4 to items. Objects not found in their pool and any other sort are ignored.
	/// </summary>
	public void R_G_ACTION_INFO_OK(int tObjectSort, int tObjectIndex, int tUniqueNumber, G_ACTION_INFO tG_ACTION_INFO)
	{
		int i, setIndex;

		if (tObjectSort == 1) {
			setIndex = -1;
			for (i = 0; i < 300; i++) {
				if (Players [i].mValidState == false) {
					continue;
				}

				if (tObjectIndex == Players [i].ObjectIndex && tUniqueNumber == Players [i].UniqueNumber) {
					setIndex = i;
					break;
				}
			}

			if (setIndex == -1) {
				return;
			}

			Players[setIndex].R_G_ACTION_INFO_OK(tG_ACTION_INFO);
		} else if (tObjectSort == 2) {
			setIndex = -1;
			for (i = 0; i < 100; i++) {
				if (Npcs [i].mValidState == false) {
					continue;
				}

				if (tObjectIndex == Npcs [i].ObjectIndex && tUniqueNumber == Npcs [i].UniqueNumber) {
					setIndex = i;
					break;
				}
			}

			if (setIndex == -1) {
				return;
			}

			Npcs[setIndex].R_G_ACTION_INFO_OK(tG_ACTION_INFO);
		} else if (tObjectSort == 3) {
			setIndex = -1;
			for (i = 0; i < 300; i++) {
				if (Enemys [i].mValidState == false) {
					continue;
				}

				if (tObjectIndex == Enemys [i].ObjectIndex && tUniqueNumber == Enemys [i].UniqueNumber) {
					setIndex = i;
					break;
				}
			}

			if (setIndex == -1) {
				return;
			}

			// For non-guard monsters the height is replaced by GET_Y_COORD at their x and z before
			// the update; guard monsters keep the server height. This writes into the coordinate
			// array of the passed action info.
			if (dataObject.CHECK_GUARD_MONSTER (Enemys [setIndex].MonsterInfo.mIndex) == false) {
				tG_ACTION_INFO.mCoord_1 [1] = S04_UTILITY_OBJECT.Instance.GET_Y_COORD (tG_ACTION_INFO.mCoord_1 [0], tG_ACTION_INFO.mCoord_1 [1], tG_ACTION_INFO.mCoord_1 [2]);
			}

			Enemys[setIndex].R_G_ACTION_INFO_OK(tG_ACTION_INFO);
		} else if (tObjectSort == 4) {
			setIndex = -1;
			for (i = 0; i < 100; i++) {
				if (Items [i].mValidState == false) {
					continue;
				}

				if (tObjectIndex == Items [i].ObjectIndex && tUniqueNumber == Items [i].UniqueNumber) {
					setIndex = i;
					break;
				}
			}

			if (setIndex == -1) {
				return;
			}

			Items[setIndex].R_G_ACTION_INFO_OK(tG_ACTION_INFO);
		}
	}

	/// <summary>
	/// Calls Off on the live player that matches both ids; ids not found are ignored. The NPC,
	/// monster and item deletes below use the same lookup.
	/// </summary>
	public void R_DELETE_AVATAR_OBJECT(int tObjectIndex, int tUniqueNumber)
	{
		int i, setIndex;

		setIndex = -1;
		for (i = 0; i < 300; i++) {
			if (Players [i].mValidState == false) {
				continue;
			}

			if (tObjectIndex == Players [i].ObjectIndex && tUniqueNumber == Players [i].UniqueNumber) {
				setIndex = i;
				break;
			}
		}

		if (setIndex == -1) {
			return;
		}

		Players [setIndex].Off ();
	}

	public void R_DELETE_NPC_OBJECT(int tObjectIndex, int tUniqueNumber)
	{
		int i, setIndex;

		setIndex = -1;
		for (i = 0; i < 100; i++) {
			if (Npcs [i].mValidState == false) {
				continue;
			}

			if (tObjectIndex == Npcs [i].ObjectIndex && tUniqueNumber == Npcs [i].UniqueNumber) {
				setIndex = i;
				break;
			}
		}

		if (setIndex == -1) {
			return;
		}

		Npcs [setIndex].Off ();
	}

	public void R_DELETE_MONSTER_OBJECT(int tObjectIndex, int tUniqueNumber)
	{
		int i, setIndex;

		setIndex = -1;
		for (i = 0; i < 300; i++) {
			if (Enemys [i].mValidState == false) {
				continue;
			}

			if (tObjectIndex == Enemys [i].ObjectIndex && tUniqueNumber == Enemys [i].UniqueNumber) {
				setIndex = i;
				break;
			}
		}

		if (setIndex == -1) {
			return;
		}

        // 몬스터 Off시 대사창 삭제
        if (UIController.Instance.MonsterUIInfo.Find(string.Format("Mon{0}", tObjectIndex)) != null)
        {
            Destroy(UIController.Instance.MonsterUIInfo.Find(string.Format("Mon{0}", tObjectIndex)).gameObject);
        }

        Enemys [setIndex].Off ();
	}

	public void R_DELETE_ITEM_OBJECT(int tObjectIndex, int tUniqueNumber)
	{
		int i, setIndex;

		setIndex = -1;
		for (i = 0; i < 100; i++) {
			if (Items [i].mValidState == false) {
				continue;
			}

			if (tObjectIndex == Items [i].ObjectIndex && tUniqueNumber == Items [i].UniqueNumber) {
				setIndex = i;
				break;
			}
		}

		if (setIndex == -1) {
			return;
		}

		Items [setIndex].Off ();
	}

	/// <summary>
	/// Starts a bullet in the first free slot of the 100. When every slot is busy the bullet is
	/// dropped.
	/// </summary>
	public void CREATE_BULLET_OBJECT(int tMasterClientIndex, int tMasterObjectSort, int tMasterObjectServerIndex, int tMasterObjectUniqueNumber, G_ACTION_INFO tG_ACTION_INFO)
	{
		int i, setIndex;

		setIndex = -1;
		for (i = 0; i < 100; i++) {
			if (Bullets [i].mValidState == false) {
				setIndex = i;
				break;
			}
		}

		if (setIndex == -1) {
			return;
		}

		Bullets [setIndex].Set (tMasterClientIndex, tMasterObjectSort, tMasterObjectServerIndex, tMasterObjectUniqueNumber, tG_ACTION_INFO);
	}

	/// <summary>
	/// Starts an effect in the first free slot after two filters. With the effect option off, some
	/// effects are dropped, although action index 51 always passes. For sort 12, a new effect is
	/// ignored when an identical one with the same master is already running.
	/// </summary>
	public void CREATE_EFFECT_OBJECT(int tSortValue_1, int tSortValue_2, int tMasterClientIndex, int tMasterObjectSort, int tMasterObjectServerIndex, int tMasterObjectUniqueNumber, G_ACTION_INFO tG_ACTION_INFO)
	{
		if (tG_ACTION_INFO.mIndex != 51 && OptionData.Instance != null && OptionData.Instance.OptionSetting != null && OptionData.Instance.OptionSetting.GetEnableEffect() == false) {
			// A sort-1 effect from another player is kept only while that player's motion is the
			// attack-03 or attack-08 skill motion, the two skills On_ACTIVE_SKILL sends as region
			// attacks.
			if (tMasterClientIndex != 0 && tSortValue_1 == 1) {
				if (Players [tMasterClientIndex].AvatarInfo.mG_ACTION_INFO.mIndex != Players [tMasterClientIndex].GetSkillMotionIndex (dataObject.GetAttack03SkillIndex (Players [tMasterClientIndex].AvatarInfo.mTribe [0], Players [tMasterClientIndex].AvatarInfo.mWeapon))) {
					if (Players [tMasterClientIndex].AvatarInfo.mG_ACTION_INFO.mIndex != Players [tMasterClientIndex].GetSkillMotionIndex (dataObject.GetAttack08SkillIndex (Players [tMasterClientIndex].AvatarInfo.mTribe [0], Players [tMasterClientIndex].AvatarInfo.mWeapon))) {
						return;
					}
				}
			}

			// Sort-1 value 11, and sort-2 value 9 from another player, are dropped only when both
			// the server index and the unique number differ from the local player's current
			// target.
			if (tSortValue_1 == 11) {
				if (Players [0].AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex != tMasterObjectServerIndex && Players [0].AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber != tMasterObjectUniqueNumber) {
					return;
				}
			}

			if (tSortValue_2 == 9) {
				if(tMasterClientIndex != 0) {
				if (Players [0].AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex != tMasterObjectServerIndex && Players [0].AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber != tMasterObjectUniqueNumber) {
						return;
					}
				}
			}
		}

		int i, setIndex;

		// Sort-12 effects are unique per master. If a live effect matches both sort values and the
		// master's sort, index and unique number, the request is ignored.
		if (tSortValue_1 == 12) {
			setIndex = -1;
			for (i = 0; i < 100; i++) {
				if (Effects [i].mValidState == false) {
					continue;
				}

				if (Effects [i].mSortValue_1 != tSortValue_1) {
					continue;
				}

				if (Effects [i].mSortValue_2 != tSortValue_2) {
					continue;
				}

				if (Effects [i].mMasterObjectSort != tMasterObjectSort) {
					continue;
				}

				if (Effects [i].mMasterObjectServerIndex != tMasterObjectServerIndex) {
					continue;
				}

				if (Effects [i].mMasterObjectUniqueNumber != tMasterObjectUniqueNumber) {
					continue;
				}

				setIndex = i;
				break;
			}

			if (setIndex != -1) {
				return;
			}
		}

		setIndex = -1;
		for (i = 0; i < 100; i++) {
			if (Effects [i].mValidState == false) {
				setIndex = i;
				break;
			}
		}

		if (setIndex == -1) {
			return;
		}

		Effects [setIndex].Set (tSortValue_1, tSortValue_2, tMasterClientIndex, tMasterObjectSort, tMasterObjectServerIndex, tMasterObjectUniqueNumber, tG_ACTION_INFO);
	}
	#endregion

	#region INPUT MANAGE
    /// <summary>
    /// Every input handler acts on the local player and returns while slot 0 is missing or invalid,
    /// which covers input arriving during zone entry.
    /// </summary>
    private void On_ACTIVE_NORMAL_ATK()
    {
		if (Players == null || Players [0] == null || Players [0].mValidState == false) {
			return;
		}

		Players [0].DO_NORMAL_ATTACK (true, false);
    }

    private void On_ACTIVE_SJUMP()
    {
		if (Players == null || Players [0] == null || Players [0].mValidState == false) {
			return;
		}

		Players[0].DO_S_JUMP();
    }

    private void On_ACTIVE_LJUMP()
    {
		if (Players == null || Players [0] == null || Players [0].mValidState == false) {
			return;
		}

		// A long jump is cast as the tribe's jump skill.
		Players [0].DO_SKILL(dataObject.GetJumpSkillIndex (Players [0].AvatarInfo.mTribe [0]), true, false , 1);
    }

    /// <summary>
    /// The tribe's run skill casts nothing. It toggles mFAST_RUN_STATE, saves it as IsRunState for
    /// R_ZONE_2_OK to restore, and broadcasts the change. The attack-03 and attack-08 skills go
    /// through DO_REGION_ATTACK_SKILL and every other skill through DO_SKILL. The skill button is
    /// told only when the cast succeeds.
    /// </summary>
    private void On_ACTIVE_SKILL(int currSkillIndex)
    {
		if (Players == null || Players [0] == null || Players [0].mValidState == false) {
			return;
		}

        if (currSkillIndex == dataObject.GetRunSkillIndex(Players[0].AvatarInfo.mTribe[0]))
        {
            if (mFAST_RUN_STATE == true)
            {
                mFAST_RUN_STATE = false;
                PlayerPrefs.SetInt("IsRunState", 0x00);
                BroadCastMessenger.Broadcast(5);
            }
            else
            {
                mFAST_RUN_STATE = true;
                PlayerPrefs.SetInt("IsRunState", 0x01);
                BroadCastMessenger.Broadcast(5);
            }
            return;
        }
		else if (currSkillIndex != dataObject.GetAttack03SkillIndex(Players[0].AvatarInfo.mTribe[0], Players[0].AvatarInfo.mWeapon)
               && currSkillIndex != dataObject.GetAttack08SkillIndex(Players[0].AvatarInfo.mTribe[0], Players[0].AvatarInfo.mWeapon)) {
			if (Players [0].DO_SKILL (currSkillIndex, true, false, 1) == true) {
				if (null != UIInGame.Instance && null != UIInGame.Instance.UISkillBtns) {
					UIInGame.Instance.UISkillBtns.ACT_SKILL (currSkillIndex);
				}
			}
		} else {
			if (Players [0].DO_REGION_ATTACK_SKILL (currSkillIndex) == true) {
				if (null != UIInGame.Instance && null != UIInGame.Instance.UISkillBtns) {
					UIInGame.Instance.UISkillBtns.ACT_SKILL (currSkillIndex);
				}
			}
		}
    }

    private void On_ACTIVE_ITEM_PICKUP()
    {
		if (Players == null || Players [0] == null || Players [0].mValidState == false) {
			return;
		}

		// Pickup targets the nearest pickable item with all four item types allowed.
		setTargetForFieldItemActorState (1, 1, 1, 1);
    }

    private void On_ACTIVE_GREET()
    {
		if (Players == null || Players [0] == null || Players [0].mValidState == false) {
			return;
		}

		Players [0].DO_GREET();
    }

    private void On_ACTIVE_CHARGESIGN()
    {
		if (Players == null || Players [0] == null || Players [0].mValidState == false) {
			return;
		}

		Players [0].DO_CHARGESIGN ();
    }

    private void On_ACTIVE_CHEER()
    {
		if (Players == null || Players [0] == null || Players [0].mValidState == false) {
			return;
		}

		Players[0].DO_CHEER();
    }

    private void On_ACTIVE_SITDOWN()
    {
		if (Players == null || Players [0] == null || Players [0].mValidState == false) {
			return;
		}

		Players [0].DO_SITDOWN_AND_STAND ();
    }

    private void On_ACTIVE_DRINK()
    {
		if (Players == null || Players [0] == null || Players [0].mValidState == false) {
			return;
		}

		Players[0].DO_DRINK();
    }

    /// <summary>
    /// Toggles auto combat. When IsCao is true or pvpMode is CAO, auto combat is always turned off.
    /// It cannot be turned on while mCommunityObjectInfo[0] is 3, the same state in which
    /// SetPickingTarget refuses selection. Every branch that changes state also clears the
    /// selection and resets the actor info panel.
    /// </summary>
    private void On_ACTIVE_AUTOCOMBAT()
    {
		if (Players == null || Players [0] == null || Players [0].mValidState == false) {
			return;
		}

		if (inputManager == null) {
			return;
		}

		if (IsCao == true) {
			mAUTO_COMBAT_STATE = false;
			PlayerPrefs.SetInt ("IsAutoState", 0x00);
			INITIALIZE_CURR_SET_TARGET ();

			if (null != UIInGame.Instance.UIActorInfo) {
				UIInGame.Instance.UIActorInfo.Reset ();
			}
		} else {
			if (pvpMode == PVPMODE.CAO) {
				mAUTO_COMBAT_STATE = false;
				PlayerPrefs.SetInt ("IsAutoState", 0x00);
				INITIALIZE_CURR_SET_TARGET ();

				if (null != UIInGame.Instance.UIActorInfo) {
					UIInGame.Instance.UIActorInfo.Reset ();
				}
			} else {
				if (mAUTO_COMBAT_STATE == true) {
					mAUTO_COMBAT_STATE = false;
					PlayerPrefs.SetInt ("IsAutoState", 0x00);
					INITIALIZE_CURR_SET_TARGET ();

					if (null != UIInGame.Instance.UIActorInfo) {
						UIInGame.Instance.UIActorInfo.Reset ();
					}
				} else {
					if (Players [0].AvatarInfo.mCommunityObjectInfo [0] != 3) {
						mAUTO_COMBAT_STATE = true;
						PlayerPrefs.SetInt ("IsAutoState", 0x01);
						INITIALIZE_CURR_SET_TARGET ();

						if (null != UIInGame.Instance.UIActorInfo) {
							UIInGame.Instance.UIActorInfo.Reset ();
						}

						// Turning auto combat on records the current position as the hunting post.
						// The monster search only picks monsters within 20 units of it, and a
						// chosen target is kept while within 30.
						Players [0].mAUTO_HUNT_POST_COORD = new Vector3 (Players [0].AvatarInfo.mG_ACTION_INFO.mCoord_1 [0],
                                                                         Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
                                                                         Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
					}
				}
			}
		}

		// The press flag is cleared after every toggle, including presses that changed nothing.
		BroadCastMessenger.Broadcast (4);
		inputManager.IsPressAuto = false;
    }

    private void On_ACTIVE_BUFFSKILL()
    {
		if (Players == null || Players [0] == null || Players [0].mValidState == false) {
			return;
		}

		Players[0].DO_SKILL(dataObject.GetWeaponBuffSkillIndex(Players[0].AvatarInfo.mTribe[0], Players[0].AvatarInfo.mWeapon), true, false , 1);
    }

	private void On_ACTIVE_HIGH_BUFFSKILL()
	{
		if (Players == null || Players [0] == null || Players [0].mValidState == false) {
			return;
		}

		Players [0].DO_SKILL(83, true, false , 1);
	}

    private void On_ACTIVE_CHARGINGSKILL()
    {
		if (Players == null || Players [0] == null || Players [0].mValidState == false) {
			return;
		}

		Players [0].DO_SKILL (dataObject.GetDamageSkillIndex (Players [0].AvatarInfo.mTribe [0]), true, false , 1);
    }
	#endregion

	/// <summary>
	/// Maps pet growth before and after the new experience onto five steps, stores the new
	/// experience on equipment slot 0, and returns true with the level-up effect when the step
	/// changes. Steps are [0,25) = 1, [25,50) = 2, [50,75) = 3, [75,100) = 4, and 5 for anything
	/// else, including negative growth. Example: growth 24 then 26 goes from step 1 to 2, so true;
	/// 51 then 74 stays at 3, so false.
	/// </summary>
	public bool IsChangeMysticModel(int clientIndex, int experience)
	{
		float prevGrowth = dataObject.GetPetGrowth (Players[clientIndex].AvatarInfo.mEquipInfo [0].mIndex, Players[clientIndex].AvatarInfo.mEquipInfo [0].mExperience);
		float nextGrowth = dataObject.GetPetGrowth (Players[clientIndex].AvatarInfo.mEquipInfo [0].mIndex, experience);

		int prevStep, nextStep;

		if (0.0f <= prevGrowth && prevGrowth < 25f) {
			prevStep = 1;
		} else if (25f <= prevGrowth && prevGrowth < 50f) {
			prevStep = 2;
		} else if (50f <= prevGrowth && prevGrowth < 75f) {
			prevStep = 3;
		} else if (75f <= prevGrowth && prevGrowth < 100f) {
			prevStep = 4;
		} else {
			prevStep = 5;
		}

		if (0.0f <= nextGrowth && nextGrowth < 25f) {
			nextStep = 1;
		} else if (25f <= nextGrowth && nextGrowth < 50f) {
			nextStep = 2;
		} else if (50f <= nextGrowth && nextGrowth < 75f) {
			nextStep = 3;
		} else if (75f <= nextGrowth && nextGrowth < 100f) {
			nextStep = 4;
		} else {
			nextStep = 5;
		}

		// The experience is written before the result is returned, so it is stored even when the
		// step does not change.
		InGameManager.Instance.Players [clientIndex].AvatarInfo.mEquipInfo [0].mExperience = experience;

		if (prevStep != nextStep) {
			InGameManager.Instance.Players [clientIndex].PetLevelUpFX ();
			return true;
		}

		return false;
	}

	/// <summary>
	/// Applies one shadow setting to every live player, monster and NPC and to the map's trees.
	/// Update then overrides it each frame for NPCs and for non-guard monsters, based on distance.
	/// </summary>
	public void SetShadowState(bool shadowCastState)
	{
		if (Players != null) {
			for (int i = 0; i < Players.Length; i++) {
				if (Players [i].mValidState == false) {
					continue;
				}

				Players [i].ReSetShadowCastState (shadowCastState);
			}
		}

		if (Enemys != null) {
			for (int i = 0; i < Enemys.Length; i++) {
				if (Enemys [i].mValidState == false) {
					continue;
				}
					
				Enemys [i].ResetShadowCastState (shadowCastState);
			}
		}

		if (Npcs != null) {
			for (int i = 0; i < Npcs.Length; i++) {
				if (Npcs [i].mValidState == false) {
					continue;
				}
					
				Npcs [i].ResetShadowCastState (shadowCastState);
			}
		}

		if (null != MapObject) {
			(MapObject.GetComponent<S13_MAP_OBJECT> ()).ResetTreeShadowCastState (shadowCastState);
		}
	}

	public void SetEnviromentState(bool isActive) {
	}

	/// <summary>
	/// Shows a number on the first idle HUD: type 0 uses the damage pool and any other type the hit
	/// pool. A null target, the HUD option being off, or every HUD being busy means nothing is
	/// shown.
	/// </summary>
	public void SetBattleHudsObject(int dmg, GameObject TartObject, int type, int isCritical) {
		if (null == TartObject) {
			return;
		}

		if (OptionData.Instance.OptionSetting.GetEnableBattleHudEffect() == false) {
			return;
		}

		if (type == 0) {
			for (int i = 0; i < BattleDmgHuds.Length; i++) {
				if (null == BattleDmgHuds [i]) {
					continue;
				}

				if (BattleDmgHuds [i].isActive == false) {
					BattleDmgHuds [i].SetActiveHudAction (dmg, TartObject.transform, type, isCritical);
					break;
				}
			}
		} else {
			for (int i = 0; i < BattleHitHuds.Length; i++) {
				if (null == BattleHitHuds [i]) {
					continue;
				}

				if (BattleHitHuds [i].isActive == false) {
					BattleHitHuds [i].SetActiveHudAction (dmg, TartObject.transform, type, isCritical);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Experience HUDs always follow the local player; the first idle one is used, and nothing is
	/// shown when all are busy.
	/// </summary>
	public void SetBattleExpHudObject(int exp) {
		if (OptionData.Instance.OptionSetting.GetEnableBattleExpEffect() == false) {
			return;
		}

		for (int i = 0; i < BattleExpHuds.Length; i++) {
			if (null == BattleExpHuds [i]) {
				continue;
			}

			if (BattleExpHuds [i].isActive == false) {
				BattleExpHuds [i].SetActiveHudExpAction (exp, Instance.Players[0].transform);
				break;
			}
		}
	}

	/// <summary>
	/// Unlike SetBattleHudsObject, this does not check targetObject for null before reading its
	/// transform.
	/// </summary>
	public void SetBattleEffectHudObject(int type, GameObject targetObject) {
		if (OptionData.Instance.OptionSetting.GetEnableBattleHudEffect() == false) {
			return;
		}

		for (int i = 0; i < BattleEffectHuds.Length; i++) {
			if (null == BattleEffectHuds [i]) {
				continue;
			}

			if (BattleEffectHuds [i].isActive == false) {
				BattleEffectHuds [i].SetActiveBattleEffectAction (type, targetObject.transform);
				break;
			}
		}
	}

	/// <summary>
	/// The damage pool is twice MAX_BATTLE_HUD_CNT, so a count of 10 gives 20 damage HUDs. Slots
	/// whose prefab fails to load stay null.
	/// </summary>
	private void loadBattleHuds() {
		BattleDmgHuds = new HudObject[UtilitySetting.MAX_BATTLE_HUD_CNT*2];
		for (int i = 0; i < BattleDmgHuds.Length; i++) {
            GameObject obj = AssetLoad.CreateUIPrefabLoad("BattleHUD_Damage");
			if (null != obj) {
				obj.transform.parent		= UIController.Instance.ActorHudRoot;
				obj.transform.localPosition 	= Vector3.zero;
				obj.transform.localRotation	= Quaternion.identity;
				obj.transform.localScale	= Vector3.one;

				BattleDmgHuds [i] = obj.GetComponent<HudObject> ();
				BattleDmgHuds [i].Initialize ();
			}
		}
	}

	/// <summary>
	/// Hit HUDs reuse the damage prefab and are renamed BattleHUD_Hit.
	/// </summary>
	private void loadBattleHitHuds() {
		BattleHitHuds = new HudObject[UtilitySetting.MAX_BATTLE_HUD_CNT];
		for (int i = 0; i < BattleHitHuds.Length; i++) {
			GameObject obj = AssetLoad.CreateUIPrefabLoad("BattleHUD_Damage");
			if (null != obj) {
				obj.transform.parent		= UIController.Instance.ActorHudRoot;
				obj.transform.localPosition 	= Vector3.zero;
				obj.transform.localRotation	= Quaternion.identity;
				obj.transform.localScale	= Vector3.one;
				obj.name = "BattleHUD_Hit";

				BattleHitHuds [i] = obj.GetComponent<HudObject> ();
				BattleHitHuds [i].Initialize ();
			}
		}
	}

	private void loadBattleExpHuds() {
		BattleExpHuds = new HudObject[UtilitySetting.MAX_BATTLE_HUD_CNT];
		for (int i = 0; i < BattleExpHuds.Length; i++) {
            GameObject obj = AssetLoad.CreateUIPrefabLoad("BattleHUD_Exp");
			if (null != obj) {
				obj.transform.parent		= UIController.Instance.ActorHudRoot;
				obj.transform.localPosition 	= Vector3.zero;
				obj.transform.localRotation	= Quaternion.identity;
				obj.transform.localScale	= Vector3.one;

				BattleExpHuds [i] = obj.GetComponent<HudObject> ();
				BattleExpHuds [i].Initialize ();
			}
		}
	}

	private void loadBattleEffects() {
		BattleEffectHuds = new HudObject[UtilitySetting.MAX_BATTLE_HUD_CNT];
		for (int i = 0; i < BattleEffectHuds.Length; i++) {
			GameObject obj = AssetLoad.CreateUIPrefabLoad("BattleHUD");
			if (null != obj) {
				obj.transform.parent		= UIController.Instance.ActorHudRoot;
				obj.transform.localPosition 	= Vector3.zero;
				obj.transform.localRotation	= Quaternion.identity;
				obj.transform.localScale	= Vector3.one;

				BattleEffectHuds [i] = obj.GetComponent<HudObject> ();
				BattleEffectHuds [i].Initialize ();
			}
		}
	}

	/// <summary>
	/// Hides an actor's meshes while the camera's local position lies inside a box around it, and
	/// shows them otherwise. For the local player the box spans x and z within 0.5 and y from 1
	/// below its position to its object height. Example: a player at (10,0,10) with height 2 and
	/// the camera at (10.2,1.5,10.3) is inside, so the player is hidden. Monsters and NPCs use
	/// their radius for x and z and their height for y; items use their radius for all three.
	/// </summary>
	private void isCameraCollision()
    {
		if (Players != null) {
			for (int i = 0; i < Players.Length; i++) {
				if (Players [i].mValidState == false) {
					continue;
				}

				// Only slot 0 is tested, so other players are never hidden by this check.
				if (i > 0) {
					continue;
				}

				if (Players [i].transform.localPosition.y - 1.0f < MainCamera.transform.localPosition.y) {
					if (MainCamera.transform.localPosition.y < Players [i].transform.localPosition.y + Players [i].GetObjectHeight ()) {
						if (Players [i].transform.localPosition.x - 0.5f < MainCamera.transform.localPosition.x) {
							if (MainCamera.transform.localPosition.x < Players [i].transform.localPosition.x + 0.5f) {
								if (Players [i].transform.localPosition.z - 0.5f < MainCamera.transform.localPosition.z) {
									if (MainCamera.transform.localPosition.z <= Players [i].transform.localPosition.z + 0.5f) {
										setActiveRenders (UtilitySetting.RENDER_TYPE.AVATAR, i, false);
									} else {
										setActiveRenders (UtilitySetting.RENDER_TYPE.AVATAR, i, true);
									}
								} else {
									setActiveRenders (UtilitySetting.RENDER_TYPE.AVATAR, i, true);
								}
							} else {
								setActiveRenders (UtilitySetting.RENDER_TYPE.AVATAR, i, true);
							}
						} else {
							setActiveRenders (UtilitySetting.RENDER_TYPE.AVATAR, i, true);
						}
					} else {
						setActiveRenders (UtilitySetting.RENDER_TYPE.AVATAR, i, true);
					}
				} else {
					setActiveRenders (UtilitySetting.RENDER_TYPE.AVATAR, i, true);
				}
			}
		}

		if (Enemys != null) {
			for (int i = 0; i < Enemys.Length; i++) {
				if (Enemys [i].mValidState == false) {
					continue;
				}

				if (Enemys [i].transform.localPosition.y < MainCamera.transform.localPosition.y) {
					if (MainCamera.transform.localPosition.y < Enemys [i].transform.localPosition.y + Enemys [i].GetObjectHeight ()) {
						if (Enemys [i].transform.localPosition.x - Enemys [i].GetObjectRadius () < MainCamera.transform.localPosition.x) {
							if (MainCamera.transform.localPosition.x < Enemys [i].transform.localPosition.x + Enemys [i].GetObjectRadius ()) {
								if (Enemys [i].transform.localPosition.z - Enemys [i].GetObjectRadius () < MainCamera.transform.localPosition.z) {
									if (MainCamera.transform.localPosition.z < Enemys [i].transform.localPosition.z + Enemys [i].GetObjectRadius ()) {
										setActiveRenders (UtilitySetting.RENDER_TYPE.MONSTER, i, false);
									} else {
										setActiveRenders (UtilitySetting.RENDER_TYPE.MONSTER, i, true);
									}
								} else {
									setActiveRenders (UtilitySetting.RENDER_TYPE.MONSTER, i, true);
								}
							} else {
								setActiveRenders (UtilitySetting.RENDER_TYPE.MONSTER, i, true);
							}
						} else {
							setActiveRenders (UtilitySetting.RENDER_TYPE.MONSTER, i, true);
						}
					} else {
						setActiveRenders (UtilitySetting.RENDER_TYPE.MONSTER, i, true);
					}
				} else {
					setActiveRenders (UtilitySetting.RENDER_TYPE.MONSTER, i, true);
				}
			}
		}

		if (Npcs != null) {
			for (int i = 0; i < Npcs.Length; i++) {
				if (Npcs [i].mValidState == false) {
					continue;
				}

				// NPCs whose first mesh is already disabled, such as those Update hides beyond 100
				// units, are skipped so this check cannot show them again.
				if (Npcs [i].GetComponentsInChildren<SkinnedMeshRenderer> ()[0].enabled == false) {
					continue;
				}

				if (Npcs [i].transform.localPosition.y < MainCamera.transform.localPosition.y) {
					if (MainCamera.transform.localPosition.y < Npcs [i].transform.localPosition.y + Npcs [i].GetObjectHeight ()) {
						if (Npcs [i].transform.localPosition.x - Npcs [i].GetObjectRadius () < MainCamera.transform.localPosition.x) {
							if (MainCamera.transform.localPosition.x < Npcs [i].transform.localPosition.x + Npcs [i].GetObjectRadius ()) {
								if (Npcs [i].transform.localPosition.z - Npcs [i].GetObjectRadius () < MainCamera.transform.localPosition.z) {
									if (MainCamera.transform.localPosition.z < Npcs [i].transform.localPosition.z + Npcs [i].GetObjectRadius ()) {
										setActiveRenders (UtilitySetting.RENDER_TYPE.NPC, i, false);
									} else {
										setActiveRenders (UtilitySetting.RENDER_TYPE.NPC, i, true);
									}
								} else {
									setActiveRenders (UtilitySetting.RENDER_TYPE.NPC, i, true);
								}
							} else {
								setActiveRenders (UtilitySetting.RENDER_TYPE.NPC, i, true);
							}
						} else {
							setActiveRenders (UtilitySetting.RENDER_TYPE.NPC, i, true);
						}
					} else {
						setActiveRenders (UtilitySetting.RENDER_TYPE.NPC, i, true);
					}
				} else {
					setActiveRenders (UtilitySetting.RENDER_TYPE.NPC, i, true);
				}
			}
		}

		if (Items != null) {
			for (int i = 0; i < Items.Length; i++) {
				if (Items [i].mValidState == false) {
					continue;
				}

				if (Items [i].transform.localPosition.y < MainCamera.transform.localPosition.y) {
					if (MainCamera.transform.localPosition.y < Items [i].transform.localPosition.y + Items [i].GetObjectRadius ()) {
						if (Items [i].transform.localPosition.x - Items [i].GetObjectRadius () < MainCamera.transform.localPosition.x) {
							if (MainCamera.transform.localPosition.x < Items [i].transform.localPosition.x + Items [i].GetObjectRadius ()) {
								if (Items [i].transform.localPosition.z - Items [i].GetObjectRadius () < MainCamera.transform.localPosition.z) {
									if (MainCamera.transform.localPosition.z < Items [i].transform.localPosition.z + Items [i].GetObjectRadius ()) {
										setActiveRenders (UtilitySetting.RENDER_TYPE.ITEM, i, false);
									} else {
										setActiveRenders (UtilitySetting.RENDER_TYPE.ITEM, i, true);
									}
								} else {
									setActiveRenders (UtilitySetting.RENDER_TYPE.ITEM, i, true);
								}
							} else {
								setActiveRenders (UtilitySetting.RENDER_TYPE.ITEM, i, true);
							}
						} else {
							setActiveRenders (UtilitySetting.RENDER_TYPE.ITEM, i, true);
						}
					} else {
						setActiveRenders (UtilitySetting.RENDER_TYPE.ITEM, i, true);
					}
				} else {
					setActiveRenders (UtilitySetting.RENDER_TYPE.ITEM, i, true);
				}
			}
		}
	}

	/// <summary>
	/// Enables or disables the SkinnedMeshRenderers under the actor in the given pool slot. For
	/// players with both mDECO_1 and mHEAD set, the renderers under mHEAD are then switched off
	/// whatever isActive is.
	/// </summary>
	private void setActiveRenders(int type, int sortIndex, bool isActive)
	{
		SkinnedMeshRenderer[] skinnedMeshRenderer = null;
		SkinnedMeshRenderer[] skinnedMeshRendererForCloak = null;

		switch (type) {
		case UtilitySetting.RENDER_TYPE.AVATAR:
			if (null != Players [sortIndex].mDECO_1 && null != Players [sortIndex].mHEAD) {
				skinnedMeshRendererForCloak = Players [sortIndex].mHEAD.GetComponentsInChildren<SkinnedMeshRenderer> ();
			}

			skinnedMeshRenderer = Players [sortIndex].GetComponentsInChildren<SkinnedMeshRenderer> ();

			break;
		case UtilitySetting.RENDER_TYPE.MONSTER:
			skinnedMeshRenderer = Enemys [sortIndex].GetComponentsInChildren<SkinnedMeshRenderer> ();
			break;
		case UtilitySetting.RENDER_TYPE.NPC:
			skinnedMeshRenderer = Npcs [sortIndex].GetComponentsInChildren<SkinnedMeshRenderer> ();
			break;
		case UtilitySetting.RENDER_TYPE.ITEM:
			skinnedMeshRenderer = Items [sortIndex].GetComponentsInChildren<SkinnedMeshRenderer> ();
			break;
		}

		if (type == UtilitySetting.RENDER_TYPE.AVATAR) {
			if (skinnedMeshRenderer != null) {
				for (int i = 0; i < skinnedMeshRenderer.Length; i++) {
					// Renderers already in the requested state are not written.
					if (skinnedMeshRenderer [i].enabled == isActive) {
						continue;
					}

					skinnedMeshRenderer [i].enabled = isActive;
				}
			}

			if (skinnedMeshRendererForCloak != null) {
				for (int i = 0; i < skinnedMeshRendererForCloak.Length; i++) {
					if (skinnedMeshRendererForCloak [i].enabled == true) {
						skinnedMeshRendererForCloak [i].enabled = false;
					}
				}
			}
		} else {
			if (skinnedMeshRenderer != null) {
				for (int i = 0; i < skinnedMeshRenderer.Length; i++) {
					if (skinnedMeshRenderer [i].enabled == isActive) {
						break;
					}

					skinnedMeshRenderer [i].enabled = isActive;
				}
			}
		}
	}

	private void setActiveDelayForTexture(bool isActive)
	{
		if (null != DelayForTexture) {
			UtilitySetting.SET_ACTIVE_GAMEOBJECT (isActive, DelayForTexture.gameObject);
		}
	}

	/// <summary>
	/// True for the Z001, Z002, Z003 and Z022 zones and for the raw zone numbers 86 to 99 and 41.
	/// </summary>
	public bool CHECK_ONE_CHANNEL_ZONE(int tZoneNumber)
	{
		if (tZoneNumber == UtilitySetting.ZONE_NUMBER.Z001)	 {
			return true;
		}

		if (tZoneNumber == UtilitySetting.ZONE_NUMBER.Z002)	 {
			return true;
		}

		if (tZoneNumber == UtilitySetting.ZONE_NUMBER.Z003)	 {
			return true;
		}

		if (tZoneNumber == UtilitySetting.ZONE_NUMBER.Z022)	 {
			return true;
		}

		if(tZoneNumber == 86
			|| tZoneNumber == 87
			|| tZoneNumber == 88
			|| tZoneNumber == 89

			|| tZoneNumber == 90
			|| tZoneNumber == 91
			|| tZoneNumber == 92
			|| tZoneNumber == 93

			|| tZoneNumber == 94
			|| tZoneNumber == 95
			|| tZoneNumber == 96
			|| tZoneNumber == 97

			|| tZoneNumber == 98
			|| tZoneNumber == 99

			|| tZoneNumber == 41
		) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns whether a zone accepts a tribe. A second tribe value of 0 keeps the first tribe; any
	/// other value becomes 4, which only passes the open zones. Z022, Z080 to Z085, Z086 to Z099
	/// and Z041 are open to all. Every other listed zone accepts exactly one of tribes 1 to 3, and
	/// unlisted zones return false. Example: tribes (2, 0) in Z007 give true, while (2, 1) become 4
	/// and give false.
	/// </summary>
	public bool CHECK_TRIBE_ZONE(int tTribe_1, int tTribe_2, int tZoneNumber)
	{
		int localTribe;

		if (tTribe_2 == 0) {
			localTribe = tTribe_1;
		} else {
			localTribe = 4;
		}

		switch (tZoneNumber) {
		case UtilitySetting.ZONE_NUMBER.Z001:
			if (localTribe == 1) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z002:
			if (localTribe == 2) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z003:
			if (localTribe == 3) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z004:
			if (localTribe == 1) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z005:
			if (localTribe == 1) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z006:
			if (localTribe == 1) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z007:
			if (localTribe == 2) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z008:
			if (localTribe == 2) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z009:
			if (localTribe == 2) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z010:
			if (localTribe == 3) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z011:
			if (localTribe == 3) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z012:
			if (localTribe == 3) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z013:
			if (localTribe == 1) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z014:
			if (localTribe == 1) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z015:
			if (localTribe == 1) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z016:
			if (localTribe == 2) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z017:
			if (localTribe == 2) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z018:
			if (localTribe == 2) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z019:
			if (localTribe == 3) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z020:
			if (localTribe == 3) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z021:
			if (localTribe == 3) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z022:
			return true;
		case UtilitySetting.ZONE_NUMBER.Z023:
			if (localTribe == 1) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z024:
			if (localTribe == 1) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z025:
			if (localTribe == 1) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z026:
			if (localTribe == 1) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z027:
			if (localTribe == 1) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z028:
			if (localTribe == 1) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z029:
			if (localTribe == 2) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z030:
			if (localTribe == 2) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z031:
			if (localTribe == 2) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z032:
			if (localTribe == 2) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z033:
			if (localTribe == 2) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z034:
			if (localTribe == 2) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z035:
			if (localTribe == 3) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z036:
			if (localTribe == 3) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z037:
			if (localTribe == 3) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z038:
			if (localTribe == 3) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z039:
			if (localTribe == 3) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z040:
			if (localTribe == 3) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z080:
			return true;
		case UtilitySetting.ZONE_NUMBER.Z081:
			return true;
		case UtilitySetting.ZONE_NUMBER.Z082:
			return true;
		case UtilitySetting.ZONE_NUMBER.Z083:
			return true;
		case UtilitySetting.ZONE_NUMBER.Z084:
			return true;
		case UtilitySetting.ZONE_NUMBER.Z085:
			return true;
		case UtilitySetting.ZONE_NUMBER.Z050:
			if (localTribe == 1) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z051:
			if (localTribe == 1) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z052:
			if (localTribe == 1) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z053:
			if (localTribe == 1) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z054:
			if (localTribe == 1) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z055:
			if (localTribe == 2) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z056:
			if (localTribe == 2) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z057:
			if (localTribe == 2) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z058:
			if (localTribe == 2) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z059:
			if (localTribe == 2) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z060:
			if (localTribe == 3) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z061:
			if (localTribe == 3) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z062:
			if (localTribe == 3) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z063:
			if (localTribe == 3) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z064:
			if (localTribe == 3) {
				return true;
			}
			break;
		case UtilitySetting.ZONE_NUMBER.Z086:
			return true;
		case UtilitySetting.ZONE_NUMBER.Z087:
			return true;
		case UtilitySetting.ZONE_NUMBER.Z088:
			return true;
		case UtilitySetting.ZONE_NUMBER.Z089:
			return true;
		case UtilitySetting.ZONE_NUMBER.Z090:
			return true;
		case UtilitySetting.ZONE_NUMBER.Z091:
			return true;
		case UtilitySetting.ZONE_NUMBER.Z092:
			return true;
		case UtilitySetting.ZONE_NUMBER.Z093:
			return true;
		case UtilitySetting.ZONE_NUMBER.Z094:
			return true;
		case UtilitySetting.ZONE_NUMBER.Z095:
			return true;
		case UtilitySetting.ZONE_NUMBER.Z096:
			return true;
		case UtilitySetting.ZONE_NUMBER.Z097:
			return true;
		case UtilitySetting.ZONE_NUMBER.Z098:
			return true;
		case UtilitySetting.ZONE_NUMBER.Z099:
			return true;
		case UtilitySetting.ZONE_NUMBER.Z041:
			return true;
		}

		return false;
	}

	/// <summary>
	/// True for Z001 to Z021, Z080 to Z082, and the first two zones of each five-zone premium
	/// dungeon group (Z050, Z051, Z055, Z056, Z060, Z061).
	/// </summary>
	public bool CHECK_LOW_LEVEL_ZONE(int tZoneNumber)
	{
		switch (tZoneNumber) {
		case UtilitySetting.ZONE_NUMBER.Z001: return true;
		case UtilitySetting.ZONE_NUMBER.Z002: return true;
		case UtilitySetting.ZONE_NUMBER.Z003: return true;

		case UtilitySetting.ZONE_NUMBER.Z004: return true;
		case UtilitySetting.ZONE_NUMBER.Z005: return true;
		case UtilitySetting.ZONE_NUMBER.Z006: return true;

		case UtilitySetting.ZONE_NUMBER.Z007: return true;
		case UtilitySetting.ZONE_NUMBER.Z008: return true;
		case UtilitySetting.ZONE_NUMBER.Z009: return true;

		case UtilitySetting.ZONE_NUMBER.Z010: return true;
		case UtilitySetting.ZONE_NUMBER.Z011: return true;
		case UtilitySetting.ZONE_NUMBER.Z012: return true;

		case UtilitySetting.ZONE_NUMBER.Z013: return true;
		case UtilitySetting.ZONE_NUMBER.Z014: return true;
		case UtilitySetting.ZONE_NUMBER.Z015: return true;

		case UtilitySetting.ZONE_NUMBER.Z016: return true;
		case UtilitySetting.ZONE_NUMBER.Z017: return true;
		case UtilitySetting.ZONE_NUMBER.Z018: return true;

		case UtilitySetting.ZONE_NUMBER.Z019: return true;
		case UtilitySetting.ZONE_NUMBER.Z020: return true;
		case UtilitySetting.ZONE_NUMBER.Z021: return true;

		case UtilitySetting.ZONE_NUMBER.Z080: return true;
		case UtilitySetting.ZONE_NUMBER.Z081: return true;
		case UtilitySetting.ZONE_NUMBER.Z082: return true;

		case UtilitySetting.ZONE_NUMBER.Z050: return true;
		case UtilitySetting.ZONE_NUMBER.Z051: return true;

		case UtilitySetting.ZONE_NUMBER.Z055: return true;
		case UtilitySetting.ZONE_NUMBER.Z056: return true;

		case UtilitySetting.ZONE_NUMBER.Z060: return true;
		case UtilitySetting.ZONE_NUMBER.Z061: return true;
		}

		return false;
	}

	/// <summary>
	/// True for Z050 to Z064, listed in three groups of five.
	/// </summary>
	public bool CHECK_PREMIUM_DUNGEON_ZONE(int tZoneNumber)
	{
		switch (tZoneNumber) {

		case UtilitySetting.ZONE_NUMBER.Z050: return true;
		case UtilitySetting.ZONE_NUMBER.Z051: return true;
		case UtilitySetting.ZONE_NUMBER.Z052: return true;
		case UtilitySetting.ZONE_NUMBER.Z053: return true;
		case UtilitySetting.ZONE_NUMBER.Z054: return true;

		case UtilitySetting.ZONE_NUMBER.Z055: return true;
		case UtilitySetting.ZONE_NUMBER.Z056: return true;
		case UtilitySetting.ZONE_NUMBER.Z057: return true;
		case UtilitySetting.ZONE_NUMBER.Z058: return true;
		case UtilitySetting.ZONE_NUMBER.Z059: return true;

		case UtilitySetting.ZONE_NUMBER.Z060: return true;
		case UtilitySetting.ZONE_NUMBER.Z061: return true;
		case UtilitySetting.ZONE_NUMBER.Z062: return true;
		case UtilitySetting.ZONE_NUMBER.Z063: return true;
		case UtilitySetting.ZONE_NUMBER.Z064: return true;
		}

		return false;
	}

	/// <summary>
	/// True for Z086 to Z099 and Z041; the player attack rules use this set as well as zones 23 to
	/// 40.
	/// </summary>
	public bool CHECK_ZONE_086_TYPE(int tZoneNumber)
	{
		switch (tZoneNumber) {
		case UtilitySetting.ZONE_NUMBER.Z086: return true;
		case UtilitySetting.ZONE_NUMBER.Z087: return true;
		case UtilitySetting.ZONE_NUMBER.Z088: return true;
		case UtilitySetting.ZONE_NUMBER.Z089: return true;

		case UtilitySetting.ZONE_NUMBER.Z090: return true;
		case UtilitySetting.ZONE_NUMBER.Z091: return true;
		case UtilitySetting.ZONE_NUMBER.Z092: return true;
		case UtilitySetting.ZONE_NUMBER.Z093: return true;

		case UtilitySetting.ZONE_NUMBER.Z094: return true;
		case UtilitySetting.ZONE_NUMBER.Z095: return true;
		case UtilitySetting.ZONE_NUMBER.Z096: return true;
		case UtilitySetting.ZONE_NUMBER.Z097: return true;

		case UtilitySetting.ZONE_NUMBER.Z098: return true;
		case UtilitySetting.ZONE_NUMBER.Z099: return true;
		case UtilitySetting.ZONE_NUMBER.Z041: return true;
		}

		return false;
	}

	/// <summary>
	/// True for Z070 to Z078.
	/// </summary>
	public bool CHECK_RAID_ZONE(int tZoneNumber)
	{
		switch (tZoneNumber) {
		case UtilitySetting.ZONE_NUMBER.Z070: return true;
		case UtilitySetting.ZONE_NUMBER.Z071: return true;
		case UtilitySetting.ZONE_NUMBER.Z072: return true;
		case UtilitySetting.ZONE_NUMBER.Z073: return true;
		case UtilitySetting.ZONE_NUMBER.Z074: return true;
		case UtilitySetting.ZONE_NUMBER.Z075: return true;
		case UtilitySetting.ZONE_NUMBER.Z076: return true;
		case UtilitySetting.ZONE_NUMBER.Z077: return true;
		case UtilitySetting.ZONE_NUMBER.Z078: return true;
		}

		return false;
	}

	/// <summary>
	/// Decides whether the local player may attack an object. It fails when the local player is
	/// missing or dead, or the object is not live in its pool. Players are checked through
	/// single-pass while blocks, each a rule that can return true and otherwise breaks to the next;
	/// if none matches the result is false. NPCs can be attacked unless auto combat is on or
	/// community state is 3; monsters unless dead or a protected guard; items never.
	/// </summary>
	public bool CHECK_ATTACK_TARGET_POSSIBLE(int tObjectSort, int tObjectIndex, int tUniqueNumber, int tRegionAttackState = 0)
	{
		if (Players == null || Players [0] == null || Players [0].mValidState == false) {
			return false;
		}

		// The object must be live in its pool; -1 means not found or an unknown sort.
		int tObjectClientIndex = GET_OBJECT_CLIENT_INDEX (tObjectSort, tObjectIndex, tUniqueNumber);
		if (tObjectClientIndex == -1) {
			return false;
		}

		if (Players [0].AvatarInfo.mLifeInfo [1] <= 0) {
			return false;
		}

		if (tObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.AVATAR) {
			if (tObjectClientIndex == 0) {
				return false;
			}

			// A nonzero tRegionAttackState skips the auto-combat refusal, so region attacks can
			// hit players during auto combat.
			if (tRegionAttackState == 0) {
				if (mAUTO_COMBAT_STATE == true) {
					return false;
				}
			}

			if (Players [tObjectClientIndex].AvatarInfo.mLifeInfo [1] <= 0) {
				return false;
			}

			// In community state 3, only the player recorded in entries 2 and 3 of that array can
			// be attacked, and every later rule is bypassed.
			if (Players [0].AvatarInfo.mCommunityObjectInfo [0] == 3) {
				if (Players [0].AvatarInfo.mCommunityObjectInfo [2] == Players [tObjectClientIndex].ObjectIndex && Players [0].AvatarInfo.mCommunityObjectInfo [3] == Players [tObjectClientIndex].UniqueNumber) {
					return true;
				} else {
					return false;
				}
			}

			int tArray;

			// Rule: in zones 80 to 85 while that zone's level battle state is 2, opposing tribes
			// may fight; zone 82 reads slot 2. The tribe test used throughout: when neither side
			// has a nonzero second tribe value, the first values must differ; when exactly one
			// side has a nonzero second value, they are opposed; when both do, they are not.
			while (true) {
				tArray = global.mZONE_NUMBER - 80;
				if (tArray < 0 || tArray > 5) {
					break;
				}

				if (global.mG_WORLD_INFO.mTribeLevelBattleState [tArray] != 2) {
					break;
				}

				if (Players[0].AvatarInfo.mTribe[1] == 0) {
					if (Players[tObjectClientIndex].AvatarInfo.mTribe[1] == 0) {
						if (Players[0].AvatarInfo.mTribe[0] != Players[tObjectClientIndex].AvatarInfo.mTribe[0]) {
							return true;
						}
					} else {
						return true;
					}
				} else {
					if (Players[tObjectClientIndex].AvatarInfo.mTribe[1] == 0) {
						return true;
					}
				}

				break;
			}

			// Rule: in Z022 during occupation battle state 2, the tribe test applies.
			while (true) {
				if (global.mZONE_NUMBER != UtilitySetting.ZONE_NUMBER.Z022) {
					break;
				}

				if (global.mG_WORLD_INFO.mTribeOccupationBattleState != 2) {
					break;
				}

				if (Players[0].AvatarInfo.mTribe[1] == 0) {
					if (Players[tObjectClientIndex].AvatarInfo.mTribe[1] == 0) {
						if (Players[0].AvatarInfo.mTribe[0] != Players[tObjectClientIndex].AvatarInfo.mTribe[0]) {
							return true;
						}
					} else {
						return true;
					}
				} else {
					if (Players[tObjectClientIndex].AvatarInfo.mTribe[1] == 0) {
						return true;
					}
				}

				break;
			}

			// Rule: guild war. Outside channel 6, zones 50 to 64, zones 80 to 85, the Z022 battle
			// and the target's safe region, both players must have a guild and the target's guild
			// must be one of the three war names.
			while (true) {
				if (global.mCHANNEL_NUMBER == 6) {
					break;
				}

				if (global.mZONE_NUMBER >= 50 && global.mZONE_NUMBER <= 64) {
					break;
				}

				if (global.CHECK_SAFE_REGION(Players [tObjectClientIndex].AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], Players [tObjectClientIndex].AvatarInfo.mG_ACTION_INFO.mCoord_1 [2])) {
					break;
				}

				tArray = global.mZONE_NUMBER - 80;
				if (tArray >= 0 && tArray <= 5) {
					break;
				}

				if (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z022 && global.mG_WORLD_INFO.mTribeOccupationBattleState == 2) {
					break;
				}

				if (Players [0].AvatarInfo.mGuildName.Length <= 0) {
					break;
				}

				if (global.mG_GUILD_INFO.mWarName [0].Length <= 0 && global.mG_GUILD_INFO.mWarName [1].Length <= 0 && global.mG_GUILD_INFO.mWarName [2].Length <= 0) {
					break;
				}

				if (Players [tObjectClientIndex].AvatarInfo.mGuildName.Length <= 0) {
					break;
				}

				if (global.mG_GUILD_INFO.mWarName [0].Equals (Players [tObjectClientIndex].AvatarInfo.mGuildName) || global.mG_GUILD_INFO.mWarName [1].Equals (Players [tObjectClientIndex].AvatarInfo.mGuildName) || global.mG_GUILD_INFO.mWarName [2].Equals (Players [tObjectClientIndex].AvatarInfo.mGuildName)) {
					return true;
				}

				break;
			}

			// Rule: in Z022 the tribe test applies whatever the battle state.
			while (true) {
				if (global.mZONE_NUMBER != UtilitySetting.ZONE_NUMBER.Z022) {
					break;
				}

				if (Players[0].AvatarInfo.mTribe[1] == 0) {
					if (Players[tObjectClientIndex].AvatarInfo.mTribe[1] == 0) {
						if (Players[0].AvatarInfo.mTribe[0] != Players[tObjectClientIndex].AvatarInfo.mTribe[0]) {
							return true;
						}
					} else {
						return true;
					}
				} else {
					if (Players[tObjectClientIndex].AvatarInfo.mTribe[1] == 0) {
						return true;
					}
				}

				break;
			}

			// Rule: outside channel 6, zones 23 to 40 and the CHECK_ZONE_086_TYPE zones apply the
			// tribe test without any safe-region exception.
			while (true) {
				if (global.mCHANNEL_NUMBER == 6) {
					break;
				}

				if ((global.mZONE_NUMBER < 23 || global.mZONE_NUMBER > 40) && CHECK_ZONE_086_TYPE (global.mZONE_NUMBER) == false) {
					break;
				}

				if (Players [0].AvatarInfo.mTribe [1] == 0) {
					if (Players [tObjectClientIndex].AvatarInfo.mTribe [1] == 0) {
						if (Players [0].AvatarInfo.mTribe [0] != Players [tObjectClientIndex].AvatarInfo.mTribe [0]) {
							return true;
						}
					} else {
						return true;
					}
				} else {
					if (Players [tObjectClientIndex].AvatarInfo.mTribe [1] == 0) {
						return true;
					}
				}

				break;
			}

			// Rule: outside channel 6, zones 1 to 21 apply the tribe test unless the target stands
			// in a safe region.
			while (true) {
				if (global.mCHANNEL_NUMBER == 6) {
					break;
				}

				if (global.mZONE_NUMBER < 1 || global.mZONE_NUMBER > 21) {
					break;
				}

				if (global.CHECK_SAFE_REGION (Players [tObjectClientIndex].AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], Players [tObjectClientIndex].AvatarInfo.mG_ACTION_INFO.mCoord_1 [2])) {
					break;
				}

				if (Players [0].AvatarInfo.mTribe [1] == 0) {
					if (Players [tObjectClientIndex].AvatarInfo.mTribe [1] == 0) {
						if (Players [0].AvatarInfo.mTribe [0] != Players [tObjectClientIndex].AvatarInfo.mTribe [0]) {
							return true;
						}
					} else {
						return true;
					}
				} else {
					if (Players [tObjectClientIndex].AvatarInfo.mTribe [1] == 0) {
						return true;
					}
				}

				break;
			}

			// Rule: outlaws, with the same zone and safe-region exclusions as guild war. Party
			// members, guild members and members of the two allied guilds are never attackable
			// here. An outlaw local player may attack anyone else. A non-outlaw may attack only a
			// target with mOutlawReadyState nonzero or mOutlawPoint above 0, and for region
			// attacks only a target with points above 0.
			while (true) {
				if (global.mCHANNEL_NUMBER == 6) {
					break;
				}

				if (global.mZONE_NUMBER >= 50 && global.mZONE_NUMBER <= 64) {
					break;
				}

				if (global.CHECK_SAFE_REGION (Players [tObjectClientIndex].AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], Players [tObjectClientIndex].AvatarInfo.mG_ACTION_INFO.mCoord_1 [2])) {
					break;
				}

				tArray = global.mZONE_NUMBER - 80;
				if (tArray >= 0 && tArray <= 5) {
					break;
				}

				if (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z022 && global.mG_WORLD_INFO.mTribeOccupationBattleState == 2) {
					break;
				}

				if (Players [0].AvatarInfo.mPartyName != string.Empty && Players [0].AvatarInfo.mPartyName == Players [tObjectClientIndex].AvatarInfo.mPartyName) {
					break;
				}

				if (Players [0].AvatarInfo.mGuildName != string.Empty && Players [0].AvatarInfo.mGuildName == Players [tObjectClientIndex].AvatarInfo.mGuildName) {
					break;
				}

				if (Players [0].AvatarInfo.mGuildName != string.Empty) {
					if (global.mG_GUILD_INFO.mAllianceName [0] != string.Empty && global.mG_GUILD_INFO.mAllianceName [0] == Players [tObjectClientIndex].AvatarInfo.mGuildName) {
						break;
					}

					if (global.mG_GUILD_INFO.mAllianceName [1] != string.Empty && global.mG_GUILD_INFO.mAllianceName [1] == Players [tObjectClientIndex].AvatarInfo.mGuildName) {
						break;
					}
				}

				if (Players [0].AvatarInfo.mOutlawState == 0) {
					if (tRegionAttackState == 0) {
						if (Players [tObjectClientIndex].AvatarInfo.mOutlawReadyState != 0 || Players [tObjectClientIndex].AvatarInfo.mOutlawPoint > 0) {
							return true;
						}
					} else {
						if (Players [tObjectClientIndex].AvatarInfo.mOutlawPoint > 0) {
							return true;
						}
					}
				} else {
					return true;
				}

				break;
			}
		} else if (tObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.NPC) {
			if (mAUTO_COMBAT_STATE == true) {
				return false;
			}

			if (Players [0].AvatarInfo.mCommunityObjectInfo [0] == 3) {
				return false;
			}

			return true;
		} else if (tObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.MONSTER) {
			// For a non-outlaw player, guard monsters are protected by tribe value: main type 6
			// from tribe 1, 7 from 2, 8 from 3 and 9 from value 4 (any nonzero second tribe).
			// Example: tribes (2, 0) give 2, so a type-7 guard returns false while a type-6 guard
			// can be attacked.
			if (Players [0].AvatarInfo.mCommunityObjectInfo [0] == 3) {
				return false;
			}

			if (Enemys [tObjectClientIndex].MonsterInfo.mLifeInfo [1] <= 0) {
				return false;
			}

			if (Players [0].AvatarInfo.mOutlawState == 0) {
				if (dataObject.CHECK_GUARD_MONSTER (Enemys [tObjectClientIndex].MonsterInfo.mIndex) == true) {
					int tArray;

					if (Players[0].AvatarInfo.mTribe[1] == 0) {
						tArray = Players[0].AvatarInfo.mTribe[0];
					} else {
						tArray = 4;
					}

					if (dataObject.GetMonsterMainType (Enemys [tObjectClientIndex].MonsterInfo.mIndex) == 6) {
						if (tArray == 1) {
							return false;
						}
					} else if (dataObject.GetMonsterMainType (Enemys [tObjectClientIndex].MonsterInfo.mIndex) == 7) {
						if (tArray == 2) {
							return false;
						}
					} else if (dataObject.GetMonsterMainType (Enemys [tObjectClientIndex].MonsterInfo.mIndex) == 8) {
						if (tArray == 3) {
							return false;
						}
					} else if (dataObject.GetMonsterMainType (Enemys [tObjectClientIndex].MonsterInfo.mIndex) == 9) {
						if (tArray == 4) {
							return false;
						}
					}
				}
			}

			return true;
		} else if (tObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.ITEM) {
			return false;
		}

		return false;
	}

	/// <summary>
	/// Same rules as CHECK_ATTACK_TARGET_POSSIBLE without the region flag. Auto combat always
	/// refuses player targets. In the outlaw rule both branches require the target's ready state or
	/// points, so being an outlaw does not widen the stun targets.
	/// </summary>
	public bool CHECK_STUN_TARGET_POSSIBLE(int tObjectSort, int tObjectIndex, int tUniqueNumber)
	{
		if (Players == null || Players [0] == null || Players [0].mValidState == false) {
			return false;
		}

		int tObjectClientIndex = GET_OBJECT_CLIENT_INDEX (tObjectSort, tObjectIndex, tUniqueNumber);
		if (tObjectClientIndex == -1) {
			return false;
		}

		if (Players [0].AvatarInfo.mLifeInfo [1] <= 0) {
			return false;
		}

		if (tObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.AVATAR) {
			if (tObjectClientIndex == 0) {
				return false;
			}

			if (mAUTO_COMBAT_STATE == true) {
				return false;
			}

			if (Players [tObjectClientIndex].AvatarInfo.mLifeInfo [1] <= 0) {
				return false;
			}

			if (Players [0].AvatarInfo.mCommunityObjectInfo [0] == 3) {
				if (Players [0].AvatarInfo.mCommunityObjectInfo [2] == Players [tObjectClientIndex].ObjectIndex && Players [0].AvatarInfo.mCommunityObjectInfo [3] == Players [tObjectClientIndex].UniqueNumber) {
					return true;
				} else {
					return false;
				}
			}

			int tArray;

			while (true) {
				tArray = global.mZONE_NUMBER - 80;
				if (tArray < 0 || tArray > 5) {
					break;
				}

				if (global.mG_WORLD_INFO.mTribeLevelBattleState [tArray] != 2) {
					break;
				}

				if (Players[0].AvatarInfo.mTribe[1] == 0) {
					if (Players[tObjectClientIndex].AvatarInfo.mTribe[1] == 0) {
						if (Players[0].AvatarInfo.mTribe[0] != Players[tObjectClientIndex].AvatarInfo.mTribe[0]) {
							return true;
						}
					} else {
						return true;
					}
				} else {
					if (Players[tObjectClientIndex].AvatarInfo.mTribe[1] == 0) {
						return true;
					}
				}

				break;
			}

			while (true) {
				if (global.mZONE_NUMBER != UtilitySetting.ZONE_NUMBER.Z022) {
					break;
				}

				if (global.mG_WORLD_INFO.mTribeOccupationBattleState != 2) {
					break;
				}

				if (Players[0].AvatarInfo.mTribe[1] == 0) {
					if (Players[tObjectClientIndex].AvatarInfo.mTribe[1] == 0) {
						if (Players[0].AvatarInfo.mTribe[0] != Players[tObjectClientIndex].AvatarInfo.mTribe[0]) {
							return true;
						}
					} else {
						return true;
					}
				} else {
					if (Players[tObjectClientIndex].AvatarInfo.mTribe[1] == 0) {
						return true;
					}
				}

				break;
			}

			while (true) {
				if (global.mCHANNEL_NUMBER == 6) {
					break;
				}

				if (global.mZONE_NUMBER >= 50 && global.mZONE_NUMBER <= 64) {
					break;
				}

				if (global.CHECK_SAFE_REGION (Players [tObjectClientIndex].AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], Players [tObjectClientIndex].AvatarInfo.mG_ACTION_INFO.mCoord_1 [2])) {
					break;
				}

				tArray = global.mZONE_NUMBER - 80;
				if (tArray >= 0 && tArray <= 5) {
					break;
				}

				if (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z022 && global.mG_WORLD_INFO.mTribeOccupationBattleState == 2) {
					break;
				}

				if (Players [0].AvatarInfo.mGuildName.Length <= 0) {
					break;
				}

				if (global.mG_GUILD_INFO.mWarName [0].Length <= 0 && global.mG_GUILD_INFO.mWarName [1].Length <= 0 && global.mG_GUILD_INFO.mWarName [2].Length <= 0) {
					break;
				}

				if (Players [tObjectClientIndex].AvatarInfo.mGuildName.Length <= 0) {
					break;
				}

				if (global.mG_GUILD_INFO.mWarName [0].Equals (Players [tObjectClientIndex].AvatarInfo.mGuildName) || global.mG_GUILD_INFO.mWarName [1].Equals (Players [tObjectClientIndex].AvatarInfo.mGuildName) || global.mG_GUILD_INFO.mWarName [2].Equals (Players [tObjectClientIndex].AvatarInfo.mGuildName)) {
					return true;
				}

				break;
			}

			while (true) {
				if (global.mZONE_NUMBER != UtilitySetting.ZONE_NUMBER.Z022) {
					break;
				}

				if (Players[0].AvatarInfo.mTribe[1] == 0) {
					if (Players[tObjectClientIndex].AvatarInfo.mTribe[1] == 0) {
						if (Players[0].AvatarInfo.mTribe[0] != Players[tObjectClientIndex].AvatarInfo.mTribe[0]) {
							return true;
						}
					} else {
						return true;
					}
				} else {
					if (Players[tObjectClientIndex].AvatarInfo.mTribe[1] == 0) {
						return true;
					}
				}

				break;
			}

			while (true) {
				if (global.mCHANNEL_NUMBER == 6) {
					break;
				}

				if ((global.mZONE_NUMBER < 23 || global.mZONE_NUMBER > 40) && CHECK_ZONE_086_TYPE (global.mZONE_NUMBER) == false) {
					break;
				}

				if (Players [0].AvatarInfo.mTribe [1] == 0) {
					if (Players [tObjectClientIndex].AvatarInfo.mTribe [1] == 0) {
						if (Players [0].AvatarInfo.mTribe [0] != Players [tObjectClientIndex].AvatarInfo.mTribe [0]) {
							return true;
						}
					} else {
						return true;
					}
				} else {
					if (Players [tObjectClientIndex].AvatarInfo.mTribe [1] == 0) {
						return true;
					}
				}

				break;
			}

			while (true) {
				if (global.mCHANNEL_NUMBER == 6) {
					break;
				}

				if (global.mZONE_NUMBER < 1 || global.mZONE_NUMBER > 21) {
					break;
				}

				if (global.CHECK_SAFE_REGION (Players [tObjectClientIndex].AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], Players [tObjectClientIndex].AvatarInfo.mG_ACTION_INFO.mCoord_1 [2])) {
					break;
				}

				if (Players [0].AvatarInfo.mTribe [1] == 0) {
					if (Players [tObjectClientIndex].AvatarInfo.mTribe [1] == 0) {
						if (Players [0].AvatarInfo.mTribe [0] != Players [tObjectClientIndex].AvatarInfo.mTribe [0]) {
							return true;
						}
					} else {
						return true;
					}
				} else {
					if (Players [tObjectClientIndex].AvatarInfo.mTribe [1] == 0) {
						return true;
					}
				}

				break;
			}

			while (true) {
				if (global.mCHANNEL_NUMBER == 6) {
					break;
				}

				if (global.mZONE_NUMBER >= 50 && global.mZONE_NUMBER <= 64) {
					break;
				}

				if (global.CHECK_SAFE_REGION (Players [tObjectClientIndex].AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], Players [tObjectClientIndex].AvatarInfo.mG_ACTION_INFO.mCoord_1 [2])) {
					break;
				}

				tArray = global.mZONE_NUMBER - 80;
				if (tArray >= 0 && tArray <= 5) {
					break;
				}

				if (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z022 && global.mG_WORLD_INFO.mTribeOccupationBattleState == 2) {
					break;
				}

				if (Players [0].AvatarInfo.mPartyName != string.Empty && Players [0].AvatarInfo.mPartyName == Players [tObjectClientIndex].AvatarInfo.mPartyName) {
					break;
				}

				if (Players [0].AvatarInfo.mGuildName != string.Empty && Players [0].AvatarInfo.mGuildName == Players [tObjectClientIndex].AvatarInfo.mGuildName) {
					break;
				}

				if (Players [0].AvatarInfo.mGuildName != string.Empty) {
					if (global.mG_GUILD_INFO.mAllianceName [0] != string.Empty && global.mG_GUILD_INFO.mAllianceName [0] == Players [tObjectClientIndex].AvatarInfo.mGuildName) {
						break;
					}

					if (global.mG_GUILD_INFO.mAllianceName [1] != string.Empty && global.mG_GUILD_INFO.mAllianceName [1] == Players [tObjectClientIndex].AvatarInfo.mGuildName) {
						break;
					}
				}

				if (Players [0].AvatarInfo.mOutlawState == 0) {
					if (Players [tObjectClientIndex].AvatarInfo.mOutlawReadyState != 0 || Players [tObjectClientIndex].AvatarInfo.mOutlawPoint > 0) {
						return true;
					}
				} else {
					if (Players [tObjectClientIndex].AvatarInfo.mOutlawReadyState != 0 || Players [tObjectClientIndex].AvatarInfo.mOutlawPoint > 0) {
						return true;
					}
				}

				break;
			}
		} else if (tObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.NPC) {
			if (mAUTO_COMBAT_STATE == true) {
				return false;
			}

			if (Players [0].AvatarInfo.mCommunityObjectInfo [0] == 3) {
				return false;
			}

			return true;
		} else if (tObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.MONSTER) {
			if (Players [0].AvatarInfo.mCommunityObjectInfo [0] == 3) {
				return false;
			}

			if (Enemys [tObjectClientIndex].MonsterInfo.mLifeInfo [1] <= 0) {
				return false;
			}

			if (Players [0].AvatarInfo.mOutlawState == 0) {
				if (dataObject.CHECK_GUARD_MONSTER (Enemys [tObjectClientIndex].MonsterInfo.mIndex) == true) {
					int tArray;

					if (Players[0].AvatarInfo.mTribe[1] == 0) {
						tArray = Players[0].AvatarInfo.mTribe[0];
					} else {
						tArray = 4;
					}

					if (dataObject.GetMonsterMainType (Enemys [tObjectClientIndex].MonsterInfo.mIndex) == 6) {
						if (tArray == 1) {
							return false;
						}
					} else if (dataObject.GetMonsterMainType (Enemys [tObjectClientIndex].MonsterInfo.mIndex) == 7) {
						if (tArray == 2) {
							return false;
						}
					} else if (dataObject.GetMonsterMainType (Enemys [tObjectClientIndex].MonsterInfo.mIndex) == 8) {
						if (tArray == 3) {
							return false;
						}
					} else if (dataObject.GetMonsterMainType (Enemys [tObjectClientIndex].MonsterInfo.mIndex) == 9) {
						if (tArray == 4) {
							return false;
						}
					}
				}
			}

			return true;
		} else if (tObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.ITEM) {
			return false;
		}

		return false;
	}

    /// <summary>
    /// Finds the pool slot of a live object by sort and both ids. When nothing matches, the loop
    /// leaves i equal to the pool size, which is turned into -1; an unknown sort also gives -1.
    /// </summary>
    public int GET_OBJECT_CLIENT_INDEX(int tObjectSort, int tObjectIndex, int tUniqueNumber)
    {
		int i;

		if (tObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.AVATAR) {
			for (i = 0; i < 300; i++) {
				if (Players [i].mValidState == false) {
					continue;
				}

				if (tObjectIndex == Players [i].ObjectIndex && tUniqueNumber == Players [i].UniqueNumber) {
					break;
				}
			}

			if (i == 300) {
				return -1;
			}

			return i;
		} else if (tObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.NPC) {
			for (i = 0; i < 100; i++) {
				if (Npcs [i].mValidState == false) {
					continue;
				}

				if (tObjectIndex == Npcs [i].ObjectIndex && tUniqueNumber == Npcs [i].UniqueNumber) {
					break;
				}
			}

			if (i == 100) {
				return -1;
			}

			return i;
		} else if (tObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.MONSTER) {
			for (i = 0; i < 300; i++) {
				if (Enemys [i].mValidState == false) {
					continue;
				}

				if (tObjectIndex == Enemys [i].ObjectIndex && tUniqueNumber == Enemys [i].UniqueNumber) {
					break;
				}
			}

			if (i == 300) {
				return -1;
			}

			return i;
		} else if (tObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.ITEM) {
			for (i = 0; i < 100; i++) {
				if (Items [i].mValidState == false) {
					continue;
				}

				if (tObjectIndex == Items [i].ObjectIndex && tUniqueNumber == Items [i].UniqueNumber) {
					break;
				}
			}

			if (i == 100) {
				return -1;
			}

			return i;
		}

		return -1;
    }

	/// <summary>
	/// Clears the selection: hides a selected player's lock-on icon, zeroes the four target fields,
	/// removes the pick effect and resets the actor info panel.
	/// </summary>
	public void INITIALIZE_CURR_SET_TARGET()
	{
		if (TargetForActorObjectSort == 1 && Players[TargetForActorObjectClientIndex].IsActiveLockOnIcon() == true) {
			Players [TargetForActorObjectClientIndex].SetActiveLockOnIcon (false);
		}

		TargetForActorObjectSort	  	 = 0;
		TargetForActorObjectIndex	  	 = 0;
		TargetForActorObjectUniqNumber	 = 0;
		TargetForActorObjectClientIndex  = 0;

		EffPick.AttachPickEffect (0, 0, 0, null);

		if (null != UIInGame.Instance && null != UIInGame.Instance.UIActorInfo) {
			UIInGame.Instance.UIActorInfo.Reset ();
		}
	}

	/// <summary>
	/// Selects the object the player tapped. It refuses with a message while dead, in auto combat
	/// or in community state 3. Per sort it checks life, pick rights, bag space and distance:
	/// players and monsters must be within 30 after subtracting their radius, NPCs and items within
	/// 15 by plain distance. On success it sets the four target fields, turns the camera toward the
	/// target and opens the matching panel. Example: a monster 32 away with radius 3 gives 29, so
	/// it can be picked.
	/// </summary>
	public void SetPickingTarget(int type, GameObject pickingObj)
	{
		if (Players == null || Players [0] == null || Players [0].mValidState == false) {
			return;
		}

		float dist = 0.0f;

		if (type < UtilitySetting.ACTIVE_OBJECT_SORT.AVATAR || type > UtilitySetting.ACTIVE_OBJECT_SORT.ITEM) {
			return;
		}

		if (null == pickingObj) {
			return;
		}

		if (Players [0].AvatarInfo.mLifeInfo [1] <= 0) {
			global.SHOW_MESSAGE_1("죽은 상태에서는 선택할 수 없습니다.");
			return;
		}

		if (mAUTO_COMBAT_STATE == true) {
			global.SHOW_MESSAGE_1("자동 사냥 중에는 선택할 수 없습니다.");
			return;
		}

		if (Players [0].AvatarInfo.mCommunityObjectInfo [0] == 3) {
			global.SHOW_MESSAGE_1("비무 중에는 선택할 수 없습니다.");
			return;
		}

		// The old pick effect is removed before the checks; findCurrSetTarget attaches the correct
		// one on the next frame.
		EffPick.AttachPickEffect (0, 0, 0, null);

		if (type == UtilitySetting.ACTIVE_OBJECT_SORT.AVATAR) {
			PlayerActor clientActor;

			clientActor = pickingObj.GetComponent <PlayerActor> ();
			// Tapping the local player does nothing.
			if (clientActor.ClientIndex == 0) {
				return;
			}

			if (clientActor.AvatarInfo.mLifeInfo [1] <= 0) {
				global.SHOW_MESSAGE_1("죽은 객체는 선택할 수 없습니다.");
				return;
			}

			dist = Vector3.Distance (Players [0].GetCoord1 (), clientActor.GetCoord1 ()) - clientActor.GetObjectRadius ();
			if (dist > 30f) {
				global.SHOW_MESSAGE_1("너무 멀어서 선택할 수 없습니다.");
				return;
			}

			TargetForActorObjectSort        = UtilitySetting.ACTIVE_OBJECT_SORT.AVATAR;
			TargetForActorObjectIndex       = clientActor.ObjectIndex;
			TargetForActorObjectUniqNumber  = clientActor.UniqueNumber;
			TargetForActorObjectClientIndex = clientActor.ClientIndex;

			// The camera's horizontal angle is set to the angle GET_FRONT_ANGLE works out from the
			// player's facing toward the new target.
			MainCamera.GetComponent<S12_CAMERA_OBJECT> ()._angle.x = Players [0].GET_FRONT_ANGLE (Players [0].AvatarInfo.mG_ACTION_INFO.mFront, TargetForActorObjectSort, TargetForActorObjectIndex, TargetForActorObjectUniqNumber);

			if (null != UIInGame.Instance.UIRaidBossStatus && UIInGame.Instance.UIRaidBossStatus.IsActiveRaidBossHpBar() == true) {
				UIInGame.Instance.UIRaidBossStatus.SetActiveBossHpBar (false, null, 0);
			}

			if (null != UIInGame.Instance && null != UIInGame.Instance.UIActorInfo) {
				// The player panel opens in mode 1 when the target cannot be attacked and in mode
				// 0 when it can.
				if (CHECK_ATTACK_TARGET_POSSIBLE (TargetForActorObjectSort, TargetForActorObjectIndex, TargetForActorObjectUniqNumber) == false) {
					UIInGame.Instance.UIActorInfo.SetActive_PICK_PlayerActor (clientActor, 1);
				} else {
					UIInGame.Instance.UIActorInfo.SetActive_PICK_PlayerActor (clientActor, 0);
				}
			}
		} else if (type == UtilitySetting.ACTIVE_OBJECT_SORT.NPC) {
			NPCActor clientActor;

			clientActor = pickingObj.GetComponent <NPCActor> ();
			dist = Vector3.Distance (Players [0].GetCoord1 (), clientActor.GetCoord1 ());
			if (dist > 15f) {
				global.SHOW_MESSAGE_1("너무 멀어서 선택할 수 없습니다.");
				return;
			}

			TargetForActorObjectSort        = UtilitySetting.ACTIVE_OBJECT_SORT.NPC;
			TargetForActorObjectIndex       = clientActor.ObjectIndex;
			TargetForActorObjectUniqNumber  = clientActor.UniqueNumber;
			TargetForActorObjectClientIndex = clientActor.ClientIndex;

			if (null != UIInGame.Instance.UIRaidBossStatus && UIInGame.Instance.UIRaidBossStatus.IsActiveRaidBossHpBar() == true) {
				UIInGame.Instance.UIRaidBossStatus.SetActiveBossHpBar (false, null, 0);
			}

			MainCamera.GetComponent<S12_CAMERA_OBJECT> ()._angle.x = Players [0].GET_FRONT_ANGLE (Players [0].AvatarInfo.mG_ACTION_INFO.mFront, TargetForActorObjectSort, TargetForActorObjectIndex, TargetForActorObjectUniqNumber);

			if (null != UIInGame.Instance && null != UIInGame.Instance.UIActorInfo) {
				UIInGame.Instance.UIActorInfo.SetActive_PICK_NPCActor (clientActor, true);

				// Each NPC helper checks the NPC index itself, so all five are called and only a
				// matching one opens anything.
				MarketNpcPicking (clientActor.NpcInfo.mIndex);
				EventNpcPicking (clientActor.NpcInfo.mIndex);
				RaidNpcPicking (clientActor.NpcInfo.mIndex);
				TowerNpcPicking (clientActor.NpcInfo.mIndex);
				CostumeNpcPicking (clientActor.NpcInfo.mIndex);
			}
		} else if (type == UtilitySetting.ACTIVE_OBJECT_SORT.MONSTER) {
			EnemyActor clientActor;

			clientActor = pickingObj.GetComponent <EnemyActor> ();
			if (clientActor.MonsterInfo.mLifeInfo [1] <= 0) {
				global.SHOW_MESSAGE_1("죽은 객체는 선택할 수 없습니다.");
				return;
			}

			dist = Vector3.Distance (Players [0].GetCoord1 (), clientActor.GetCoord1 ()) - clientActor.GetObjectRadius ();
			if (dist > 30f) {
				global.SHOW_MESSAGE_1("너무 멀어서 선택할 수 없습니다.");
				return;
			}

			TargetForActorObjectSort        = UtilitySetting.ACTIVE_OBJECT_SORT.MONSTER;
			TargetForActorObjectIndex       = clientActor.ObjectIndex;
			TargetForActorObjectUniqNumber  = clientActor.UniqueNumber;
			TargetForActorObjectClientIndex = clientActor.ClientIndex;

			MainCamera.GetComponent<S12_CAMERA_OBJECT> ()._angle.x = Players [0].GET_FRONT_ANGLE (Players [0].AvatarInfo.mG_ACTION_INFO.mFront, TargetForActorObjectSort, TargetForActorObjectIndex, TargetForActorObjectUniqNumber);

			if (null != UIInGame.Instance) {
				if (null != UIInGame.Instance.UIRaidBossStatus) {
					// Boss monsters show the raid boss health bar; other monsters hide it.
					if (dataObject.CHECK_BOSS_MONSTER (clientActor.MonsterInfo.mIndex) == true) {
						UIInGame.Instance.UIRaidBossStatus.SetActiveBossHpBar (true, clientActor.gameObject, 0);
					} else {
						UIInGame.Instance.UIRaidBossStatus.SetActiveBossHpBar (false, clientActor.gameObject, 0);
					}
				}

				if (null != UIInGame.Instance.UIActorInfo) {
					UIInGame.Instance.UIActorInfo.SetActive_PICK_EnemyActor (clientActor);
				}
			}
		} else if (type == UtilitySetting.ACTIVE_OBJECT_SORT.ITEM) {
			ItemActor clientActor;

			clientActor = pickingObj.GetComponent <ItemActor> ();
			if (clientActor.CHECK_PICK_POSSIBLE () == false) {
				global.SHOW_MESSAGE_1("획득 권한이 없어서 선택할 수 없습니다.");
				return;
			}

			if (Players [0].CHECK_INVENTORY_SPACE (clientActor.ItemInfo.mITEM_FACTOR) == false) {
				global.SHOW_MESSAGE_1("행낭에 공간이 없어서 선택할 수 없습니다.");
				return;
			}

			dist = Vector3.Distance (Players [0].GetCoord1 (), clientActor.GetCoord1 ());
			if (dist > 15f) {
				global.SHOW_MESSAGE_1("너무 멀어서 선택할 수 없습니다.");
				return;
			}

			TargetForActorObjectSort        = UtilitySetting.ACTIVE_OBJECT_SORT.ITEM;
			TargetForActorObjectIndex       = clientActor.ObjectIndex;
			TargetForActorObjectUniqNumber  = clientActor.UniqueNumber;
			TargetForActorObjectClientIndex = clientActor.ClientIndex;

			MainCamera.GetComponent<S12_CAMERA_OBJECT> ()._angle.x = Players [0].GET_FRONT_ANGLE (Players [0].AvatarInfo.mG_ACTION_INFO.mFront, TargetForActorObjectSort, TargetForActorObjectIndex, TargetForActorObjectUniqNumber);

			if (null != UIInGame.Instance && null != UIInGame.Instance.UIActorInfo) {
				UIInGame.Instance.UIActorInfo.Reset ();
			}
		}
	}

	/// <summary>
	/// Runs every frame to keep or replace the selection, then refreshes the pick effect and info
	/// panel. A dead local player clears the target. In auto combat, player and NPC targets are
	/// dropped, and an empty selection is filled with the nearest allowed item first and then the
	/// nearest monster. Outside auto combat, only items are picked automatically, or in community
	/// state 3 the recorded opponent is targeted.
	/// </summary>
	private void findCurrSetTarget()
	{
		if (Players == null || Players [0] == null || Players [0].mValidState == false) {
			return;
		}

		if (Players [0].AvatarInfo.mLifeInfo [1] <= 0) {
			INITIALIZE_CURR_SET_TARGET ();
			return;
		}

		bool isMonsterDie = false;
		if (mAUTO_COMBAT_STATE == true) {
			while (true) {
				// Validation passes the player sort, under which a selected player is not dropped
				// for being dead; SetMenuTarget passes the NPC sort and does drop them.
				if (checkValidCurrSelectTarget(UtilitySetting.ACTIVE_OBJECT_SORT.AVATAR, out isMonsterDie) == false) {
					if (isMonsterDie == false) {
						INITIALIZE_CURR_SET_TARGET ();
						delayT = 0.0f;
					} else {
						// A dead monster target is kept until delayT, built from scaled frame
						// time, reaches BATTLE_AUTO_COMBAT_DELAY. With a delay of 1.0 and scaled
						// frames of 0.3, delayT reads 0.3, 0.6, 0.9 and 1.2 over four frames, and
						// the target is cleared on the fifth.
						if (delayT >= UtilitySetting.BATTLE_AUTO_COMBAT_DELAY) {
							INITIALIZE_CURR_SET_TARGET ();
							delayT = 0.0f;
							isMonsterDie = false;
						} else {
							delayT += (Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T);
							break;
						}
					}
				}

				// Entering community state 3 ends auto combat at once, saves that, and broadcasts
				// the change.
				if (Players [0].AvatarInfo.mCommunityObjectInfo [0] == 3) {
					mAUTO_COMBAT_STATE = false;
					PlayerPrefs.SetInt("IsAutoState", 0x00);
					BroadCastMessenger.Broadcast (4);

					INITIALIZE_CURR_SET_TARGET ();
					break;
				}

				if (TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.AVATAR) {
					INITIALIZE_CURR_SET_TARGET ();
				}

				if (TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.NPC) {
					INITIALIZE_CURR_SET_TARGET ();
				}

				// Items are tried before monsters, using the auto-hunt looting entries 8 to 11 as
				// the four type flags.
				if (TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.N0) {
					if (setTargetForFieldItemActorState (global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[8], global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[9], global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[10], global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[11]) == true) {
						break;
					}
				}

				if (TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.N0) {
					if (setTargetForFieldEnemyActorState () == true) {
						break;
					}
				}

				break;
			}
		} else {
			while (true) {
				if (checkValidCurrSelectTarget(UtilitySetting.ACTIVE_OBJECT_SORT.AVATAR, out isMonsterDie) == false) {
					INITIALIZE_CURR_SET_TARGET ();
				}

				// In community state 3 the selection is reset and set to the recorded opponent on
				// every frame.
				if (Players [0].AvatarInfo.mCommunityObjectInfo [0] == 3) {
					INITIALIZE_CURR_SET_TARGET ();
					if (setTargetForPvpState () == true) {
						break;
					}
				} else {
					if (TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.N0) {
						if (setTargetForFieldItemActorState (1, 1, 1, 1) == true) {
							break;
						}
					}
				}

				break;
			}
		}

		// Pick effect codes as used below: 0 removes the marker, 1 marks objects that are shown
		// but not attacked (unattackable players, NPCs, items), and 2 marks attackable players and
		// monsters.
		if (TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.N0) {
			EffPick.AttachPickEffect (0, 0, 0, null);

			if (null != UIInGame.Instance && null != UIInGame.Instance.UIActorInfo) {
				UIInGame.Instance.UIActorInfo.Reset ();
			}
		} else if (TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.AVATAR) {
			if (null != UIInGame.Instance.UIRaidBossStatus && UIInGame.Instance.UIRaidBossStatus.IsActiveRaidBossHpBar() == true) {
				UIInGame.Instance.UIRaidBossStatus.SetActiveBossHpBar (false, null, 0);
			}

			if (CHECK_ATTACK_TARGET_POSSIBLE (TargetForActorObjectSort, TargetForActorObjectIndex, TargetForActorObjectUniqNumber) == false) {
				EffPick.AttachPickEffect (1, Players [TargetForActorObjectClientIndex].ObjectIndex, Players [TargetForActorObjectClientIndex].UniqueNumber, Players [TargetForActorObjectClientIndex].gameObject);

				if (null != UIInGame.Instance && null != UIInGame.Instance.UIActorInfo) {
					UIInGame.Instance.UIActorInfo.SetActive_PICK_PlayerActor (Players[TargetForActorObjectClientIndex], 1);
				}
			} else {
				EffPick.AttachPickEffect (2, Players [TargetForActorObjectClientIndex].ObjectIndex, Players [TargetForActorObjectClientIndex].UniqueNumber, Players [TargetForActorObjectClientIndex].gameObject);

				if (null != UIInGame.Instance && null != UIInGame.Instance.UIActorInfo) {
					UIInGame.Instance.UIActorInfo.SetActive_PICK_PlayerActor (Players[TargetForActorObjectClientIndex], 0);
				}
			}
		} else if (TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.NPC) {
			if (null != UIInGame.Instance.UIRaidBossStatus && UIInGame.Instance.UIRaidBossStatus.IsActiveRaidBossHpBar() == true) {
				UIInGame.Instance.UIRaidBossStatus.SetActiveBossHpBar (false, null, 0);
			}

			EffPick.AttachPickEffect (1, Npcs [TargetForActorObjectClientIndex].ObjectIndex, Npcs [TargetForActorObjectClientIndex].UniqueNumber, Npcs [TargetForActorObjectClientIndex].gameObject);

			if (null != UIInGame.Instance && null != UIInGame.Instance.UIActorInfo) {
				UIInGame.Instance.UIActorInfo.SetActive_PICK_NPCActor (Npcs[TargetForActorObjectClientIndex], true);
			}
		} else if (TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.MONSTER) {
			if (CHECK_ATTACK_TARGET_POSSIBLE (TargetForActorObjectSort, TargetForActorObjectIndex, TargetForActorObjectUniqNumber) == false) {
				EffPick.AttachPickEffect (0, 0, 0, null);
			} else {
				EffPick.AttachPickEffect (2, Enemys [TargetForActorObjectClientIndex].ObjectIndex, Enemys [TargetForActorObjectClientIndex].UniqueNumber, Enemys [TargetForActorObjectClientIndex].gameObject);
			}

			if (null != UIInGame.Instance) {
				if (null != UIInGame.Instance.UIRaidBossStatus) {
					EnemyActor clientActor = Enemys [TargetForActorObjectClientIndex].GetComponent <EnemyActor> ();

					if (dataObject.CHECK_BOSS_MONSTER (clientActor.MonsterInfo.mIndex) == true) {
						UIInGame.Instance.UIRaidBossStatus.SetActiveBossHpBar (true, clientActor.gameObject, 0);
					} else {
						UIInGame.Instance.UIRaidBossStatus.SetActiveBossHpBar (false, clientActor.gameObject, 0);
					}
				}

				if (null != UIInGame.Instance.UIActorInfo) {
					UIInGame.Instance.UIActorInfo.SetActive_PICK_EnemyActor (Enemys[TargetForActorObjectClientIndex]);
				}
			}
		} else if (TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.ITEM) {
			EffPick.AttachPickEffect (1, Items [TargetForActorObjectClientIndex].ObjectIndex, Items [TargetForActorObjectClientIndex].UniqueNumber, Items [TargetForActorObjectClientIndex].gameObject);

			if (null != UIInGame.Instance && null != UIInGame.Instance.UIActorInfo) {
				UIInGame.Instance.UIActorInfo.Reset ();
			}
		} else {
			EffPick.AttachPickEffect (0, 0, 0, null);

			if (null != UIInGame.Instance && null != UIInGame.Instance.UIActorInfo) {
				UIInGame.Instance.UIActorInfo.Reset ();
			}
		}
	}

	/// <summary>
	/// Picks a new target on request. It validates the current one with the NPC sort, then tries
	/// the level-battle, dragon-battle and field-battle player searches in order and, unless a
	/// player is still selected, the monster search. Each search skips the current target, so
	/// repeated calls move to the next nearest reachable candidate. It does nothing while dead, in
	/// auto combat or in community state 3.
	/// </summary>
	public void SetMenuTarget()
	{
		if (Players == null || Players [0] == null || Players [0].mValidState == false) {
			return;
		}

		if (Players [0].AvatarInfo.mLifeInfo [1] <= 0) {
			return;
		}

		if (mAUTO_COMBAT_STATE == true) {
			return;
		}

		if (Players [0].AvatarInfo.mCommunityObjectInfo [0] == 3) {
			return;
		}

		bool isMonsterDie = false;
		if (checkValidCurrSelectTarget(UtilitySetting.ACTIVE_OBJECT_SORT.NPC, out isMonsterDie) == false) {
			INITIALIZE_CURR_SET_TARGET ();
		}

		// The marker is removed before searching; findCurrSetTarget attaches it again on the next
		// frame.
		EffPick.AttachPickEffect (0, 0, 0, null);

		while (true) {
			if (setTargetForTribeBattleState () == true) {
				break;
			}

			if (setTargetForDragonFallBattleState () == true) {
				break;
			}

			if (setTargetForFieldBattleState () == true) {
				break;
			}

			if (TargetForActorObjectSort != UtilitySetting.ACTIVE_OBJECT_SORT.AVATAR) {
				if (setTargetForFieldEnemyActorState () == true) {
					break;
				}
			}

			break;
		}

		// The camera turns toward any player, NPC or monster left selected, including one kept
		// from before the call.
		if (TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.AVATAR || TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.NPC || TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.MONSTER) {
			MainCamera.GetComponent<S12_CAMERA_OBJECT> ()._angle.x = Players [0].GET_FRONT_ANGLE (Players [0].AvatarInfo.mG_ACTION_INFO.mFront, TargetForActorObjectSort, TargetForActorObjectIndex, TargetForActorObjectUniqNumber);
		}
	}

	/// <summary>
	/// Returns whether the selection still refers to the same live object within range. A slot
	/// reused for another object fails the id check. Players must be within 30 after their radius
	/// and, unless tSort is the player sort, alive. NPCs and items must be within 15. A dead
	/// monster fails and sets isMonsterDie. No selection counts as valid.
	/// </summary>
	private bool checkValidCurrSelectTarget(int tSort, out bool isMonsterDie)
	{
		float dist = 0.0f;
		isMonsterDie = false;

		if (TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.N0) {
			return true;
		} else if (TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.AVATAR) {
			if (Players [TargetForActorObjectClientIndex].mValidState == false) {
				return false;
			}

			if (Players [TargetForActorObjectClientIndex].ObjectIndex != TargetForActorObjectIndex || Players [TargetForActorObjectClientIndex].UniqueNumber != TargetForActorObjectUniqNumber) {
				return false;
			}

			if (tSort != UtilitySetting.ACTIVE_OBJECT_SORT.AVATAR) {
				if (Players [TargetForActorObjectClientIndex].AvatarInfo.mLifeInfo [1] <= 0) {
					return false;
				}
			}

			dist = Vector3.Distance (Players [0].GetCoord1 (), Players [TargetForActorObjectClientIndex].GetCoord1 ()) - Players [TargetForActorObjectClientIndex].GetObjectRadius ();
			if (dist > 30f) {
				return false;
			}

			return true;
		} else if (TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.NPC) {
			if (Npcs [TargetForActorObjectClientIndex].mValidState == false) {
				return false;
			}

			if (Npcs [TargetForActorObjectClientIndex].ObjectIndex != TargetForActorObjectIndex || Npcs [TargetForActorObjectClientIndex].UniqueNumber != TargetForActorObjectUniqNumber) {
				return false;
			}

			dist = Vector3.Distance (Players [0].GetCoord1 (), Npcs [TargetForActorObjectClientIndex].GetCoord1 ());
			if (dist > 15f) {
				return false;
			}

			return true;
		} else if (TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.MONSTER) {
			if (Enemys [TargetForActorObjectClientIndex].mValidState == false) {
				return false;
			}

			if (Enemys [TargetForActorObjectClientIndex].ObjectIndex != TargetForActorObjectIndex || Enemys [TargetForActorObjectClientIndex].UniqueNumber != TargetForActorObjectUniqNumber) {
				return false;
			}

			if (Enemys [TargetForActorObjectClientIndex].MonsterInfo.mLifeInfo [1] <= 0) {
				isMonsterDie = true;
				return false;
			}

			dist = Vector3.Distance (Players [0].GetCoord1 (), Enemys [TargetForActorObjectClientIndex].GetCoord1 ()) - Enemys [TargetForActorObjectClientIndex].GetObjectRadius ();
			// In auto combat a monster must also stay within 30 of the hunting post and be
			// reachable by the path test. The search only takes monsters within 20 of the post, so
			// a monster chased from 20 to 30 units away is kept.
			if (mAUTO_COMBAT_STATE == true) {
				if (Vector3.Distance (Players[0].mAUTO_HUNT_POST_COORD, Enemys [TargetForActorObjectClientIndex].GetCoord1 ()) > 30f) {
					return false;
				} else {
					if (dist > 30f) {
						return false;
					} else {
						if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST (Players [0].GetCoord1 (), Enemys [TargetForActorObjectClientIndex].GetCoord1 ()) == false) {
							return false;
						}
					}
				}
			} else {
				if (dist > 30f) {
					return false;
				}
			}

			return true;
		} else if (TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.ITEM) {
			if (Items [TargetForActorObjectClientIndex].mValidState == false) {
				return false;
			}

			if (Items [TargetForActorObjectClientIndex].ObjectIndex != TargetForActorObjectIndex || Items [TargetForActorObjectClientIndex].UniqueNumber != TargetForActorObjectUniqNumber) {
				return false;
			}

			if (Items [TargetForActorObjectClientIndex].CHECK_PICK_POSSIBLE () == false) {
				return false;
			}

			if (Players [0].CHECK_INVENTORY_SPACE (Items [TargetForActorObjectClientIndex].ItemInfo.mITEM_FACTOR) == false) {
				return false;
			}

			dist = Vector3.Distance (Players [0].GetCoord1 (), Items [TargetForActorObjectClientIndex].GetCoord1 ());
			if (dist > 15f) {
				return false;
			}

			// Auto combat also requires a clear path to the item.
			if (mAUTO_COMBAT_STATE == true) {
				if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST (Players [0].GetCoord1 (), Items [TargetForActorObjectClientIndex].GetCoord1 ()) == false) {
					return false;
				}
			}

			return true;
		}

		return false;
	}

	/// <summary>
	/// Targets the opponent recorded in community entries 2 and 3. The camera is turned only when
	/// the target changed, so it is not pulled around every frame.
	/// </summary>
	private bool setTargetForPvpState()
	{
		int findcurrTargetObjectClientIdx = -1;

		int tempTargetForActorObjectSort		= TargetForActorObjectSort;
		int tempTargetForActorObjectIndex		= TargetForActorObjectIndex;
		int tempTargetForActorObjectUniqNumber = TargetForActorObjectUniqNumber;

		if (findTargetActorForPvp(out findcurrTargetObjectClientIdx) == true) {
			TargetForActorObjectSort        = UtilitySetting.ACTIVE_OBJECT_SORT.AVATAR;
			TargetForActorObjectIndex       = Players [findcurrTargetObjectClientIdx].ObjectIndex;
			TargetForActorObjectUniqNumber  = Players [findcurrTargetObjectClientIdx].UniqueNumber;
			TargetForActorObjectClientIndex = Players [findcurrTargetObjectClientIdx].ClientIndex;

			if (tempTargetForActorObjectSort != TargetForActorObjectSort || tempTargetForActorObjectIndex!=TargetForActorObjectIndex || tempTargetForActorObjectUniqNumber!=TargetForActorObjectUniqNumber) {
				MainCamera.GetComponent<S12_CAMERA_OBJECT> ()._angle.x = Players [0].GET_FRONT_ANGLE (Players [0].AvatarInfo.mG_ACTION_INFO.mFront, TargetForActorObjectSort, TargetForActorObjectIndex, TargetForActorObjectUniqNumber);
			}

			return true;
		}

		return false;
	}

	private bool findTargetActorForPvp(out int findcurrTargetObjectClientIndex)
	{
		findcurrTargetObjectClientIndex = -1;

		for (int i = 0; i < Players.Length; i++) {
			if (i == 0) {
				continue;
			}

			if (Players [i].mValidState == false) {
				continue;
			}

			if (Players [i].AvatarInfo.mLifeInfo [1] <= 0) {
				continue;
			}

			if (Players[0].AvatarInfo.mCommunityObjectInfo[2] == Players[i].ObjectIndex && Players[0].AvatarInfo.mCommunityObjectInfo[3] == Players[i].UniqueNumber) {
				findcurrTargetObjectClientIndex = i;
				break;
			}
		}

		if (findcurrTargetObjectClientIndex == -1) {
			return false;
		}

		return true;
	}

	private bool setTargetForTribeBattleState()
	{
		const int autoAttackLevelArray = 80;

		int tArray, findcurrTargetObjectClientIdx = -1;

		// Only zones 80 to 85 with level battle state 2 qualify; zone 83, for example, reads
		// mTribeLevelBattleState[3].
		tArray = global.mZONE_NUMBER - autoAttackLevelArray;
		if (tArray < 0 || tArray > 5) {
			return false;
		}

		if (global.mG_WORLD_INFO.mTribeLevelBattleState [tArray] != 2) {
			return false;
		}

		if (findpossibleToAttackTargetForBattle(out findcurrTargetObjectClientIdx) == true) {
			TargetForActorObjectSort		 = UtilitySetting.ACTIVE_OBJECT_SORT.AVATAR;
			TargetForActorObjectIndex		 = Players [findcurrTargetObjectClientIdx].ObjectIndex;
			TargetForActorObjectUniqNumber	 = Players [findcurrTargetObjectClientIdx].UniqueNumber;
			TargetForActorObjectClientIndex  = Players [findcurrTargetObjectClientIdx].ClientIndex;

			return true;
		}

		return false;
	}

	/// <summary>
	/// Picks the nearest opposing live player within 30 after radius who is reachable.
	/// mPathTestValue marks tried candidates: each pass takes the nearest untried one, marks it,
	/// and stops when CHECK_PATH_TEST succeeds. The current target is marked and passed over, so
	/// the result is always a different player. Example: A at 5 blocked and B at 8 clear; the first
	/// pass tries A and fails, the second picks B. Opposition: with own second tribe value 1,
	/// others with 1 are skipped; otherwise same-tribe players with second value 0 are skipped.
	/// </summary>
	private bool findpossibleToAttackTargetForBattle(out int findTargetObjectClientIdx)
	{
		float currDist = 0.0f, temp_DIST = 0.0f;

		// Marks are cleared on every player first, so no candidate carries a mark over from a
		// previous search.
		for (int i = 0; i < Players.Length; i++) {
			Players [i].mPathTestValue = 0;
		}

		while (true) {
			findTargetObjectClientIdx = -1;

			for (int i = 0; i < Players.Length; i++) {
				if (i == 0) {
					continue;
				}

				if (Players [i].mValidState == false) {
					continue;
				}

				if (Players [i].AvatarInfo.mLifeInfo [1] <= 0) {
					continue;
				}

				if (Players [0].AvatarInfo.mTribe [1] == 1) {
					if (Players [i].AvatarInfo.mTribe [1] == 1) {
						continue;
					}
				} else {
					if (Players [i].AvatarInfo.mTribe [1] == 0) {
						if (Players [0].AvatarInfo.mTribe [0] == Players [i].AvatarInfo.mTribe [0]) {
							continue;
						}
					}
				}

				if (Players [i].mPathTestValue != 0) {
					continue;
				}

				temp_DIST = Vector3.Distance (Players [0].GetCoord1 (), Players [i].GetCoord1 ()) - Players [i].GetObjectRadius ();
				if (temp_DIST > 30f) {
					continue;
				}

				if (findTargetObjectClientIdx == -1) {
					findTargetObjectClientIdx = i;
					currDist = temp_DIST;
				} else {
					if (temp_DIST >= currDist) {
						continue;
					}

					findTargetObjectClientIdx = i;
					currDist = temp_DIST;
				}
			}

			if (findTargetObjectClientIdx == -1) {
				break;
			}

			Players [findTargetObjectClientIdx].mPathTestValue = 1;
			if (TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.AVATAR && TargetForActorObjectIndex == Players [findTargetObjectClientIdx].ObjectIndex && TargetForActorObjectUniqNumber == Players [findTargetObjectClientIdx].UniqueNumber) {
				continue;
			}

			if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST (Players [0].GetCoord1 (), Players [findTargetObjectClientIdx].GetCoord1 ()) == true) {
				break;
			}
		}

		if (findTargetObjectClientIdx == -1) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// Only Z022 during occupation battle state 2 qualifies; the search uses the same filters and
	/// order as the level-battle search.
	/// </summary>
	private bool setTargetForDragonFallBattleState()
	{
		int findcurrTargetObjectClientIdx = -1;

		if (global.mZONE_NUMBER != UtilitySetting.ZONE_NUMBER.Z022) {
			return false;
		}

		if (global.mG_WORLD_INFO.mTribeOccupationBattleState != 2) {
			return false;
		}

		if (findpossibleToAttackTargetForDragonBattle(out findcurrTargetObjectClientIdx) == true) {
			TargetForActorObjectSort		 = UtilitySetting.ACTIVE_OBJECT_SORT.AVATAR;
			TargetForActorObjectIndex		 = Players [findcurrTargetObjectClientIdx].ObjectIndex;
			TargetForActorObjectUniqNumber	 = Players [findcurrTargetObjectClientIdx].UniqueNumber;
			TargetForActorObjectClientIndex  = Players [findcurrTargetObjectClientIdx].ClientIndex;

			return true;
		}

		return false;
	}

	private bool findpossibleToAttackTargetForDragonBattle(out int findTargetObjectClientIdx)
	{
		float currDist = 0.0f, temp_DIST = 0.0f;

		for (int i = 0; i < Players.Length; i++) {
			Players [i].mPathTestValue = 0;
		}

		while (true) {
			findTargetObjectClientIdx = -1;

			for (int i = 0; i < Players.Length; i++) {
				if (i == 0) {
					continue;
				}

				if (Players [i].mValidState == false) {
					continue;
				}

				if (Players [i].AvatarInfo.mLifeInfo [1] <= 0) {
					continue;
				}

				if (Players [0].AvatarInfo.mTribe [1] == 1) {
					if (Players [i].AvatarInfo.mTribe [1] == 1) {
						continue;
					}
				} else {
					if (Players [i].AvatarInfo.mTribe [1] == 0) {
						if (Players [0].AvatarInfo.mTribe [0] == Players [i].AvatarInfo.mTribe [0]) {
							continue;
						}
					}
				}

				if (Players [i].mPathTestValue != 0) {
					continue;
				}

				temp_DIST = Vector3.Distance (Players [0].GetCoord1 (), Players [i].GetCoord1 ()) - Players [i].GetObjectRadius ();
				if (temp_DIST > 30f) {
					continue;
				}

				if (findTargetObjectClientIdx == -1) {
					findTargetObjectClientIdx = i;
					currDist = temp_DIST;
				} else {
					if (temp_DIST >= currDist) {
						continue;
					}

					findTargetObjectClientIdx = i;
					currDist = temp_DIST;
				}
			}

			if (findTargetObjectClientIdx == -1) {
				break;
			}

			Players [findTargetObjectClientIdx].mPathTestValue = 1;
			if (TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.AVATAR && TargetForActorObjectIndex == Players [findTargetObjectClientIdx].ObjectIndex && TargetForActorObjectUniqNumber == Players [findTargetObjectClientIdx].UniqueNumber) {
				continue;
			}

			if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST (Players [0].GetCoord1 (), Players [findTargetObjectClientIdx].GetCoord1 ()) == true) {
				break;
			}
		}

		if (findTargetObjectClientIdx == -1) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// Field fights are excluded on channel 6, in zones 50 to 64 and 80 to 85, and in Z022 during
	/// its battle.
	/// </summary>
	private bool setTargetForFieldBattleState()
	{
		int tArray, findcurrTargetObjectClientIdx = -1;

		if (global.mCHANNEL_NUMBER == 6) {
			return false;
		}

		if (global.mZONE_NUMBER >= 50 && global.mZONE_NUMBER <= 64) {
			return false;
		}

		tArray = global.mZONE_NUMBER - 80;
		if (tArray >= 0 && tArray <= 5) {
			return false;
		}

		if (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z022 && global.mG_WORLD_INFO.mTribeOccupationBattleState == 2) {
			return false;
		}

		if (findpossibleToAttackTargetForFieldBattle(out findcurrTargetObjectClientIdx) == true) {
			TargetForActorObjectSort		 = UtilitySetting.ACTIVE_OBJECT_SORT.AVATAR;
			TargetForActorObjectIndex		 = Players [findcurrTargetObjectClientIdx].ObjectIndex;
			TargetForActorObjectUniqNumber	 = Players [findcurrTargetObjectClientIdx].UniqueNumber;
			TargetForActorObjectClientIndex  = Players [findcurrTargetObjectClientIdx].ClientIndex;

			return true;
		}

		return false;
	}

	/// <summary>
	/// Same nearest-reachable search as the battle finders, but a candidate must stand outside a
	/// safe region and pass the rule block below.
	/// </summary>
	private bool findpossibleToAttackTargetForFieldBattle(out int findTargetObjectClientIdx)
	{
		bool isPossibleTarget = false;
		float currDist = 0.0f, temp_DIST = 0.0f;

		for (int i = 0; i < Players.Length; i++) {
			Players [i].mPathTestValue = 0;
		}

		while (true) {
			findTargetObjectClientIdx = -1;

			for (int i = 0; i < Players.Length; i++) {
				if (i == 0) {
					continue;
				}

				if (Players [i].mValidState == false) {
					continue;
				}

				if (Players [i].AvatarInfo.mLifeInfo [1] <= 0) {
					continue;
				}

				if (global.CHECK_SAFE_REGION (Players [i].AvatarInfo.mG_ACTION_INFO.mCoord_1 [0], Players [i].AvatarInfo.mG_ACTION_INFO.mCoord_1 [2])) {
					continue;
				}

				isPossibleTarget = false;

				// Single-pass rule block: a war guild or an opposing tribe accepts first; then a
				// shared party, guild or allied guild rejects; last, an outlaw local player
				// accepts anyone, and a non-outlaw only targets with outlaw readiness or points.
				while (true) {
					if (Players [0].AvatarInfo.mGuildName.Length > 0 && Players [i].AvatarInfo.mGuildName.Length > 0) {
						if (global.mG_GUILD_INFO.mWarName [0].Equals (Players [i].AvatarInfo.mGuildName) || global.mG_GUILD_INFO.mWarName [1].Equals (Players [i].AvatarInfo.mGuildName) || global.mG_GUILD_INFO.mWarName [2].Equals (Players [i].AvatarInfo.mGuildName)) {
							isPossibleTarget = true;
							break;
						}
					}

					if (Players [0].AvatarInfo.mTribe [1] == 0) {
						if (Players [i].AvatarInfo.mTribe [1] == 0) {
							if (Players [0].AvatarInfo.mTribe [0] != Players [i].AvatarInfo.mTribe [0]) {
								isPossibleTarget = true;
								break;
							}
						} else {
							isPossibleTarget = true;
							break;
						}
					} else {
						if (Players [i].AvatarInfo.mTribe [1] == 0) {
							isPossibleTarget = true;
							break;
						}
					}

					if (Players [0].AvatarInfo.mPartyName != string.Empty && Players [0].AvatarInfo.mPartyName == Players [i].AvatarInfo.mPartyName) {
						break;
					}

					if (Players [0].AvatarInfo.mGuildName != string.Empty && Players [0].AvatarInfo.mGuildName == Players [i].AvatarInfo.mGuildName) {
						break;
					}

					if (Players [0].AvatarInfo.mGuildName != string.Empty) {
						if (global.mG_GUILD_INFO.mAllianceName [0] != string.Empty && global.mG_GUILD_INFO.mAllianceName [0] == Players [i].AvatarInfo.mGuildName) {
							break;
						}

						if (global.mG_GUILD_INFO.mAllianceName [1] != string.Empty && global.mG_GUILD_INFO.mAllianceName [1] == Players [i].AvatarInfo.mGuildName) {
							break;
						}
					}

					if (Players [0].AvatarInfo.mOutlawState == 0) {
						if (Players [i].AvatarInfo.mOutlawReadyState != 0 || Players [i].AvatarInfo.mOutlawPoint > 0) {
							isPossibleTarget = true;
						}
					} else {
						isPossibleTarget = true;
						break;
					}

					break;
				}

				if (isPossibleTarget == false) {
					continue;
				}

				if (Players [i].mPathTestValue != 0) {
					continue;
				}

				temp_DIST = Vector3.Distance (Players [0].GetCoord1 (), Players [i].GetCoord1 ()) - Players [i].GetObjectRadius ();
				if (temp_DIST > 30f) {
					continue;
				}

				if (findTargetObjectClientIdx == -1) {
					findTargetObjectClientIdx = i;
					currDist = temp_DIST;
				} else {
					if (temp_DIST >= currDist) {
						continue;
					}

					findTargetObjectClientIdx = i;
					currDist = temp_DIST;
				}
			}

			if (findTargetObjectClientIdx == -1) {
				break;
			}

			Players [findTargetObjectClientIdx].mPathTestValue = 1;
			if (TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.AVATAR && TargetForActorObjectIndex == Players [findTargetObjectClientIdx].ObjectIndex && TargetForActorObjectUniqNumber == Players [findTargetObjectClientIdx].UniqueNumber) {
				continue;
			}

			if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST (Players [0].GetCoord1 (), Players [findTargetObjectClientIdx].GetCoord1 ()) == true) {
				break;
			}
		}

		if (findTargetObjectClientIdx == -1) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// bon, bo, myung and sin allow item types 1, 2, 3 and 4 when equal to 1.
	/// </summary>
	private bool setTargetForFieldItemActorState(int bon, int bo, int myung, int sin)
	{
		int findcurrTargetObjectClientIdx = -1;
		if (findpossibleToAttackTargetItemActorInfo(out findcurrTargetObjectClientIdx, bon, bo, myung, sin) == true) {
			TargetForActorObjectSort		 = UtilitySetting.ACTIVE_OBJECT_SORT.ITEM;
			TargetForActorObjectIndex		 = Items [findcurrTargetObjectClientIdx].ObjectIndex;
			TargetForActorObjectUniqNumber	 = Items [findcurrTargetObjectClientIdx].UniqueNumber;
			TargetForActorObjectClientIndex  = Items [findcurrTargetObjectClientIdx].ClientIndex;

			return true;
		}

		return false;
	}

	/// <summary>
	/// Finds the nearest pickable item within 15 that fits in the bag and has a clear path, trying
	/// untried items in distance order like the player searches. Item index 1 passes whatever the
	/// flags. Any other item needs a type from 1 to 4 with its flag set, so flags (1,0,1,1) skip
	/// type-2 items. The current target is not passed over here.
	/// </summary>
	private bool findpossibleToAttackTargetItemActorInfo(out int findedcurrAutoTargetAvatarObjectIdx, int bonItem, int boItem, int myungItem, int sinItem)
	{
		float currDist = 0.0f, temp_DIST = 0.0f;

		for (int i = 0; i < Items.Length; i++) {
			Items [i].mPathTestValue = 0;
		}

		while (true) {
			findedcurrAutoTargetAvatarObjectIdx = -1;

			for (int i = 0; i < Items.Length; i++) {
				if (Items [i].mValidState == false) {
					continue;
				}

				if (Items [i].CHECK_PICK_POSSIBLE () == false) {
					continue;
				}

				if (Players [0].CHECK_INVENTORY_SPACE (Items [i].ItemInfo.mITEM_FACTOR) == false) {
					continue;
				}

				if (Items [i].ItemInfo.mITEM_FACTOR.mIndex != 1) {
					if (dataObject.GET_TYPE_INFO_1_WITH_ITEM_DATA (Items [i].ItemInfo.mITEM_FACTOR.mIndex) == 1) {
						if (bonItem != 1) {
							continue;
						}
					} else if (dataObject.GET_TYPE_INFO_1_WITH_ITEM_DATA (Items [i].ItemInfo.mITEM_FACTOR.mIndex) == 2) {
						if (boItem != 1) {
							continue;
						}
					} else if (dataObject.GET_TYPE_INFO_1_WITH_ITEM_DATA (Items [i].ItemInfo.mITEM_FACTOR.mIndex) == 3) {
						if (myungItem != 1) {
							continue;
						}
					} else if (dataObject.GET_TYPE_INFO_1_WITH_ITEM_DATA (Items [i].ItemInfo.mITEM_FACTOR.mIndex) == 4) {
						if (sinItem != 1) {
							continue;
						}
					} else {
						continue;
					}
				}

				if (Items [i].mPathTestValue != 0) {
					continue;
				}

				temp_DIST = Vector3.Distance (Players [0].GetCoord1 (), Items [i].GetCoord1 ());
				if (temp_DIST > 15f) {
					continue;
				}

				if (findedcurrAutoTargetAvatarObjectIdx == -1) {
					findedcurrAutoTargetAvatarObjectIdx = i;
					currDist = temp_DIST;
				} else {
					if (temp_DIST >= currDist) {
						continue;
					}

					findedcurrAutoTargetAvatarObjectIdx = i;
					currDist = temp_DIST;
				}
			}

			if (findedcurrAutoTargetAvatarObjectIdx == -1) {
				break;
			}

			// The item is marked before the path test, so a blocked item is not tried again in
			// this search.
			Items [findedcurrAutoTargetAvatarObjectIdx].mPathTestValue = 1;
			if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST (Players [0].GetCoord1 (), Items [findedcurrAutoTargetAvatarObjectIdx].GetCoord1 ()) == true) {
				break;
			}
		}

		if (findedcurrAutoTargetAvatarObjectIdx == -1) {
			return false;
		}

		return true;
	}

	private bool setTargetForFieldEnemyActorState()
	{
		int findcurrTargetObjectClientIdx = -1;
		if (findpossibleToAttackTargetEnemyActorInfo(out findcurrTargetObjectClientIdx) == true) {
			TargetForActorObjectSort		 = UtilitySetting.ACTIVE_OBJECT_SORT.MONSTER;
			TargetForActorObjectIndex		 = Enemys [findcurrTargetObjectClientIdx].ObjectIndex;
			TargetForActorObjectUniqNumber	 = Enemys [findcurrTargetObjectClientIdx].UniqueNumber;
			TargetForActorObjectClientIndex  = Enemys [findcurrTargetObjectClientIdx].ClientIndex;

			return true;
		}

		return false;
	}

	/// <summary>
	/// Finds the nearest live non-guard monster within 30 after radius with a clear path; in auto
	/// combat it must also lie within 20 of the hunting post. Outside auto combat the current
	/// target is passed over, so repeated searches move on; in auto combat the current target can
	/// be chosen again.
	/// </summary>
	private bool findpossibleToAttackTargetEnemyActorInfo(out int findedcurrAutoTargetAvatarObjectIdx)
	{
		float currDist = 0.0f, temp_DIST = 0.0f;

		for (int i = 0; i < Enemys.Length; i++) {
			Enemys [i].mPathTestValue = 0;
		}

		while (true) {
			findedcurrAutoTargetAvatarObjectIdx = -1;

			for (int i = 0; i < Enemys.Length; i++) {
				if (Enemys [i].mValidState == false) {
					continue;
				}

				if (Enemys [i].MonsterInfo.mLifeInfo [1] <= 0) {
					continue;
				}

			 	if (dataObject.CHECK_GUARD_MONSTER (Enemys [i].MonsterInfo.mIndex) == true) {
					continue;
				}

				if (Enemys [i].mPathTestValue != 0) {
					continue;
				}

				temp_DIST = Vector3.Distance (Players [0].GetCoord1 (), Enemys [i].GetCoord1 ()) - Enemys [i].GetObjectRadius ();

				if (mAUTO_COMBAT_STATE == true)
				{
					if (Vector3.Distance(Players[0].mAUTO_HUNT_POST_COORD, Enemys[i].GetCoord1()) > 20f)
					{
						continue;
					}

					if (temp_DIST > 30f) {
						continue;
					}
				} else {
					if (temp_DIST > 30f) {
						continue;
					}
				}

				if (findedcurrAutoTargetAvatarObjectIdx == -1) {
					findedcurrAutoTargetAvatarObjectIdx = i;
					currDist = temp_DIST;
				} else {
					if (temp_DIST >= currDist) {
						continue;
					}

					findedcurrAutoTargetAvatarObjectIdx = i;
					currDist = temp_DIST;
				}
			}

			if (findedcurrAutoTargetAvatarObjectIdx == -1) {
				break;
			}

			Enemys [findedcurrAutoTargetAvatarObjectIdx].mPathTestValue = 1;
			if (mAUTO_COMBAT_STATE == false) {
				if (TargetForActorObjectSort == UtilitySetting.ACTIVE_OBJECT_SORT.MONSTER && TargetForActorObjectIndex == Enemys [findedcurrAutoTargetAvatarObjectIdx].ObjectIndex && TargetForActorObjectUniqNumber == Enemys [findedcurrAutoTargetAvatarObjectIdx].UniqueNumber) {
					continue;
				}
			}

			if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST (Players [0].GetCoord1 (), Enemys [findedcurrAutoTargetAvatarObjectIdx].GetCoord1 ()) == true) {
				break;
			}
		}

		if (findedcurrAutoTargetAvatarObjectIdx == -1) {
			return false;
		}

		return true;
	}

	/**
	 *  NPC 피킹 처리(상점, 분쟁, 습득한 상점 등등)
	 */
	private void MarketNpcPicking(int npcIndex)
	{
		// Every NPC pick stops the move controller, and each helper below repeats the reset.
		if (null != MoveController.Instance) {
			MoveController.Instance.Reset ();
		}

		// 특정 NPC피킹시 활성화될 메뉴 처리
		int playerTribe = global.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mTribe [0];

		if (npcIndex == 111 || npcIndex == 211 || npcIndex == 311) {		// 마을 NPC
			// The NPC's hundreds digit is compared with the player's tribe: 211 * 0.01 truncates
			// to 2.
			if (playerTribe == (int)(npcIndex * 0.01f)) {	// 자신의 종족 마을 NPC를 클릭했을 경우
				UIInGame.Instance.Mainmenu.OpenMarketPage (MARKET_OPENTYPE.NPC);
			} else {	// 타종족 마을 NPC를 클릭했을 경우
				UIInGame.Instance.Mainmenu.OpenMarketPage (MARKET_OPENTYPE.OTHERTRIBENPC);
			}
		}
	}

	private void EventNpcPicking(int npcIndex)
	{
		if (null != MoveController.Instance) {
			MoveController.Instance.Reset ();
		}

		// Only NPC 425 opens the event text page.
		if (npcIndex == 425) {
			UIInGame.Instance.Mainmenu.OpenEventTextPage ();
		}
	}

	private void RaidNpcPicking(int npcIndex)
	{
		if (null != MoveController.Instance) {
			MoveController.Instance.Reset ();
		}

		// Only NPC 427 opens the raid combine page.
		if (npcIndex == 427) {
			UIInGame.Instance.Mainmenu.OpenRaidCombine ();
		}
	}

	private void TowerNpcPicking(int npcIndex)
	{
		if (null != MoveController.Instance) {
			MoveController.Instance.Reset ();
		}

		// NPC 428 refuses while any occupation battle state is nonzero, showing a message only in
		// Z022. Otherwise, level 113 or above gets a confirmation popup whose confirm asks to move
		// to Z086, and lower levels get a message.
		if (npcIndex == 428) {
			if (global.mG_WORLD_INFO.mTribeOccupationBattleState != 0) {
				if (global.mZONE_NUMBER == UtilitySetting.ZONE_NUMBER.Z022) {
					S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(571));
				}
			} else {
				if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel >= 113) {
					UIController.Instance.SetActiveQAPopup (100, string.Empty, onConfirmCallback, onCancelCallback);
				} else {
					S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(570));
				}
			}
		}
	}

	private void CostumeNpcPicking(int npcIndex)
	{
		if (null != MoveController.Instance) {
			MoveController.Instance.Reset ();
		}

		// Tribes 1, 2 and 3 open costume combining only at NPC 107, 207 and 307 respectively; any
		// other tribe value opens it at any of the three.
		int nTribe = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0];

		switch (nTribe) {
		case 1:
			if (npcIndex != 107) {
				return;
			}
			break;
		case 2:
			if (npcIndex != 207) {
				return;
			}
			break;
		case 3:
			if (npcIndex != 307) {
				return;
			}
			break;
		default:
			if (npcIndex != 107 && npcIndex != 207 && npcIndex != 307) {
				return;
			}
			break;
		}
		if (null != UIInGame.Instance && null != UIInGame.Instance.Mainmenu) {
			UIInGame.Instance.Mainmenu.OpenCombineCostumeUI ();
		}
	}

	/// <summary>
	/// Confirming closes the popup and sends the zone change request to Z086; R_ZONE_1_OK handles
	/// the server's answer.
	/// </summary>
	private void onConfirmCallback() {
		if (null != UIController.Instance) {
			UIController.Instance.ClearPopup ();
		}

		S02_NETWORK_OBJECT.Instance.T_ZONE_1 (2, UtilitySetting.ZONE_NUMBER.Z086);
	}

	private void onCancelCallback() {
		if (null != UIController.Instance) {
			UIController.Instance.ClearPopup ();
		}
	}

	#region BattleAnimation
	/// <summary>
	/// Returns the clip cached in Dic_ActorAni under the key from Get_AnimationKey, or loads it.
	/// Loading happens only in bundle mode, from bundle c_TTT_GGG_motion and asset A_DDD.anim;
	/// tribe 1, gender 2, data 5 gives c_001_002_motion and A_005.anim. A null result is not
	/// cached, so later calls try again, and outside bundle mode an uncached clip comes back null.
	/// </summary>
	public AnimationClip Get_CharacterAnimationClip(int tTribe, int tGender, int tData)
	{
		int dicTable = UtilitySetting.Get_AnimationKey (tTribe, tGender, tData);

		if (S03_DATA_OBJECT.Dic_ActorAni.ContainsKey (dicTable)) {
			return S03_DATA_OBJECT.Dic_ActorAni [dicTable];
		}

		AnimationClip ac = null;

		if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) {
			string name = string.Format("c_{0:D3}_{1:D3}_motion", tTribe, tGender);
			string clip = string.Format ("A_{0:D3}.anim", tData);

			ac = AssetLoad.LoadAsset<AnimationClip> (name, clip);
		}

		if (null != ac) {
			S03_DATA_OBJECT.Dic_ActorAni.Add (dicTable, ac);
		}

		return ac;
	}
	#endregion

	#region 던전pvp, 레이드 포탈 체크
	// 계절던전 진입 시 포탈 상태값 변경
	public void CheckDungeonRaidPortal() {
		// Recolours the first icon-1 portal with SelcectPortalColor. Then, when the zone is one of
		// the three dungeon zones for the player's tribe, it shows or hides the first icon-3
		// portal.
		int tribe = global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0];

		int idx_home = portalDataList.FindIndex(x => x.data.mMinimapIcon == 1);
		if(idx_home >= 0) {
			int tempColor = SelcectPortalColor(portalDataList[idx_home].data.mIndex, portalDataList[idx_home].remainGuardCount);
			SetPortal(portalDataList[idx_home].data.mIndex, tempColor);
		}

		for (int j = 0; j < 3; j++) {
			if (UtilitySetting.GetZoneIndexDungeonEnterRaid (tribe, j) == global.mZONE_NUMBER) {	// 계절던전 혹은 레이드 존
				int idx_dungeon = portalDataList.FindIndex(x => x.data.mMinimapIcon == 3);
				if (idx_dungeon < 0) {
					return;
				}

				// The icon-3 portal is hidden on channels above 2, and whenever the raid state for
				// this tribe, channel and zone slot is not 2. The state is indexed from the
				// 1-based tribe and channel, so tribe 2 on channel 1 in slot 0 reads [1, 0, 0].
				if (global.mCHANNEL_NUMBER > 2) {
					SetPortal(portalDataList[idx_dungeon].data.mIndex, 3, false);
					return;
				} else {
					if (global.mG_WORLD_INFO.mDungeonRaidState [tribe - 1, global.mCHANNEL_NUMBER - 1, j] != 2) {
						SetPortal(portalDataList[idx_dungeon].data.mIndex, 3, false);
						return;
					} else {
						SetPortal(portalDataList[idx_dungeon].data.mIndex, 3, true);
					}
				}
				break;
			}
		}
	}
	#endregion
}
