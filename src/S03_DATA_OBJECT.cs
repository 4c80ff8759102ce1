/*
 * Loads the game's table data from text assets into fixed-size arrays on one persistent singleton
 * component, and answers lookups by 1-based number. The first access to Instance creates the
 * object, and its Awake runs each CSV loader in turn and then allocates empty motion-object
 * caches. All loaders share one parsing cursor: each points mCSV_STRING_TOTAL_DATA at a file's
 * text, resets the indices, skips a fixed count of header cells, then reads rows cell by cell
 * through GET_ONE_VALUE_FORM_CSV. GET_ONE_VALUE_FORM_STRING splits a single cell into
 * parenthesized parts. Lookup methods return an empty string, zero or null when a number is out of
 * range or its slot was never filled.
 */
using UnityEngine;
using System.Text;
using System;
using System.Globalization;

public partial class S03_DATA_OBJECT : MonoBehaviour
{
	public UIAtlas[] ArrItemAtlas = new UIAtlas[7];
	/// <summary>
	/// Set only by the Instance getter; Awake does not assign it.
	/// </summary>
	private static S03_DATA_OBJECT mInstance;
	
	public S03_DATA_OBJECT()
	{
	}

	public static S03_DATA_OBJECT Instance
	{
		get
		{
			if (mInstance != null)
				return mInstance;

			// Adding the component runs its Awake before AddComponent returns, so every table is
			// loaded by the time the getter first returns, and the object then survives scene
			// loads.
			GameObject tGameObject = new GameObject("DATA_OBJECT");
			mInstance = tGameObject.AddComponent(typeof(S03_DATA_OBJECT)) as S03_DATA_OBJECT;
			UnityEngine.Object.DontDestroyOnLoad(mInstance);

			return mInstance;
		}
	}
	
	// DATA ST //
	public const int CHARACTER_MOTION_TRIBE_NUM = 3;
	/// <summary>
	/// The character caches are indexed by the three counts here, 3 × 2 × 120 = 720 slots in each
	/// of the two arrays.
	/// </summary>
	public const int CHARACTER_MOTION_GENDERE_NUM = 2;
	public const int CHARACTER_MOTION_DATA_NUM = 120;

	/// <summary>
	/// The NPC and monster caches are two-dimensional: 150 × 3 = 450 and 300 × 9 = 2700 slots.
	/// </summary>
	public const int NPC_MOTION_SORT_NUM = 150;
	public const int NPC_MOTION_DATA_NUM = 3;

	public const int MONSTER_MOTION_SORT_NUM = 300;
	public const int MONSTER_MOTION_DATA_NUM = 9;
	// DATA EN //

	private string			mCSV_STRING_TOTAL_DATA;
	/// <summary>
	/// Parse cursor shared by every loader: the text field above holds the whole file being read
	/// and this index is the next character. Each loader must reset both before parsing, because
	/// the previous file's state is left behind.
	/// </summary>
	private int				mCSV_STRING_TOTAL_DATA_INDEX;
	/// <summary>
	/// Text of the last cell read; GET_ONE_VALUE_FORM_STRING walks it with the index below, which
	/// each new cell resets to 0.
	/// </summary>
	private string			mCSV_STRING_ONE_DATA;
	private int				mCSV_STRING_ONE_DATA_INDEX;
	public	bool[,,]		mLOAD_CHARACTER_MOTION_OBJECT;
	public	UnityEngine.Object[,,]	mUNITY_CHARACTER_MOTION_OBJECT;
	public	bool[,]		mLOAD_NPC_MOTION_OBJECT;
	public	UnityEngine.Object[,]	mUNITY_NPC_MOTION_OBJECT;
	public	bool[,]		mLOAD_MONSTER_MOTION_OBJECT;
	public	UnityEngine.Object[,]	mUNITY_MONSTER_MOTION_OBJECT;
	public	BANWORDS_DATA[]		mBADLANGUAGE;
	public	string[]		mMESSAGE;
	public	string[]		mZONE_NAME;
	public	string[]		mSERVER_NAME;
	public	LEVEL_DATA[]	mLEVEL_INFO;
	public	ITEM_DATA[]		mITEM_INFO;
	public	SKILL_DATA[]	mSKILL_INFO;
	public	NPC_DATA[]		mNPC_INFO;
	public	MONSTER_DATA[]	mMONSTER_INFO;
	public	QUEST_DATA[]	mQUEST_INFO;
	/// <summary>
	/// The outer index is the zone number minus 1, for 100 zones. An inner array of 50 exists only
	/// for zones whose file loaded with a full header.
	/// </summary>
	public	PORTAL_DATA[][]	mPORTAL_INFO;
	public	GOLD_SHOP_DATA[]	mGOLDSHOP_DATA;
	public	GUILD_SHOP_DATA[]	mGUILDSHOP_DATA;
	public	RECIPE_INFO[]	mRECIPE_INFO;

