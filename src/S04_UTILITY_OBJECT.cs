/*
 * Provides a lazily created, scene-persistent helper object with preset UI colours, NGUI label
 * setters and physics probes. The probes handle ground height, step-by-step walking checks, bullet
 * and jump clearance, party-member placement, water and movable-object detection, and effect layer
 * changes. Most probes cast against the fixed RAYCAST_LAYER_MASK, while the water and
 * movable-object checks use the default layers. SET_MOVEMENT_VARIABLES stores its verdict in
 * mIS_MOVABLE and mY_COORD instead of returning it, and CHECK_PATH_TEST calls it once per step and
 * reads those fields back.
 */
using UnityEngine;
using System.Text;

public class S04_UTILITY_OBJECT : MonoBehaviour
{
    /// <summary>
    /// Sentinel stored in mY_COORD whenever a move is rejected or no ground was found, so it must
    /// not be read as a real height.
    /// </summary>
    public const float INVALID_Y_COORD = 1000000f;

    /// <summary>
    /// Layer bit mask passed to the ground, wall, bullet, jump and placement probes; colliders on
    /// layers outside it are ignored by those checks.
    /// </summary>
    private const int RAYCAST_LAYER_MASK = 69120;

    /// <summary>
    /// Set only by the Instance getter, so a copy of this component placed in a scene is not what
    /// Instance returns.
    /// </summary>
    private static S04_UTILITY_OBJECT mInstance = null;
    public static S04_UTILITY_OBJECT Instance
    {
        get
        {
            if (mInstance != null)
                return mInstance;

            // First access builds a new GameObject and adds the component; Unity runs Awake during
            // AddComponent, so the colours are filled in before the instance is returned.
            GameObject tObject = new GameObject("UTILITY_OBJECT");
            mInstance = (S04_UTILITY_OBJECT)(tObject.AddComponent(typeof(S04_UTILITY_OBJECT)));

            DontDestroyOnLoad(mInstance);

            return mInstance;
        }
    }

    public Color32 mCOLOR_WHITE;
    public Color32 mCOLOR_BLACK;
    public Color32 mCOLOR_RED;
    public Color32 mCOLOR_GREEN;
    public Color32 mCOLOR_BLUE;
    public Color32 mCOLOR_YELLOW;
    public Color32 mCOLOR_GRAY;
    public Color32 mCOLOR_001;
    public Color32 mCOLOR_002;
    public Color32 mCOLOR_003;
    public Color32 mCOLOR_004;
    public Color32 mCOLOR_005;
    public Color32 mCOLOR_006;

    /// <summary>
    /// Outputs of SET_MOVEMENT_VARIABLES: whether the last tested step may be taken, and the ground
    /// height to stand at if so.
    /// </summary>
    public bool mIS_MOVABLE;
    public float mY_COORD;

    //////////////////////////////////////////////////////////////////////////////
    void Awake()
    {
        // Every preset is opaque (alpha 255); until Awake runs these fields hold the all-zero
        // default colour.
        this.mCOLOR_WHITE = new Color32(255, 255, 255, 255);
        this.mCOLOR_BLACK = new Color32(0, 0, 0, 255);
        this.mCOLOR_RED = new Color32(255, 0, 0, 255);
        this.mCOLOR_GREEN = new Color32(0, 255, 0, 255);
        this.mCOLOR_BLUE = new Color32(0, 0, 255, 255);
        this.mCOLOR_YELLOW = new Color32(255, 255, 0, 255);
        this.mCOLOR_GRAY = new Color32(150, 150, 150, 255);
        this.mCOLOR_001 = new Color32(0, 228, 255, 255);
        this.mCOLOR_002 = new Color32(175, 107, 255, 255);
        this.mCOLOR_003 = new Color32(255, 95, 99, 255);
        this.mCOLOR_004 = new Color32(3, 187, 146, 255);
        this.mCOLOR_005 = new Color32(4, 39, 58, 255);
        this.mCOLOR_006 = new Color32(255, 198, 0, 255);
    }

    //////////////////////////////////////////////////////////////////////////////
    public string GET_VALID_STRING(string tString)
    {
        // Copies characters up to but not including the first NUL character, so "AB", a NUL, then
        // "CD" gives "AB", and a string without one is copied whole; a null argument throws at
        // tString.Length.
        int i;

        StringBuilder tStringBuilder = new StringBuilder();
        tStringBuilder.Length = 0;

        for (i = 0; i < tString.Length; i++)
        {
            if (tString[i] == '\0')
            {
                break;
            }

            tStringBuilder.Append(tString[i]);
        }

        return tStringBuilder.ToString();
    }