	// DATA FUNCTION ST //
	void Awake()
	{
		OptionData tOption = new OptionData();

		S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(-1, false);

		mCSV_STRING_TOTAL_DATA = String.Empty;
		mCSV_STRING_TOTAL_DATA_INDEX = 0;
		mCSV_STRING_ONE_DATA = String.Empty;
		mCSV_STRING_ONE_DATA_INDEX = 0;

		// The loaders run one after another on the shared cursor, and each reassigns the text
		// first, so none may start while another is mid-parse.
		LOAD_PORTAL_FROM_CSV();
		LOAD_BADLANGUAGE_FROM_CSV();
		LOAD_MESSAGE_FROM_CSV();
		LOAD_SERVER_NAME_FROM_CSV();
		LOAD_LEVEL_INFO_FROM_CSV();
		LOAD_ITEM_INFO_FROM_CSV();
		LOAD_SKILL_INFO_FROM_CSV();
		LOAD_NPC_INFO_FROM_CSV();
		LOAD_MONSTER_INFO_FROM_CSV();
		LOAD_QUEST_INFO_FROM_CSV();
		LOAD_GOLDSHOP_INFO_FROM_CSV();
		LOAD_GUILDSHOP_INFO_FROM_CSV();
		LOAD_RECIPE_INFO_FROM_CSV();

		// The motion caches start empty: every flag is false and every object null, across all
		// character, NPC and monster slots.
		mLOAD_CHARACTER_MOTION_OBJECT	= new bool[CHARACTER_MOTION_TRIBE_NUM, CHARACTER_MOTION_GENDERE_NUM, CHARACTER_MOTION_DATA_NUM];
		mUNITY_CHARACTER_MOTION_OBJECT	= new UnityEngine.Object[CHARACTER_MOTION_TRIBE_NUM, CHARACTER_MOTION_GENDERE_NUM, CHARACTER_MOTION_DATA_NUM];

		for(int i=0; i<CHARACTER_MOTION_TRIBE_NUM; i++)
		{
			for(int j=0; j<CHARACTER_MOTION_GENDERE_NUM; j++)
			{
				for(int k=0; k<CHARACTER_MOTION_DATA_NUM; k++)
				{
					mLOAD_CHARACTER_MOTION_OBJECT[i, j, k] = false;
					mUNITY_CHARACTER_MOTION_OBJECT[i, j, k] = null;
				}
			}
		}

		mLOAD_NPC_MOTION_OBJECT		= new bool[NPC_MOTION_SORT_NUM, NPC_MOTION_DATA_NUM];
		mUNITY_NPC_MOTION_OBJECT	= new UnityEngine.Object[NPC_MOTION_SORT_NUM, NPC_MOTION_DATA_NUM];

		for(int i=0; i<NPC_MOTION_SORT_NUM; i++)
		{
			for(int j=0; j<NPC_MOTION_DATA_NUM; j++)
			{
				mLOAD_NPC_MOTION_OBJECT[i, j] = false;
				mUNITY_NPC_MOTION_OBJECT[i, j] = null;
			}
		}

		mLOAD_MONSTER_MOTION_OBJECT	= new bool[MONSTER_MOTION_SORT_NUM, MONSTER_MOTION_DATA_NUM];
		mUNITY_MONSTER_MOTION_OBJECT	= new UnityEngine.Object[MONSTER_MOTION_SORT_NUM, MONSTER_MOTION_DATA_NUM];

		for(int i=0; i<MONSTER_MOTION_SORT_NUM; i++)
		{
			for(int j=0; j<MONSTER_MOTION_DATA_NUM; j++)
			{
				mLOAD_MONSTER_MOTION_OBJECT[i, j] = false;
				mUNITY_MONSTER_MOTION_OBJECT[i, j] = null;
			}
		}
	}

	/// <summary>
	/// Reads one cell into mCSV_STRING_ONE_DATA and moves the cursor past it. Returns 0 when a cell
	/// ended at ',' or "\r\n", 2 at end of text or on a NUL char, and 1 on a lone '\r'. A final
	/// cell with no trailing ',' or '\r' is read up to the end of the string and returns 0.
	/// </summary>
	int GET_ONE_VALUE_FORM_CSV()
	{
		StringBuilder	tValue = new StringBuilder();

		// Once the text is used up, the previous cell in mCSV_STRING_ONE_DATA is left as it was.
		if(mCSV_STRING_TOTAL_DATA_INDEX >= mCSV_STRING_TOTAL_DATA.Length) return 2;

		tValue.Length = 0;
		while(true)
		{
			if(mCSV_STRING_TOTAL_DATA_INDEX >= mCSV_STRING_TOTAL_DATA.Length)
			{
				mCSV_STRING_ONE_DATA = tValue.ToString();
				mCSV_STRING_ONE_DATA_INDEX = 0;

				break;
			}

			// A NUL char does not advance the cursor, so every later call also returns 2.
			if(mCSV_STRING_TOTAL_DATA[mCSV_STRING_TOTAL_DATA_INDEX] == 0) return 2;

			// Cells have no quoting, so a comma always splits and cell text cannot contain one.
			// Example: "a,b\r\nc" yields "a", "b" and "c", each returning 0, then 2.
			if(mCSV_STRING_TOTAL_DATA[mCSV_STRING_TOTAL_DATA_INDEX] == ',')
			{
				mCSV_STRING_ONE_DATA = tValue.ToString();
				mCSV_STRING_ONE_DATA_INDEX = 0;

				mCSV_STRING_TOTAL_DATA_INDEX++;

				break;
			}
			else if(mCSV_STRING_TOTAL_DATA[mCSV_STRING_TOTAL_DATA_INDEX] == '\r')
			{
				mCSV_STRING_ONE_DATA = tValue.ToString();
				mCSV_STRING_ONE_DATA_INDEX = 0;

				mCSV_STRING_TOTAL_DATA_INDEX++;
				// A '\r' as the last char of the text ends the cell like "\r\n".
				if(mCSV_STRING_TOTAL_DATA_INDEX >= mCSV_STRING_TOTAL_DATA.Length) break;
				// The cell is already stored and the cursor is past the '\r' when 1 is returned;
				// the loaders treat any nonzero result as the end of data.
				if(mCSV_STRING_TOTAL_DATA[mCSV_STRING_TOTAL_DATA_INDEX] != '\n') return 1;
				mCSV_STRING_TOTAL_DATA_INDEX++;

				break;
			}

			tValue.Append(mCSV_STRING_TOTAL_DATA[mCSV_STRING_TOTAL_DATA_INDEX]);

			mCSV_STRING_TOTAL_DATA_INDEX++;
		}

		return 0;	// 끝
	}

	/// <summary>
	/// Returns the next "(...)" part of the current cell and advances past its ')'. Example: for
	/// the cell "(3)(7)", calls return "3", then "7", then Empty. If the next char is not '(', it
	/// returns Empty without moving, so every later call on that cell is Empty too.
	/// </summary>
	string GET_ONE_VALUE_FORM_STRING()
	{
		StringBuilder	tValue = new StringBuilder();

		if(mCSV_STRING_ONE_DATA_INDEX >= mCSV_STRING_ONE_DATA.Length) return string.Empty;

		if(mCSV_STRING_ONE_DATA[mCSV_STRING_ONE_DATA_INDEX] != '(') return string.Empty;
		mCSV_STRING_ONE_DATA_INDEX++;

		tValue.Length = 0;
		while(true)
		{
			if(mCSV_STRING_ONE_DATA[mCSV_STRING_ONE_DATA_INDEX] == 0) return string.Empty;

			if(mCSV_STRING_ONE_DATA[mCSV_STRING_ONE_DATA_INDEX] == ')')
			{
				mCSV_STRING_ONE_DATA_INDEX++;

				break;
			}

			tValue.Append(mCSV_STRING_ONE_DATA[mCSV_STRING_ONE_DATA_INDEX]);

			mCSV_STRING_ONE_DATA_INDEX++;
		}

		return tValue.ToString();	// 끝
	}