    //////////////////////////////////////////////////////////////////////////////
    // uilabel에 Text를 넣어주는 코드
    public void SET_LABEL(GameObject tGameObject, string tText, Color32 tColor)
    {
		// Assumes tGameObject has a UILabel; without one GetComponent yields null and the
		// assignment throws.
		tGameObject.GetComponent<UILabel>().text = tText;
        tGameObject.GetComponent<UILabel>().color = tColor;
    }

    //////////////////////////////////////////////////////////////////////////////
    // uilabel에 Text를 넣어주는 코드
    public void SET_LABEL(
        GameObject tGameObject
        , string tText
        , bool tApplyGradient
        , Color32 tGradientTop
        , Color32 tGradientBottom
        , UILabel.Effect tEffectStyle
        , Color32 tColor)
    {
        // Unlike the shorter overload, this one also sets gradient and effect style and forces a
        // horizontal spacing of 3.
        tGameObject.GetComponent<UILabel>().text = tText;
        tGameObject.GetComponent<UILabel>().applyGradient = tApplyGradient;
        tGameObject.GetComponent<UILabel>().gradientTop = tGradientTop;
        tGameObject.GetComponent<UILabel>().gradientBottom = tGradientBottom;
        tGameObject.GetComponent<UILabel>().effectStyle = tEffectStyle;
        tGameObject.GetComponent<UILabel>().spacingX = 3;
        tGameObject.GetComponent<UILabel>().color = tColor;
    }

	//////////////////////////////////////////////////////////////////////////////
	public float GET_Y_COORD(float tX, float tY, float tZ)
	{
        // Casts straight down from 2 units above tY with no length limit, so a surface more than 2
        // units above tY is not found; with no hit tY comes back unchanged, e.g. tY 5 over ground
        // at 4.2 gives 4.2.
        Vector3 tRayOrigin = new Vector3(tX, tY + 2.0f, tZ);
        Vector3 tRayDirection = Vector3.down;

        RaycastHit tRayResult;

        if (Physics.Raycast(
            tRayOrigin
            , tRayDirection
            , out tRayResult, Mathf.Infinity
            , RAYCAST_LAYER_MASK))
        {
            return tRayResult.point.y;
        }

        return tY;
	}

    //////////////////////////////////////////////////////////////////////////////
    public void SET_MOVEMENT_VARIABLES(Vector3 tCURRENT_POSITION, Vector3 tNEXT_POSITION)
    {
        // Starting from a rejected state means every early return, and a missed ground probe,
        // leaves mIS_MOVABLE false and mY_COORD at the sentinel.
        this.mIS_MOVABLE = false;
        this.mY_COORD = INVALID_Y_COORD;

        // Probes for ground under the destination's x and z, starting 2 units above the current
        // height so ground slightly higher than the walker is still found.
        Vector3 tRayOrigin = new Vector3(tNEXT_POSITION.x, tCURRENT_POSITION.y + 2.0f, tNEXT_POSITION.z);
        Vector3 tRayDirection = Vector3.down;

        RaycastHit tRayResult;

        if (Physics.Raycast(
            tRayOrigin
            , tRayDirection
            , out tRayResult, Mathf.Infinity
            , RAYCAST_LAYER_MASK))
        {
            RaycastHit tRayResult2;

            // Rejects steps that climb or drop more than 0.5: from y 1.0, ground at 1.4 passes
            // while ground at 1.6 or 0.4 fails.
            if (Mathf.Abs(tCURRENT_POSITION.y - tRayResult.point.y) > 0.5f)
            {
                this.mIS_MOVABLE = false;
                return;
            }

            // Wall checks start one unit above the feet and follow the vector toward the
            // destination's ground point, using its length as the cast distance, so anything
            // between the two positions blocks the step.
            tRayOrigin = new Vector3(tCURRENT_POSITION.x, tCURRENT_POSITION.y + 1.0f, tCURRENT_POSITION.z);
            tRayDirection = new Vector3(tNEXT_POSITION.x - tCURRENT_POSITION.x, tRayResult.point.y - tCURRENT_POSITION.y, tNEXT_POSITION.z - tCURRENT_POSITION.z);

            if (Physics.Raycast(tRayOrigin, tRayDirection.normalized, out tRayResult2, tRayDirection.magnitude, RAYCAST_LAYER_MASK))
            {
                this.mIS_MOVABLE = false;
                return;
            }

            // A second pass with a 0.5-radius sphere along the same line catches obstacles the
            // thin ray slipped past.
            if (Physics.SphereCast(tRayOrigin, 0.5f, tRayDirection.normalized, out tRayResult2, tRayDirection.magnitude, RAYCAST_LAYER_MASK))
            {
                this.mIS_MOVABLE = false;
                return;
            }

            this.mIS_MOVABLE = true;
            this.mY_COORD = tRayResult.point.y;
            return;
        }
    }

	//////////////////////////////////////////////////////////////////////////////
    // PreciseBeelineSearch ¾Ë°íÁòÀÇ ¿¬¼Ó¼º °Ë»ç¸¦ À§ÇÑ ÄÚµù.
    public bool CHECK_PATH_TEST(Vector3 tPOSITION_1, Vector3 tPOSITION_2)
    {
        // Walks a virtual mover from tPOSITION_1 toward tPOSITION_2 in horizontal steps of 10 *
        // (1/30), about 0.333 units, validating each step like a real move and returning false at
        // the first rejected one.
        float tTEMP_SPEED = 10.0f;
        float tTEMP_DELTA_TIME = (1.0f / 30.0f);

        Vector3 tCURRENT_POSITION = new Vector3(tPOSITION_1.x, tPOSITION_1.y, tPOSITION_1.z);
        Vector3 tAXIS, tDISTANCE_VECTOR, tNEXT_POSITION;

        while (true)
        {
            tAXIS = tPOSITION_2 - tCURRENT_POSITION;
            tDISTANCE_VECTOR = new Vector3(tAXIS.x, 0.0f, tAXIS.z);

            // Takes a full step while more than one step remains, otherwise snaps to the target's
            // x and z; with 0.8 units to go the steps land near 0.333 and 0.667 and then snap.
            if (tDISTANCE_VECTOR.magnitude > (tTEMP_SPEED * tTEMP_DELTA_TIME))
            {
                tNEXT_POSITION = tCURRENT_POSITION + tDISTANCE_VECTOR.normalized * tTEMP_SPEED * tTEMP_DELTA_TIME;
            }
            else
            {
                tNEXT_POSITION = new Vector3(tPOSITION_2.x, tPOSITION_2.y, tPOSITION_2.z);
            }

            this.SET_MOVEMENT_VARIABLES(tCURRENT_POSITION, tNEXT_POSITION);

            // The verdict is read back through Instance, so the fields written by the call above
            // are only seen when this method runs on the Instance object.
            if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
            {
                tCURRENT_POSITION.x = tNEXT_POSITION.x;
                // Height comes from the probed ground, not from tPOSITION_2, so the target's own y
                // does not affect the walk.
                tCURRENT_POSITION.y = S04_UTILITY_OBJECT.Instance.mY_COORD;
                tCURRENT_POSITION.z = tNEXT_POSITION.z;
            }
            else
            {
                return false;
            }

            // Exact float comparison works because the snap branch copies the target's x and z
            // unchanged; the loop ends because each pass either advances a full step or snaps.
            if (tCURRENT_POSITION.x == (float)tPOSITION_2.x)
            {
                if (tCURRENT_POSITION.z == (float)tPOSITION_2.z)
                    break;
            }
        }

        return true;
    }

    //////////////////////////////////////////////////////////////////////////////
    public bool CHECK_MOVE_POSSIBLE_FOR_BULLET(Vector3 tCURRENT_POSITION, Vector3 tNEXT_POSITION, float tPOST_RADIUS)
    {
        // Sweeps a sphere of radius tPOST_RADIUS from the current to the next position over
        // exactly that distance; any masked collider in between rejects the move.
        Vector3 tRayOrigin = new Vector3(tCURRENT_POSITION.x, tCURRENT_POSITION.y, tCURRENT_POSITION.z);
        Vector3 tRayDirection = new Vector3(tNEXT_POSITION.x - tCURRENT_POSITION.x, tNEXT_POSITION.y - tCURRENT_POSITION.y, tNEXT_POSITION.z - tCURRENT_POSITION.z);

        RaycastHit tRayResult;

        if (Physics.SphereCast(tRayOrigin, tPOST_RADIUS, tRayDirection.normalized, out tRayResult, tRayDirection.magnitude, RAYCAST_LAYER_MASK))
        {
            return false;
        }

        return true;
    }