	public void LOAD_BADLANGUAGE_FROM_CSV()
	{
		// Loads up to 3200 word entries: 4 header cells are skipped, then each row has 4 cells,
		// and the first of them is read but not stored.
		UnityEngine.Object	tOBJECT = AssetLoad.CSVLoad("STRING_BANWORDS_INFO");
		mCSV_STRING_TOTAL_DATA = tOBJECT.ToString();
		mCSV_STRING_TOTAL_DATA_INDEX = 0;
		mCSV_STRING_ONE_DATA = String.Empty;
		mCSV_STRING_ONE_DATA_INDEX = 0;

		mBADLANGUAGE = new BANWORDS_DATA[3200];
		for(int i=0; i<3200; i++)
		{
			mBADLANGUAGE[i] = new BANWORDS_DATA();

			mBADLANGUAGE[i].mIndex = 0;
			mBADLANGUAGE[i].mLanguageType = String.Empty;
			mBADLANGUAGE[i].mBadWords = String.Empty;
			mBADLANGUAGE[i].mChangeWords = String.Empty;
		}

		int i1 = 0;
		for(i1=0; i1<4; i1++)
		{
			if(GET_ONE_VALUE_FORM_CSV() != 0) break;	// 끝
		}
		// A header shorter than 4 cells leaves every entry blank.
		if(i1 < 4) return;

		int j1 = 0;
		while(true)
		{
			// A row starts only when its first cell returns 0. The other three cells are read
			// without checking the result.
			if(GET_ONE_VALUE_FORM_CSV() != 0) break;	// 끝
			if(j1<0 || j1>3199) break;
			if(mBADLANGUAGE[j1].mIndex != 0) break;

			// mIndex is the row position counted from 0, not a value from the file.
			mBADLANGUAGE[j1].mIndex = j1;

			GET_ONE_VALUE_FORM_CSV();
			mBADLANGUAGE[j1].mLanguageType = mCSV_STRING_ONE_DATA;

			GET_ONE_VALUE_FORM_CSV();
			mBADLANGUAGE[j1].mBadWords = mCSV_STRING_ONE_DATA;

			GET_ONE_VALUE_FORM_CSV();
			mBADLANGUAGE[j1].mChangeWords = mCSV_STRING_ONE_DATA;

			j1++;
		}
	}
	public bool CheckBadLANGUAGE(string str)
	{
		if(mBADLANGUAGE == null) return false;
		for(int i=0; i<mBADLANGUAGE.Length; i++)
		{
			// Blank entries are skipped because Contains with an empty string is always true. The
			// match is an ordinal substring test.
			if(mBADLANGUAGE[i].mBadWords != string.Empty &&
				str.Contains(mBADLANGUAGE[i].mBadWords)) return true;
		}

		return false;
	}
	public string SwapBadLANGUAGE(string str)
	{
		// Returns null, not the input, when the table was never loaded.
		if(mBADLANGUAGE == null) return null;
		for(int i=0; i<mBADLANGUAGE.Length; i++)
		{
			// Replacements apply in table order to the text as already changed, so a later entry
			// can match what an earlier one produced. With "a"→"x" and then "xb"→"y", "ab" becomes
			// "y".
			if(mBADLANGUAGE[i].mBadWords != string.Empty &&
				str.Contains(mBADLANGUAGE[i].mBadWords)) str = str.Replace(mBADLANGUAGE[i].mBadWords, mBADLANGUAGE[i].mChangeWords);
		}

		return str;
	}

	public void LOAD_MESSAGE_FROM_CSV()
	{
		UnityEngine.Object	tOBJECT = AssetLoad.CSVLoad("MESSAGE");
		mCSV_STRING_TOTAL_DATA = tOBJECT.ToString();
		mCSV_STRING_TOTAL_DATA_INDEX = 0;
		mCSV_STRING_ONE_DATA = String.Empty;
		mCSV_STRING_ONE_DATA_INDEX = 0;

		mMESSAGE = new string[1000];
		for(int i=0; i<1000; i++) mMESSAGE[i] = String.Empty;

		// No header is skipped and row breaks are ignored: each cell in reading order fills the
		// next slot, so a row of three cells takes three slots.
		for(int j=0; j<1000; j++)
		{
			if(GET_ONE_VALUE_FORM_CSV() != 0) break;	// 끝

			mMESSAGE[j] = mCSV_STRING_ONE_DATA;
		}
	}