    /////////////////////////////////////////////
    // Â¡ÇÁ ÇÏ´Â µ¿¾È¿¡ Ã¼Å©ÇÏ´Â ÇÔ¼ö
    // ÇöÀç À§Ä¡ y 0.01À§ Ä«¸Þ¶ó¿¡¼­ « ¼ðÀ¸·Î »© ³õÃ³¼­ ±¦Âú³ª Ã¼Å©ÇÑ´Ù.
    // ÇöÀç À§Ä¡ y 0.5À§ Ä«¸Þ¶ó¿¡¼­ « ¼ðÀ¸·Î »© ³õÃ³¼­ 0.5 Áö¸§¿¡¼­ ±¦Âú³ª Ã¼Å©ÇÑ´Ù.
    // ÇöÀç À§Ä¡ y 1.0À§ Ä«¸Þ¶ó¿¡¼­ « ¼ðÀ¸·Î »© ³õÃ³¼­ 0.5 Áö¸§¿¡¼­ ±¦Âú³ª Ã¼Å©ÇÑ´Ù.
    // ÇöÀç À§Ä¡ y 1.0À§ Ä«¸Þ¶ó¿¡¼­ « ¼ðÀ¸·Î »© ³õÃ³¼­ 1.0 Áö¸§¿¡¼­ ±¦Âú³ª Ã¼Å©ÇÑ´Ù.
    // ÇöÀç À§Ä¡ y 1.99À§ Ä«¸Þ¶ó¿¡¼­ « ¼ðÀ¸·Î »© ³õÃ³¼­ 1.0 Áö¸§¿¡¼­ ±¦Âú³ª Ã¼Å©ÇÑ´Ù.
    // ÇöÀç À§Ä¡ y 1.5À§ Ä«¸Þ¶ó¿¡¼­ « ¼ðÀ¸·Î »© ³õÃ³¼­ 0.5 Áö¸§¿¡¼­ ±¦Âú³ª Ã¼Å©ÇÑ´Ù.

    public bool CHECK_MOVE_POSSIBLE_FOR_JUMP(Vector3 tCURRENT_POSITION, Vector3 tNEXT_POSITION)
    {
        Vector3 tROBOT_POSITION;

        // The direction keeps the vertical difference, so all six probes below follow the same
        // sloped line over the full length of the move.
        Vector3 tTARGET_DIRECTION = new Vector3(tNEXT_POSITION.x - tCURRENT_POSITION.x, tNEXT_POSITION.y - tCURRENT_POSITION.y, tNEXT_POSITION.z - tCURRENT_POSITION.z);

        tROBOT_POSITION = new Vector3(tCURRENT_POSITION.x, tCURRENT_POSITION.y + 0.01f, tCURRENT_POSITION.z);

        RaycastHit tRayResult;

        // Probes stack from the feet up: rays at 0.01, 1.0 and 1.99 above the current position and
        // 0.5-radius spheres centred at 0.5, 1.0 and 1.5, together spanning roughly 0 to 2 units;
        // the first hit rejects the jump.
        if (Physics.Raycast(tROBOT_POSITION, tTARGET_DIRECTION.normalized, out tRayResult, tTARGET_DIRECTION.magnitude, RAYCAST_LAYER_MASK))
        {
            return false;
        }

        tROBOT_POSITION = new Vector3(tCURRENT_POSITION.x, tCURRENT_POSITION.y + 0.5f, tCURRENT_POSITION.z);

        if (Physics.SphereCast(tROBOT_POSITION, 0.5f, tTARGET_DIRECTION.normalized, out tRayResult, tTARGET_DIRECTION.magnitude, RAYCAST_LAYER_MASK))
        {
            return false;
        }

        tROBOT_POSITION = new Vector3(tCURRENT_POSITION.x, tCURRENT_POSITION.y + 1.0f, tCURRENT_POSITION.z);

        if (Physics.Raycast(tROBOT_POSITION, tTARGET_DIRECTION.normalized, out tRayResult, tTARGET_DIRECTION.magnitude, RAYCAST_LAYER_MASK))
        {
            return false;
        }

        tROBOT_POSITION = new Vector3(tCURRENT_POSITION.x, tCURRENT_POSITION.y + 1.0f, tCURRENT_POSITION.z);

        if (Physics.SphereCast(tROBOT_POSITION, 0.5f, tTARGET_DIRECTION.normalized, out tRayResult, tTARGET_DIRECTION.magnitude, RAYCAST_LAYER_MASK))
        {
            return false;
        }

        tROBOT_POSITION = new Vector3(tCURRENT_POSITION.x, tCURRENT_POSITION.y + 1.99f, tCURRENT_POSITION.z);

        if (Physics.Raycast(tROBOT_POSITION, tTARGET_DIRECTION.normalized, out tRayResult, tTARGET_DIRECTION.magnitude, RAYCAST_LAYER_MASK))
        {
            return false;
        }

        tROBOT_POSITION = new Vector3(tCURRENT_POSITION.x, tCURRENT_POSITION.y + 1.5f, tCURRENT_POSITION.z);

        if (Physics.SphereCast(tROBOT_POSITION, 0.5f, tTARGET_DIRECTION.normalized, out tRayResult, tTARGET_DIRECTION.magnitude, RAYCAST_LAYER_MASK))
        {
            return false;
        }

        return true;
    }