	public string GET_MESSAGE(int tNumber)
	{
		// Numbers are 1-based: 1 reads slot 0 and 1000 reads slot 999.
		if(tNumber < 1 || tNumber > 1000) return String.Empty;
		return mMESSAGE[tNumber-1];
	}

	public void LOAD_SERVER_NAME_FROM_CSV()
	{
		UnityEngine.Object	tOBJECT = AssetLoad.CSVLoad("SERVER_NAME");
		mCSV_STRING_TOTAL_DATA = tOBJECT.ToString();
		mCSV_STRING_TOTAL_DATA_INDEX = 0;
		mCSV_STRING_ONE_DATA = String.Empty;
		mCSV_STRING_ONE_DATA_INDEX = 0;

		mSERVER_NAME = new string[1000];
		for(int i=0; i<1000; i++) mSERVER_NAME[i] = String.Empty;

		// Uses the same one-cell-per-slot reading as the message table.
		for(int j=0; j<1000; j++)
		{
			if(GET_ONE_VALUE_FORM_CSV() != 0) break;	// 끝

			mSERVER_NAME[j] = mCSV_STRING_ONE_DATA;
		}
	}

	public string GET_SERVER_NAME(int tNumber)
	{
		if(tNumber < 1 || tNumber > 1000) return String.Empty;
		return mSERVER_NAME[tNumber-1];
	}

	public void LOAD_PORTAL_FROM_CSV()
	{
		StringBuilder tTempStr = new StringBuilder();

		mPORTAL_INFO = new PORTAL_DATA[100][];
		// Tries zone files 1 to 100. For j = 0 the name is "Z001_PORTAL", with a "PORTAL/" prefix
		// when asset bundle mode is off.
		for(int j=0; j<100; j++)
		{
			tTempStr.Length = 0;

			if(AssetBundleManager.Instance.ASSETBUNDLE_MODE)
				tTempStr.AppendFormat(String.Format("Z{0:D3}_PORTAL", j+1));
			else
				tTempStr.AppendFormat(String.Format("PORTAL/Z{0:D3}_PORTAL", j+1));
			UnityEngine.Object	tOBJECT = AssetLoad.CSVLoad(tTempStr.ToString());

			// A missing file leaves that zone null and moves on to the next.
			if(null == tOBJECT) continue;

			mCSV_STRING_TOTAL_DATA = tOBJECT.ToString();
			mCSV_STRING_TOTAL_DATA_INDEX = 0;
			mCSV_STRING_ONE_DATA = String.Empty;
			mCSV_STRING_ONE_DATA_INDEX = 0;

			int i = 0;
			for(i=0; i<10; i++)
			{
				if(GET_ONE_VALUE_FORM_CSV() != 0) break;	// 끝
			}
			// A file with fewer than 10 header cells skips only this zone, which stays null.
			if(i < 10) continue;

			// Each loaded zone gets 50 blank portals. Rows are 10 cells, matching the 10 header
			// cells, and loading stops after the 50th row or at the end of the text.
			mPORTAL_INFO[j] = new PORTAL_DATA[50];
			for(int k=0; k<50; k++)
			{
				mPORTAL_INFO[j][k] = new PORTAL_DATA();
				mPORTAL_INFO[j][k].mIndex			= 0;
				mPORTAL_INFO[j][k].mPos_X			= 0.0f;
				mPORTAL_INFO[j][k].mPos_Y			= 0.0f;
				mPORTAL_INFO[j][k].mPos_Z			= 0.0f;
				mPORTAL_INFO[j][k].mAngle			= 0.0f;
				mPORTAL_INFO[j][k].mToZoneIndex		= 0;
				mPORTAL_INFO[j][k].mToZonePortalIndex= 0;
				mPORTAL_INFO[j][k].mLimitLevel		= 0;
				mPORTAL_INFO[j][k].mMinimapIcon		= 0;
				mPORTAL_INFO[j][k].mDesc			= String.Empty;
			}

			int k1 = 0;
			while(true)
			{
				if(GET_ONE_VALUE_FORM_CSV() != 0) break;	// 끝
				if(k1<0 || k1>49) break;
				if(mPORTAL_INFO[j][k1].mIndex != 0) break;

				// Int32.Parse uses the current culture and Single.Parse the invariant culture. Both
				// throw on empty or malformed cells, which aborts the rest of Awake.
				mPORTAL_INFO[j][k1].mIndex = Int32.Parse(mCSV_STRING_ONE_DATA);

				GET_ONE_VALUE_FORM_CSV();
				mPORTAL_INFO[j][k1].mPos_X = Single.Parse(mCSV_STRING_ONE_DATA, CultureInfo.InvariantCulture);

				GET_ONE_VALUE_FORM_CSV();
				mPORTAL_INFO[j][k1].mPos_Y = Single.Parse(mCSV_STRING_ONE_DATA, CultureInfo.InvariantCulture);

				GET_ONE_VALUE_FORM_CSV();
				mPORTAL_INFO[j][k1].mPos_Z = Single.Parse(mCSV_STRING_ONE_DATA, CultureInfo.InvariantCulture);

				GET_ONE_VALUE_FORM_CSV();
				mPORTAL_INFO[j][k1].mAngle = Single.Parse(mCSV_STRING_ONE_DATA, CultureInfo.InvariantCulture);

				GET_ONE_VALUE_FORM_CSV();
				// Convert.ToInt32 parses with the current culture, like Int32.Parse.
				mPORTAL_INFO[j][k1].mToZoneIndex = Convert.ToInt32(mCSV_STRING_ONE_DATA);

				GET_ONE_VALUE_FORM_CSV();
				mPORTAL_INFO[j][k1].mToZonePortalIndex = Convert.ToInt32(mCSV_STRING_ONE_DATA);

				GET_ONE_VALUE_FORM_CSV();
				mPORTAL_INFO[j][k1].mLimitLevel = Convert.ToInt32(mCSV_STRING_ONE_DATA);

				GET_ONE_VALUE_FORM_CSV();
				mPORTAL_INFO[j][k1].mMinimapIcon = Convert.ToInt32(mCSV_STRING_ONE_DATA);

				GET_ONE_VALUE_FORM_CSV();
				mPORTAL_INFO[j][k1].mDesc = mCSV_STRING_ONE_DATA;

				k1++;
			}
		}
	}