    ////////////////////////////////////////////////
    // ÆÄÆ¼ ½ºÅ³ÀÇ ¸â¹ö°¡ »ý¼ºµÉ À§Ä¡ÁÂÇ¥ ÇÔ¼ö

    // À§Ä¡Á¤º¸¸¦ ¹¯´Â´Ù. ÆÄÆ¼ÀÇ ¸â¹ö°¡ ¹Ù¶óº¸´Â ¹æÇâÁÂÇ¥(back)°ú ¹Ù¶ó¸®°í ÀÖ´Â Á¤Áß¾Ó À§Ä¡ÁÂÇ¥(skillCoord)¸¦ ±âÁØÀ¸·Î »ý¼ºµÈ´Ù.
    public Vector3 GET_PARTY_SKILL_MEMBER_LOCATION(int tLocationSort, G_ACTION_INFO tG_ACTION_INFO)
    {
        Vector3 tDirection;

        // tLocationSort 1 to 4 picks a heading of mFront plus 0, 90, 180 or 270 degrees, with sin
        // on x and cos on z, so 0 degrees points along +z and 90 along +x; any other value returns
        // Vector3.zero.
        if (tLocationSort == 1)
            tDirection = new Vector3(Mathf.Sin((float)(tG_ACTION_INFO.mFront * Mathf.Deg2Rad)), 0, Mathf.Cos((float)(tG_ACTION_INFO.mFront * Mathf.Deg2Rad)));
        else if (tLocationSort == 2)
            tDirection = new Vector3(Mathf.Sin((float)((tG_ACTION_INFO.mFront + 90.0f) * Mathf.Deg2Rad)), 0, Mathf.Cos((float)((tG_ACTION_INFO.mFront + 90.0f) * Mathf.Deg2Rad)));
        else if (tLocationSort == 3)
            tDirection = new Vector3(Mathf.Sin((float)((tG_ACTION_INFO.mFront + 180.0f) * Mathf.Deg2Rad)), 0f, Mathf.Cos((float)((tG_ACTION_INFO.mFront + 180.0f) * Mathf.Deg2Rad)));
        else if (tLocationSort == 4)
            tDirection = new Vector3(Mathf.Sin((float)((tG_ACTION_INFO.mFront + 270.0f) * Mathf.Deg2Rad)), 0, Mathf.Cos((float)((tG_ACTION_INFO.mFront + 270.0f) * Mathf.Deg2Rad)));
        else
            return Vector3.zero;

        Vector3 tSKILL_COORD = new Vector3(tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2]);
        Vector3 tCHARACTERES_COORD;

        // Only skill indexes 79, 80 and 81 place members: 79 and 81 push them 5 units out and 80
        // pushes them 20, e.g. mFront 0, sort 2, skill 80 and centre (10, 0, 10) give (30, 0, 10)
        // before the height snap.
        if (tG_ACTION_INFO.mSkillIndex == 79)
        {
            tCHARACTERES_COORD = tSKILL_COORD + tDirection.normalized * 5.0f;
        }
        else if (tG_ACTION_INFO.mSkillIndex == 80)
        {
            tCHARACTERES_COORD = tSKILL_COORD + tDirection.normalized * 20.0f;
        }
        else if (tG_ACTION_INFO.mSkillIndex == 81)
        {
            tCHARACTERES_COORD = tSKILL_COORD + tDirection.normalized * 5.0f;
        }
        else
        {
            return Vector3.zero;
        }