	/// <summary>
	/// Zone 1 returns mPORTAL_INFO[0]. Returns null for numbers outside 1..100 and for zones whose
	/// file was missing or had a short header.
	/// </summary>
	public PORTAL_DATA[] GET_PORTAL_FOR_ZONE(int zoneNumber)
	{
		if(zoneNumber <= 0) return null;
		if(zoneNumber > mPORTAL_INFO.Length) return null;

		return mPORTAL_INFO[zoneNumber-1];
	}

	public void LOAD_LEVEL_INFO_FROM_CSV()
	{
		UnityEngine.Object	tOBJECT = AssetLoad.CSVLoad("LEVEL_INFO");
		mCSV_STRING_TOTAL_DATA = tOBJECT.ToString();
		mCSV_STRING_TOTAL_DATA_INDEX = 0;
		mCSV_STRING_ONE_DATA = String.Empty;
		mCSV_STRING_ONE_DATA_INDEX = 0;

		// Holds up to 169 levels. 11 header cells are skipped, and each row holds the level number
		// plus 10 values, 11 cells in all.
		mLEVEL_INFO = new LEVEL_DATA[169];
		for(int i=0; i<169; i++) mLEVEL_INFO[i].Initialize();

		int i1 = 0;
		for(i1=0; i1<11; i1++)
		{
			if(GET_ONE_VALUE_FORM_CSV() != 0) break;	// 끝
		}
		if(i1 < 11) return;

		while(true)
		{
			if(GET_ONE_VALUE_FORM_CSV() != 0) break;	// 끝

			// The first cell is the 1-based level, so "5" fills slot 4 with mIndex 5. Rows may
			// come in any order, but a level outside 1..169, or one seen before, ends loading and
			// drops every row after it.
			int j1 = Convert.ToInt32(mCSV_STRING_ONE_DATA) - 1;
			if(j1<0 || j1>168) break;
			if(mLEVEL_INFO[j1].mIndex != 0) break;

			mLEVEL_INFO[j1].mIndex = j1+1;

			GET_ONE_VALUE_FORM_CSV();
			mLEVEL_INFO[j1].mLife = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mLEVEL_INFO[j1].mMana = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mLEVEL_INFO[j1].mAttackPower = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mLEVEL_INFO[j1].mDefensePower = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mLEVEL_INFO[j1].mAttackSuccess = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mLEVEL_INFO[j1].mAttackBlock = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mLEVEL_INFO[j1].mElementAttackPower = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mLEVEL_INFO[j1].mElementDefensePower = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mLEVEL_INFO[j1].mLevelUpExperience = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mLEVEL_INFO[j1].mLevelUpSkillPoint = Convert.ToInt32(mCSV_STRING_ONE_DATA);
		}
	}

	/// <summary>
	/// The level getters return 0 both for an out-of-range level and for a slot whose mIndex is not
	/// that level, so callers cannot tell a missing row from a stored 0.
	/// </summary>
	public int GET_LIFE_WITH_LEVEL_DATA(int tLevel)
	{
		if(tLevel < 1 || tLevel > 169) return 0;
		if(mLEVEL_INFO[tLevel-1].mIndex == tLevel) return mLEVEL_INFO[tLevel-1].mLife;
		return 0;
	}

	public int GET_MANA_WITH_LEVEL_DATA(int tLevel)
	{
		if(tLevel < 1 || tLevel > 169) return 0;
		if(mLEVEL_INFO[tLevel-1].mIndex == tLevel) return mLEVEL_INFO[tLevel-1].mMana;
		return 0;
	}

	public int GET_ATTACK_POWER_WITH_LEVEL_DATA(int tLevel)
	{
		if(tLevel < 1 || tLevel > 169) return 0;
		if(mLEVEL_INFO[tLevel-1].mIndex == tLevel) return mLEVEL_INFO[tLevel-1].mAttackPower;
		return 0;
	}

	public int GET_DEFENSE_POWER_WITH_LEVEL_DATA(int tLevel)
	{
		if(tLevel < 1 || tLevel > 169) return 0;
		if(mLEVEL_INFO[tLevel-1].mIndex == tLevel) return mLEVEL_INFO[tLevel-1].mDefensePower;
		return 0;
	}

	public int GET_ATTACK_SUCCESS_WITH_LEVEL_DATA(int tLevel)
	{
		if(tLevel < 1 || tLevel > 169) return 0;
		if(mLEVEL_INFO[tLevel-1].mIndex == tLevel) return mLEVEL_INFO[tLevel-1].mAttackSuccess;
		return 0;
	}

	public int GET_ATTACK_BLOCK_WITH_LEVEL_DATA(int tLevel)
	{
		if(tLevel < 1 || tLevel > 169) return 0;
		if(mLEVEL_INFO[tLevel-1].mIndex == tLevel) return mLEVEL_INFO[tLevel-1].mAttackBlock;
		return 0;
	}

	public int GET_ELEMENT_ATTACK_POWER_WITH_LEVEL_DATA(int tLevel)
	{
		if(tLevel < 1 || tLevel > 169) return 0;
		if(mLEVEL_INFO[tLevel-1].mIndex == tLevel) return mLEVEL_INFO[tLevel-1].mElementAttackPower;
		return 0;
	}

	public int GET_ELEMENT_DEFENSE_POWER_WITH_LEVEL_DATA(int tLevel)
	{
		if(tLevel < 1 || tLevel > 169) return 0;
		if(mLEVEL_INFO[tLevel-1].mIndex == tLevel) return mLEVEL_INFO[tLevel-1].mElementDefensePower;
		return 0;
	}

	public int GET_CRITICAL_WITH_LEVEL_DATA(int tLevel)
	{
		if(tLevel < 1 || tLevel > 169) return 0;
		if(mLEVEL_INFO[tLevel-1].mIndex == tLevel) return 0;
		return 0;
	}

	public int GET_LEVEL_UP_EXPERIENCE_WITH_LEVEL_DATA(int tLevel)
	{
		if(tLevel < 1 || tLevel > 169) return 0;
		if(mLEVEL_INFO[tLevel-1].mIndex == tLevel) return mLEVEL_INFO[tLevel-1].mLevelUpExperience;
		return 0;
	}
	////////////////////////////////////////////////////////