        // Drops the point onto masked ground from 1000 units up; if nothing is hit, the y from
        // mCoord_1 is kept.
        Vector3 tRayOrigin = new Vector3(tCHARACTERES_COORD.x, tCHARACTERES_COORD.y + 1000.0f, tCHARACTERES_COORD.z);
        Vector3 tRayDirection = Vector3.down;

        RaycastHit tRayResult;

        if (Physics.Raycast(
            tRayOrigin
            , tRayDirection
            , out tRayResult, Mathf.Infinity
            , RAYCAST_LAYER_MASK))
        {
            tCHARACTERES_COORD.y = tRayResult.point.y;
        }

        return tCHARACTERES_COORD;
    }

    // ¹°À§¿¡ ÀÖ´ÂÁö Ã¼Å©
    public bool IsCurrCheckOnWater(Vector3 tCURRENT_POSITION, float height)
    {
        bool onWater = false;

        Vector3 tRayOrigin = tCURRENT_POSITION;
        tRayOrigin.y += height;// º¸Åë 1.5f¸¦ ³Ö¾îÁØ´Ù.

        Ray ray = new Ray(tRayOrigin, Vector3.down);

        RaycastHit hit;
        
        // Uses the default layers, not RAYCAST_LAYER_MASK, and looks only at the nearest hit, so a
        // non-water collider above the water makes the result false.
        if (Physics.Raycast(ray, out hit, Mathf.Infinity))
        {
            if (hit.collider.gameObject.layer == (int)Layer.WATER)
            {
                float waterPositionMaxHeid = hit.point.y;

                float num = Mathf.Abs(tCURRENT_POSITION.y - waterPositionMaxHeid);
                
                // Counts as on water when the surface is within 1.0 of the position's y, above or
                // below; e.g. y 0.3 over a surface at -0.5 gives 0.8 and true.
                if( num <= 1.0f)
                {
                    onWater = true;
                }
            }
        }

        return onWater;
    }

    // ÇöÀç À§Ä¡·Î ÇÕÈÄÇÒº¯ÈÀ¯¹« ±× ÀÌ¸§ÀÌ ¹«¾ùÀÎÁö ±¸ÇÏ±â
    public bool GetActivateCurrTerrainMeshName(Vector3 tCURRENT_POSITION, float height, out string standingCubeName)// ÁöÇü, movabletrue¸é (º¯ÇüÇÏ´Â ºÎºÐ), //pcheartrigger //pc
    {
        bool resultBool = false;
        standingCubeName = string.Empty;

        Vector3 tRayOrigin = tCURRENT_POSITION;
        tRayOrigin.y += height;// º¸Åë 1.5f¸¦ ³Ö¾îÁØ´Ù. // pcheartrigger //3

        Ray ray = new Ray(tRayOrigin, Vector3.down);

        RaycastHit[] hits = Physics.RaycastAll(ray, Mathf.Infinity);

        // Takes the first MOVABLE_OBJECT hit in array order, which RaycastAll does not sort by
        // distance; with none the result is false and the name stays empty.
        for (int i = 0; i < hits.Length; i++)// ÀÌ¸§ ¾òÀ½
        {
            if (hits[i].collider.gameObject.layer == (int)Layer.MOVABLE_OBJECT)// MOVABLE_OBJECT // pc
            {
                standingCubeName = string.Format("{0}", hits[i].collider.gameObject.name);
                resultBool = true;
                break;
            }
        }

        return resultBool;
    }

    // ÀÌÆåÆ®ÀÇ ·¹ÀÌ¾îº¯°æ
    public void SetChildEffectLayer(GameObject ef, string layerName)
    {
        // GetComponentsInChildren includes ef's own transform but skips inactive children by
        // default, so those keep their old layer.
        Transform[] childTransforms = ef.GetComponentsInChildren<Transform>();
        
        ef.layer = LayerMask.NameToLayer(layerName);

        foreach(Transform tf in childTransforms)
        {
            tf.gameObject.layer = LayerMask.NameToLayer(layerName);
        }
    }
}