	public void LOAD_ITEM_INFO_FROM_CSV()
	{
		UnityEngine.Object	tOBJECT = AssetLoad.CSVLoad("ITEM_INFO");
		mCSV_STRING_TOTAL_DATA = tOBJECT.ToString();
		mCSV_STRING_TOTAL_DATA_INDEX = 0;
		mCSV_STRING_ONE_DATA = String.Empty;
		mCSV_STRING_ONE_DATA_INDEX = 0;

		// Holds 99999 item slots. tITEM_0ECIPE is both the header cell count and the width of each
		// row, since the loop below reads exactly 30 cells per item.
		mITEM_INFO = new ITEM_DATA[99999];
		int tITEM_0ECIPE = 30;
		for(int i=0; i<99999; i++) mITEM_INFO[i].Initialize();

		int i1 = 0;
		for(i1=0; i1<tITEM_0ECIPE; i1++)
		{
			if(GET_ONE_VALUE_FORM_CSV() != 0) break;	// 끝
		}
		if(i1 < tITEM_0ECIPE) return;

		while(true)
		{
			if(GET_ONE_VALUE_FORM_CSV() != 0) break;	// 끝

			// As with levels, the first cell is the 1-based item number, so item 1 goes to slot 0.
			// A number of 0, one over 99999, or a repeated number stops loading.
			int j1 = Convert.ToInt32(mCSV_STRING_ONE_DATA) - 1;
			if(j1<0 || j1>99998) break;
			if(mITEM_INFO[j1].mIndex != 0) break;

			mITEM_INFO[j1].mIndex = j1+1;

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mName = mCSV_STRING_ONE_DATA;

			GET_ONE_VALUE_FORM_CSV();
			// This cell holds up to 10 description lines in parentheses. For example,
			// "(First)(Second)" gives two lines and eight Empty ones; lines cannot contain ',' or
			// ')'.
			for(int k=0; k<10; k++) mITEM_INFO[j1].mDescription[k] = GET_ONE_VALUE_FORM_STRING();

			GET_ONE_VALUE_FORM_CSV();
			// Expects two parenthesized numbers such as "(3)(7)". Convert.ToInt32 throws
			// FormatException on the Empty returned for a missing part, so both parts must be
			// present.
			for(int k=0; k<2; k++) mITEM_INFO[j1].mTypeInfo[k] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].m2DDataNumber = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].m3DDataNumber = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mLevel = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mUpgradeLevel = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mUpgradeIndex = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mCheckMonsterDrop = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mCheckLock = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mCheckImprove = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mCheckMelt = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mRecipeType = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			for(int k = 0; k < 2; k++)
				mITEM_INFO[j1].mEquipInfo[k] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mBuyCost = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mSellCost = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mVitality = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mKi = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mStrength = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mWisdom = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mAttackPower = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mDefensePower = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mAttackSuccess = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mAttackBlock = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mElementAttackPower = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mElementDefensePower = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mCritical = Convert.ToInt32(mCSV_STRING_ONE_DATA);

			GET_ONE_VALUE_FORM_CSV();
			// Also needs two parenthesized numbers, for the same reason as the type info cell.
			for(int k=0; k<2; k++) mITEM_INFO[j1].mPotionType[k] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());

			GET_ONE_VALUE_FORM_CSV();
			mITEM_INFO[j1].mGainSkillNumber = Convert.ToInt32(mCSV_STRING_ONE_DATA);
		}
	}

	public string GET_NAME_WITH_ITEM_DATA(int tItemNumber)
	{
		if(tItemNumber < 1 || tItemNumber > 99999) return String.Empty;
		if(mITEM_INFO[tItemNumber-1].mIndex == tItemNumber) return mITEM_INFO[tItemNumber-1].mName;
		return String.Empty;
	}

	public string GET_DESCRIPTION_WITH_ITEM_DATA(int tItemNumber, int tLineNumber)
	{
		if(tItemNumber < 1 || tItemNumber > 99999) return String.Empty;
		if(mITEM_INFO[tItemNumber-1].mIndex != tItemNumber) return String.Empty;

		if(tLineNumber < 1 || tLineNumber > 10) return String.Empty;
		return mITEM_INFO[tItemNumber-1].mDescription[tLineNumber-1];
	}

	/// <summary>
	/// Returns mTypeInfo[0], the first number of the item's "(a)(b)" type cell.
	/// </summary>
	public int GET_TYPE_INFO_1_WITH_ITEM_DATA(int tItemNumber)
	{
		if(tItemNumber < 1 || tItemNumber > 99999) return 0;
		if(mITEM_INFO[tItemNumber-1].mIndex == tItemNumber) return mITEM_INFO[tItemNumber-1].mTypeInfo[0];
		return 0;
	}
}
