/*
 * Decides what the local avatar does next while it is idle, and sends that choice to the server.
 * The checks run in a fixed order: auto-move travel, the early exit for action index 103, party
 * formation, auto-combat buffs and skills, and then the currently stored target. Auto-move either
 * requests a zone change or plans one hop at a time. For a hop it appends the avatar position and
 * the destination to the waypoint graph in s01GlobalObj, runs Dijkstra from the destination, sends
 * a step toward the next hop and removes the added nodes. Target handling finds the target in the
 * inGameManager slot arrays by server index and unique number, then sends an approach move, an
 * in-range skill, a basic attack or a pickup. A target that is missing, blocked or not allowed
 * falls through to a shared reset of the skill and target fields.
 */
using System;
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
    #region 엑터 내적 스크립트
    /// <summary>
    /// Takes no arguments and returns nothing. Its only effects are network sends through
    /// S02_NETWORK_OBJECT, writes to AvatarInfo.mG_ACTION_INFO, changes to s01GlobalObj flags and
    /// the waypoint graph, and resets of mAUTO_HUNT_POST_COORD. Every branch ends in a send, a
    /// reset of state or a plain return with nothing sent.
    /// </summary>
    private void PROCESS_FOR_IDLE()
    {
        // c_01 is reused as a slot index, a search result and a skill index. After each search
        // loop, c_01 equal to the loop bound (100 or 300) means nothing matched. c_02 and c_03
        // serve the same role for the inner loops of the matrix fill and the party-slot checks.
        int c_01, c_02, c_03;
        // coord_01 is the start point of the path plan. It is read once, so the straight-line
        // test, the start-waypoint match and the graph insertion all use the same position.
        Vector3 coord_01 = Vector3.zero;
        // coord_02 holds the destination or target position. It is filled from the NPC's action
        // coordinate, from the stored auto-move coordinates, or from a target object's
        // GetCoord1().
        Vector3 coord_02 = Vector3.zero;
        // coord_03 receives the next hop. That is the destination itself when it can be reached in
        // one straight step; otherwise it is the waypoint that Dijkstra records as the predecessor
        // of the start node.
        Vector3 coord_03 = Vector3.zero;
        // coord_05 and coord_06 are scratch endpoints used to compute one edge weight between two
        // waypoints during the matrix fill.
        Vector3 coord_05 = Vector3.zero, coord_06 = Vector3.zero;
        // calc_01 holds the straight-line distance of the edge being weighed.
        float calc_01 = 0.0f;
        // check_01 is set when the target is farther away than the attack reach. In that case an
        // approach move is sent instead of an attack.
        bool check_01 = false;
        // path_index_new counts the waypoints appended for this plan, at most 2, so that exactly
        // that many can be removed from mWAY_POINT_INFO_NUM on every exit. path_index_min is the
        // start node and path_index_temp is the destination node in the graph.
        int path_index_new = 0, path_index_min = -1, path_index_temp = -1;
        // path_index_curr is the node Dijkstra is expanding. Because it starts at the destination,
        // the predecessor links point back toward the destination, and the start node's
        // predecessor is the first step to take.
        int path_index_curr = -1;

        // Only the local avatar (ClientIndex 0) chooses actions here; every other player actor
        // returns at once. Because of this guard, every later 0 == ClientIndex test in this method
        // is always true.
        if (ClientIndex != 0) { return; }

        // Auto-move is checked first and overrides stored targets, party formation and
        // auto-combat. When it is on, every path through it returns before the combat code is
        // reached.
        if ((s01GlobalObj.mAUTO_MOVE_STATE))
        {
            // A destination in another zone is not planned locally. A zone request is sent
            // instead, and the method returns without touching the avatar's action.
            if ((s01GlobalObj.mAUTO_MOVE_DEST_ZONE_NUMBER != s01GlobalObj.mZONE_NUMBER))
            {
                // While the zone change is under way (R_ZONE_1_OK adds 100 to the destination and
                // R_ZONE_2_OK takes it off), nothing is planned or sent.
                if ((s01GlobalObj.mAUTO_MOVE_DEST_ZONE_NUMBER >= 100)) { return; }

                // The camera rotation is saved into s01GlobalObj.preservedCamData before the zone
                // request. Both the manager and the S12_CAMERA_OBJECT component are null-checked,
                // so a missing camera only skips the save and the zone request is still sent.
                if ((null != inGameManager))
                {
                    S12_CAMERA_OBJECT cameraClass = inGameManager.MainCamera.GetComponent<S12_CAMERA_OBJECT>();
                    if ((null != cameraClass))
                    {
                        s01GlobalObj.preservedCamData = cameraClass.CurrentRotation;
                    }
                }

                // Sends the zone request with a first argument of 4 and the destination zone
                // number. Its return value is ignored, and auto-move stays on.
                S02_NETWORK_OBJECT.Instance.T_ZONE_1(4, s01GlobalObj.mAUTO_MOVE_DEST_ZONE_NUMBER);

                return;
            }
            else
            {
                // The skill and target fields are cleared before planning. Otherwise a stored
                // attack or pickup target would survive alongside the auto-move step, which is
                // sent with all target fields at zero.
                AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

                // Read once, so all distance and matching tests below use the same avatar
                // position.
                coord_01 = GetCoord1();

                // Destination sort 1 means the goal is an NPC, found by its NpcInfo.mIndex. Every
                // other sort uses the three stored destination coordinates.
                if ((s01GlobalObj.mAUTO_MOVE_DEST_SORT == 1))
                {
                    // Scans all 100 NPC slots, skipping invalid ones, and stops at the first valid
                    // NPC whose index matches. c_01 stays at 100 when none matches.
                    for (c_01 = 0; c_01 < 100; c_01++)
                    {
                        if (false == inGameManager.Npcs[c_01].mValidState)
                        {
                            continue;
                        }
                        if ((inGameManager.Npcs[c_01].NpcInfo.mIndex == s01GlobalObj.mAUTO_MOVE_DEST_NPC_INDEX))
                        {
                            break;
                        }
                    }
                    // The NPC is not present in any valid slot. Auto-move is cancelled with the
                    // cannot-go-further message, and the hunt post coordinate is reset.
                    if (c_01 == 100)
                    {
                        s01GlobalObj.SHOW_MESSAGE_1("더 이상 갈 수 없습니다.");
                        s01GlobalObj.mAUTO_MOVE_STATE = false;

                        // On every way auto-move ends in this method, mAUTO_HUNT_POST_COORD is
                        // reset to the avatar's own mCoord_1.
                        mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

                        return;
                    }

                    // The destination is the NPC's recorded action coordinate, so the plan follows
                    // wherever that NPC last stood.
                    coord_02.x = inGameManager.Npcs[c_01].NpcInfo.mG_ACTION_INFO.mCoord_1[0];
                    coord_02.y = inGameManager.Npcs[c_01].NpcInfo.mG_ACTION_INFO.mCoord_1[1];
                    coord_02.z = inGameManager.Npcs[c_01].NpcInfo.mG_ACTION_INFO.mCoord_1[2];

                    // Arrival at an NPC uses a 1.5 unit 3D radius. For example, standing 1.2 units
                    // away ends auto-move here, while 1.6 units continues to path planning.
                    if ((Vector3.Distance(coord_02, coord_01) < 1.5f))
                    {
                        s01GlobalObj.mAUTO_MOVE_STATE = false;

                        mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

                        // If the trip was started for a quest goal, the flag is consumed and the
                        // quest detail panel is opened. Each UI object is null-checked, so the
                        // flag is cleared even when the UI is absent.
                        if (s01GlobalObj.IsCurrQuestPurpose)
                        {
                            s01GlobalObj.IsCurrQuestPurpose = false;
                            if (null != UIInGame.Instance && null != UIInGame.Instance.LeftTopMenu)
                            {
                                UIInGame.Instance.LeftTopMenu.questInfo.SetActiveDetaileInfo(true);
                            }
                        }

                        return;
                    }
                }
                else
                {
                    // For a quest VISIT goal the arrival radius is 3.0 units in 3D. This is looser
                    // than the exact x and z match used for other coordinate destinations just
                    // below.
                    if (s01GlobalObj.IsCurrQuestPurpose && s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[2] == (int)QUEST_SORT.VISIT && Vector3.Distance(GetCoord1(), new Vector3(s01GlobalObj.mAUTO_MOVE_DEST_COORD_INFO[0], s01GlobalObj.mAUTO_MOVE_DEST_COORD_INFO[1], s01GlobalObj.mAUTO_MOVE_DEST_COORD_INFO[2])) < (3.0f))
                    {
                        s01GlobalObj.SHOW_MESSAGE_1("목표에 도착하였습니다.");
                        s01GlobalObj.mAUTO_MOVE_STATE = false;

                        mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

                        return;
                    }

                    // The stored destination coordinates become coord_02 for the straight-line
                    // test and for graph insertion.
                    coord_02.x = s01GlobalObj.mAUTO_MOVE_DEST_COORD_INFO[0];
                    coord_02.y = s01GlobalObj.mAUTO_MOVE_DEST_COORD_INFO[1];
                    coord_02.z = s01GlobalObj.mAUTO_MOVE_DEST_COORD_INFO[2];

                    // Other coordinate destinations count as reached only on exact x and z
                    // equality, with y ignored. A position 0.01 units off still goes on to path
                    // planning and sends another step.
                    if ((coord_01.x == coord_02.x) && (coord_01.z == coord_02.z))
                    {
                        s01GlobalObj.SHOW_MESSAGE_1("목표에 도착하였습니다.");
                        s01GlobalObj.mAUTO_MOVE_STATE = false;

                        mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

                        return;
                    }
                }

                // A one-pass block. Every path out of it ends in a break or a return, so it never
                // repeats; the loop only lets a break skip the graph search once a straight move
                // is allowed.
                while (true)
                {
                    // A straight move is allowed only when the destination is under 70 units away
                    // and CHECK_PATH_TEST passes. A clear destination 40 units away becomes the
                    // next hop directly, with no graph work; one 80 units away always goes through
                    // the waypoints.
                    if ((Vector3.Distance(coord_01, coord_02) < 70.0f) && (true == S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(coord_01, coord_02)))
                    {
                        coord_03 = coord_02;

                        break;
                    }

                    //  0. 웨이포인트 설정
                    path_index_new = 0;

                    // Looks for an existing waypoint at the avatar's exact x and z, ignoring y. If
                    // one matches, it is used as the start node and nothing is appended.
                    path_index_min = -1;
                    for (c_01 = 0; c_01 < s01GlobalObj.mWAY_POINT_INFO_NUM; c_01++)
                    {
                        if ((coord_01.x == s01GlobalObj.mWAY_POINT_INFO[c_01, 0]) && (coord_01.z == s01GlobalObj.mWAY_POINT_INFO[c_01, 2]))
                        {
                            path_index_min = c_01;

                            break;
                        }
                    }
                    // No waypoint matched, so the avatar position is appended as a temporary node
                    // at index mWAY_POINT_INFO_NUM. It is counted in path_index_new so the count
                    // can be reduced again later.
                    if (-1 == path_index_min)
                    {
                        path_index_new++;

                        // The appended node is always last, so its index equals the old count. The
                        // matrix passes below depend on the new node being the largest index.
                        path_index_min = s01GlobalObj.mWAY_POINT_INFO_NUM;

                        s01GlobalObj.mWAY_POINT_INFO[s01GlobalObj.mWAY_POINT_INFO_NUM, 0] = coord_01.x;
                        s01GlobalObj.mWAY_POINT_INFO[s01GlobalObj.mWAY_POINT_INFO_NUM, 1] = coord_01.y;
                        s01GlobalObj.mWAY_POINT_INFO[s01GlobalObj.mWAY_POINT_INFO_NUM, 2] = coord_01.z;
                        s01GlobalObj.mWAY_POINT_INFO_NUM++;

                        // Column pass for the new start node. c_02 runs only over the new index,
                        // so each older row gets its distance to the new node and the diagonal
                        // gets 0.
                        for (c_01 = 0; c_01 < s01GlobalObj.mWAY_POINT_INFO_NUM; c_01++)
                        {
                            for (c_02 = path_index_min; c_02 < s01GlobalObj.mWAY_POINT_INFO_NUM; c_02++)
                            {
                                // The diagonal is 0, so a node's distance to itself adds no cost
                                // during relaxation.
                                if (c_01 == c_02)
                                {
                                    s01GlobalObj.mWAY_WEIGHT_INFO[c_01, c_02] = 0.0f;
                                }
                                else if (c_02 < c_01)
                                {
                                    // A lower-triangle cell copies its mirror so the matrix stays
                                    // symmetric. In this column pass that case never occurs,
                                    // because the new index is the largest.
                                    s01GlobalObj.mWAY_WEIGHT_INFO[c_01, c_02] = s01GlobalObj.mWAY_WEIGHT_INFO[c_02, c_01];
                                }
                                else
                                {
                                    coord_05.x = s01GlobalObj.mWAY_POINT_INFO[c_01, 0];
                                    coord_05.y = s01GlobalObj.mWAY_POINT_INFO[c_01, 1];
                                    coord_05.z = s01GlobalObj.mWAY_POINT_INFO[c_01, 2];

                                    coord_06.x = s01GlobalObj.mWAY_POINT_INFO[c_02, 0];
                                    coord_06.y = s01GlobalObj.mWAY_POINT_INFO[c_02, 1];
                                    coord_06.z = s01GlobalObj.mWAY_POINT_INFO[c_02, 2];

                                    // An edge weight is the 3D straight-line distance between the
                                    // two waypoints.
                                    calc_01 = Vector3.Distance(coord_05, coord_06);
                                    // An edge of 70 units or more gets 1000000, the sentinel that
                                    // Dijkstra skips. The 70 unit limit matches the straight-move
                                    // limit above.
                                    if (calc_01 < 70.0f)
                                    {
                                        if (false == S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(coord_05, coord_06))
                                        {
                                            // A short edge that fails CHECK_PATH_TEST also gets
                                            // the sentinel. A blocked 30 unit edge is then treated
                                            // exactly like no edge.
                                            s01GlobalObj.mWAY_WEIGHT_INFO[c_01, c_02] = 1000000.0f;
                                        }
                                        else
                                        {
                                            // Only a short, unblocked edge keeps its real distance
                                            // as the weight.
                                            s01GlobalObj.mWAY_WEIGHT_INFO[c_01, c_02] = calc_01;
                                        }
                                    }
                                    else
                                    {
                                        s01GlobalObj.mWAY_WEIGHT_INFO[c_01, c_02] = 1000000.0f;
                                    }
                                }
                            }
                        }
                        // Row pass for the new start node. Every cell left of the diagonal copies
                        // the column just computed, so for an older node j, [new, j] equals [j,
                        // new].
                        for (c_01 = path_index_min; c_01 < s01GlobalObj.mWAY_POINT_INFO_NUM; c_01++)
                        {
                            for (c_02 = 0; c_02 < s01GlobalObj.mWAY_POINT_INFO_NUM; c_02++)
                            {
                                if (c_01 == c_02)
                                {
                                    s01GlobalObj.mWAY_WEIGHT_INFO[c_01, c_02] = 0.0f;
                                }
                                else if (c_02 < c_01)
                                {
                                    s01GlobalObj.mWAY_WEIGHT_INFO[c_01, c_02] = s01GlobalObj.mWAY_WEIGHT_INFO[c_02, c_01];
                                }
                                else
                                {
                                    // The computing branch runs only for c_02 greater than c_01.
                                    // With the new node last there are no such cells, so the row
                                    // is filled by the diagonal and copy cases alone.
                                    coord_05.x = s01GlobalObj.mWAY_POINT_INFO[c_01, 0];
                                    coord_05.y = s01GlobalObj.mWAY_POINT_INFO[c_01, 1];
                                    coord_05.z = s01GlobalObj.mWAY_POINT_INFO[c_01, 2];

                                    coord_06.x = s01GlobalObj.mWAY_POINT_INFO[c_02, 0];
                                    coord_06.y = s01GlobalObj.mWAY_POINT_INFO[c_02, 1];
                                    coord_06.z = s01GlobalObj.mWAY_POINT_INFO[c_02, 2];

                                    calc_01 = Vector3.Distance(coord_05, coord_06);
                                    if (calc_01 < 70.0f)
                                    {
                                        if (false == S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(coord_05, coord_06))
                                        {
                                            s01GlobalObj.mWAY_WEIGHT_INFO[c_01, c_02] = 1000000.0f;
                                        }
                                        else
                                        {
                                            s01GlobalObj.mWAY_WEIGHT_INFO[c_01, c_02] = calc_01;
                                        }
                                    }
                                    else
                                    {
                                        s01GlobalObj.mWAY_WEIGHT_INFO[c_01, c_02] = 1000000.0f;
                                    }
                                }
                            }
                        }
                    }

                    // Finds the destination node by exact x and z. The search covers the whole
                    // graph, including a start node appended moments ago.
                    path_index_temp = -1;
                    for (c_01 = 0; c_01 < s01GlobalObj.mWAY_POINT_INFO_NUM; c_01++)
                    {
                        if ((coord_02.x == s01GlobalObj.mWAY_POINT_INFO[c_01, 0]) && (coord_02.z == s01GlobalObj.mWAY_POINT_INFO[c_01, 2]))
                        {
                            path_index_temp = c_01;

                            break;
                        }
                    }
                    // A destination not on the graph is appended after the start node, so
                    // path_index_new reaches at most 2. For example, with 50 waypoints and neither
                    // point on the graph, the start becomes node 50, the destination node 51, and
                    // the count is 52 until it is reduced again.
                    if (-1 == path_index_temp)
                    {
                        path_index_new++;

                        path_index_temp = s01GlobalObj.mWAY_POINT_INFO_NUM;

                        s01GlobalObj.mWAY_POINT_INFO[s01GlobalObj.mWAY_POINT_INFO_NUM, 0] = coord_02.x;
                        s01GlobalObj.mWAY_POINT_INFO[s01GlobalObj.mWAY_POINT_INFO_NUM, 1] = coord_02.y;
                        s01GlobalObj.mWAY_POINT_INFO[s01GlobalObj.mWAY_POINT_INFO_NUM, 2] = coord_02.z;
                        s01GlobalObj.mWAY_POINT_INFO_NUM++;

                        // Column pass for the destination node, the same as for the start node. It
                        // connects the destination to every live node, including a temporary start
                        // node.
                        for (c_01 = 0; c_01 < s01GlobalObj.mWAY_POINT_INFO_NUM; c_01++)
                        {
                            for (c_02 = path_index_temp; c_02 < s01GlobalObj.mWAY_POINT_INFO_NUM; c_02++)
                            {
                                if (c_01 == c_02)
                                {
                                    s01GlobalObj.mWAY_WEIGHT_INFO[c_01, c_02] = 0.0f;
                                }
                                else if (c_02 < c_01)
                                {
                                    s01GlobalObj.mWAY_WEIGHT_INFO[c_01, c_02] = s01GlobalObj.mWAY_WEIGHT_INFO[c_02, c_01];
                                }
                                else
                                {
                                    coord_05.x = s01GlobalObj.mWAY_POINT_INFO[c_01, 0];
                                    coord_05.y = s01GlobalObj.mWAY_POINT_INFO[c_01, 1];
                                    coord_05.z = s01GlobalObj.mWAY_POINT_INFO[c_01, 2];

                                    coord_06.x = s01GlobalObj.mWAY_POINT_INFO[c_02, 0];
                                    coord_06.y = s01GlobalObj.mWAY_POINT_INFO[c_02, 1];
                                    coord_06.z = s01GlobalObj.mWAY_POINT_INFO[c_02, 2];

                                    calc_01 = Vector3.Distance(coord_05, coord_06);
                                    if (calc_01 < 70.0f)
                                    {
                                        // Only CHECK_PATH_TEST decides whether a short edge is
                                        // blocked. Distance alone never adds the sentinel below 70
                                        // units.
                                        if (false == S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(coord_05, coord_06))
                                        {
                                            s01GlobalObj.mWAY_WEIGHT_INFO[c_01, c_02] = 1000000.0f;
                                        }
                                        else
                                        {
                                            s01GlobalObj.mWAY_WEIGHT_INFO[c_01, c_02] = calc_01;
                                        }
                                    }
                                    else
                                    {
                                        s01GlobalObj.mWAY_WEIGHT_INFO[c_01, c_02] = 1000000.0f;
                                    }
                                }
                            }
                        }
                        // Row pass that mirrors the destination's column, so [i, dest] and [dest,
                        // i] hold the same weight before the search.
                        for (c_01 = path_index_temp; c_01 < s01GlobalObj.mWAY_POINT_INFO_NUM; c_01++)
                        {
                            for (c_02 = 0; c_02 < s01GlobalObj.mWAY_POINT_INFO_NUM; c_02++)
                            {
                                if (c_01 == c_02)
                                {
                                    s01GlobalObj.mWAY_WEIGHT_INFO[c_01, c_02] = 0.0f;
                                }
                                else if (c_02 < c_01)
                                {
                                    s01GlobalObj.mWAY_WEIGHT_INFO[c_01, c_02] = s01GlobalObj.mWAY_WEIGHT_INFO[c_02, c_01];
                                }
                                else
                                {
                                    coord_05.x = s01GlobalObj.mWAY_POINT_INFO[c_01, 0];
                                    coord_05.y = s01GlobalObj.mWAY_POINT_INFO[c_01, 1];
                                    coord_05.z = s01GlobalObj.mWAY_POINT_INFO[c_01, 2];

                                    coord_06.x = s01GlobalObj.mWAY_POINT_INFO[c_02, 0];
                                    coord_06.y = s01GlobalObj.mWAY_POINT_INFO[c_02, 1];
                                    coord_06.z = s01GlobalObj.mWAY_POINT_INFO[c_02, 2];

                                    calc_01 = Vector3.Distance(coord_05, coord_06);
                                    if (calc_01 < 70.0f)
                                    {
                                        if (false == S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(coord_05, coord_06))
                                        {
                                            s01GlobalObj.mWAY_WEIGHT_INFO[c_01, c_02] = 1000000.0f;
                                        }
                                        else
                                        {
                                            s01GlobalObj.mWAY_WEIGHT_INFO[c_01, c_02] = calc_01;
                                        }
                                    }
                                    else
                                    {
                                        s01GlobalObj.mWAY_WEIGHT_INFO[c_01, c_02] = 1000000.0f;
                                    }
                                }
                            }
                        }
                    }

                    //  1. 다익스트라 알고리즘 사용
                    for (c_01 = 0; c_01 < s01GlobalObj.mWAY_POINT_INFO_NUM; c_01++)
                    {
                        // The search starts at the destination, which begins settled (Q 0) with
                        // distance 0. Every other node begins unsettled (Q 1) at 1000000; a P of
                        // -1 means no predecessor has been set yet.
                        if (c_01 == path_index_temp)
                        {
                            s01GlobalObj.mWAY_WEIGHT_Q[c_01] = 0;
                            s01GlobalObj.mWAY_WEIGHT_D[c_01] = 0;
                            s01GlobalObj.mWAY_WEIGHT_P[c_01] = -1;
                        }
                        else
                        {
                            s01GlobalObj.mWAY_WEIGHT_Q[c_01] = 1;
                            // D holds integer distances, and 1000000 acts as infinity here just as
                            // it marks a missing edge in the weights.
                            s01GlobalObj.mWAY_WEIGHT_D[c_01] = 1000000;
                            s01GlobalObj.mWAY_WEIGHT_P[c_01] = -1;
                        }
                    }
                    // Because the search runs from the destination, the predecessor recorded for
                    // the start node is its neighbour on the shortest route to the destination.
                    // That neighbour is exactly the first hop to walk.
                    path_index_curr = path_index_temp;
                    while (true)
                    {
                        // Relaxes every edge out of the current node and skips edges holding the
                        // sentinel. Weights are truncated to int before they are added, so edges
                        // of 12.9 and 7.4 contribute 12 and 7.
                        for (c_01 = 0; c_01 < s01GlobalObj.mWAY_POINT_INFO_NUM; c_01++)
                        {
                            if ((1000000.0f == s01GlobalObj.mWAY_WEIGHT_INFO[path_index_curr, c_01]))
                            {
                                continue;
                            }
                            // With D[curr] at 40 and an edge weight of 25.6 to c_01, the candidate
                            // is 65. It replaces D[c_01] only when strictly smaller, and then
                            // P[c_01] points back to the current node.
                            if ((s01GlobalObj.mWAY_WEIGHT_D[c_01] > (s01GlobalObj.mWAY_WEIGHT_D[path_index_curr] + (int)s01GlobalObj.mWAY_WEIGHT_INFO[path_index_curr, c_01])))
                            {
                                s01GlobalObj.mWAY_WEIGHT_D[c_01] = s01GlobalObj.mWAY_WEIGHT_D[path_index_curr] + (int)s01GlobalObj.mWAY_WEIGHT_INFO[path_index_curr, c_01];
                                s01GlobalObj.mWAY_WEIGHT_P[c_01] = path_index_curr;
                            }
                        }
                        // The search stops as soon as the start node has been expanded. Its
                        // predecessor, set when an earlier node relaxed it, is the next hop toward
                        // the destination.
                        if (path_index_curr == path_index_min)
                        {
                            // path_index_curr is replaced by that predecessor so its coordinates
                            // can be copied into coord_03.
                            path_index_curr = s01GlobalObj.mWAY_WEIGHT_P[path_index_curr];
                            coord_03.x = s01GlobalObj.mWAY_POINT_INFO[path_index_curr, 0];
                            coord_03.y = s01GlobalObj.mWAY_POINT_INFO[path_index_curr, 1];
                            coord_03.z = s01GlobalObj.mWAY_POINT_INFO[path_index_curr, 2];

                            // Temporary nodes are dropped by reducing the count. Their coordinates
                            // and matrix cells remain but fall outside the live range, and a later
                            // append in this method overwrites them along with a fresh row and
                            // column.
                            s01GlobalObj.mWAY_POINT_INFO_NUM -= path_index_new;

                            break;
                        }

                        // If no node is still unsettled, the start was never reached, and
                        // auto-move is cancelled with the cannot-go-further message.
                        for (c_01 = 0; c_01 < s01GlobalObj.mWAY_POINT_INFO_NUM; c_01++)
                        {
                            if (1 == s01GlobalObj.mWAY_WEIGHT_Q[c_01])
                            {
                                break;
                            }
                        }
                        if (c_01 == s01GlobalObj.mWAY_POINT_INFO_NUM)
                        {
                            s01GlobalObj.SHOW_MESSAGE_1("더 이상 갈 수 없습니다.");
                            s01GlobalObj.mAUTO_MOVE_STATE = false;

                            mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

                            // The temporary nodes are removed on this failure path as well, so the
                            // shared waypoint count returns to its value from before the plan.
                            s01GlobalObj.mWAY_POINT_INFO_NUM -= path_index_new;

                            return;
                        }

                        // The next node to expand is the unsettled node with the smallest D, among
                        // nodes that already have a predecessor, that is, nodes reached over some
                        // edge. Because the comparison is strict, a tie keeps the lower index.
                        path_index_curr = -1;
                        for (c_01 = 0; c_01 < s01GlobalObj.mWAY_POINT_INFO_NUM; c_01++)
                        {
                            if ((0 == s01GlobalObj.mWAY_WEIGHT_Q[c_01]) || (-1 == s01GlobalObj.mWAY_WEIGHT_P[c_01]))
                            {
                                continue;
                            }

                            if (-1 == path_index_curr)
                            {
                                path_index_curr = c_01;
                            }
                            else if (s01GlobalObj.mWAY_WEIGHT_D[c_01] < s01GlobalObj.mWAY_WEIGHT_D[path_index_curr])
                            {
                                path_index_curr = c_01;
                            }
                        }
                        // Unsettled nodes remain, but none has been reached, so sentinel edges cut
                        // the destination off from the start and the move is cancelled.
                        if (-1 == path_index_curr)
                        {
                            s01GlobalObj.SHOW_MESSAGE_1("더 이상 갈 수 없습니다.");
                            s01GlobalObj.mAUTO_MOVE_STATE = false;

                            mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

                            // Trims the temporary nodes before leaving, as on the other failure
                            // path.
                            s01GlobalObj.mWAY_POINT_INFO_NUM -= path_index_new;

                            return;
                        }

                        // The chosen node is marked settled before it is expanded in the next
                        // iteration of the search loop.
                        s01GlobalObj.mWAY_WEIGHT_Q[path_index_curr] = 0;
                    }

                    // Leaves the one-pass block once the search has produced a hop in coord_03.
                    break;
                }

                // Builds the move toward coord_03. mCoord_1 is the current position and mCoord_2
                // the hop, so each send walks only as far as the next waypoint.
                G_ACTION_INFO g_action_info = new G_ACTION_INFO();

                // When the current action index is 103 the move is sent as 104; otherwise it is
                // sent as 6. The rest of the packet is the same either way.
                if ((103 == AvatarInfo.mG_ACTION_INFO.mIndex))
                {
                    g_action_info.mIndex = 104;
                }
                else
                {
                    g_action_info.mIndex = 6;
                }
                // GET_FRONT_ANGLE takes the current facing and the hop point to produce the facing
                // for the move.
                g_action_info.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, coord_03);
                g_action_info.mCoord_1 = new float[3];
                g_action_info.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                g_action_info.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                g_action_info.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                g_action_info.mCoord_2 = new float[3];
                g_action_info.mCoord_2[0] = coord_03.x;
                g_action_info.mCoord_2[1] = coord_03.y;
                g_action_info.mCoord_2[2] = coord_03.z;
                // Speed is 5 scaled by the percentage in mSkillBuffInfo[8, 0]. A value of 20 gives
                // 5 × 1.2 = 6.0, and 0 leaves 5.0; the same formula is used for every approach
                // move below.
                g_action_info.mSpeed = 5.0f * (1.0f + AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f);
                g_action_info.mSkillIndex = 0;
                g_action_info.mTargetObjectSort = 0;
                g_action_info.mTargetObjectServerIndex = 0;
                g_action_info.mTargetObjectUniqueNumber = 0;
                // If the send is refused, nothing changes locally and no motion plays. The avatar
                // stays idle with auto-move still on.
                if (false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(g_action_info.mIndex, g_action_info.mFront, g_action_info.mCoord_1[0], g_action_info.mCoord_1[1], g_action_info.mCoord_1[2], g_action_info.mCoord_2[0], g_action_info.mCoord_2[1], g_action_info.mCoord_2[2], g_action_info.mSpeed, g_action_info.mSkillIndex, g_action_info.mTargetObjectSort, g_action_info.mTargetObjectServerIndex, g_action_info.mTargetObjectUniqueNumber))
                {
                    return;
                }
                // Local action state is overwritten only after a successful send, so the local
                // action always matches one the network layer accepted.
                AvatarInfo.mG_ACTION_INFO.Assign(g_action_info);

                // Starts the move motion. The first flag is true here but false in the target
                // approach moves below.
                PLAY_MOTION(true, false, true, false, false);

                return;
            }
        }
        else
        {
            // With auto-move off, an avatar whose action index is 103 only has its skill and
            // target fields cleared. Nothing is sent and the rest of the method is skipped.
            if ((103 == AvatarInfo.mG_ACTION_INFO.mIndex))
            {
                AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

                return;
            }
            else
            {
                // With no stored target, the method tries party formation, then auto-combat, or
                // adopts the manager's current selection.
                if ((0 == AvatarInfo.mG_ACTION_INFO.mTargetObjectSort))
                {
                    // Formation applies only when the avatar has a non-empty party name. Party
                    // membership is decided purely by comparing name strings.
                    if ((string.Empty != AvatarInfo.mPartyName))
                    {
                        // Scans the 300 player slots for another valid player whose party name
                        // equals this avatar's.
                        for (c_01 = 0; c_01 < 300; c_01++)
                        {
                            if (c_01 == ClientIndex)
                            {
                                continue;
                            }
                            if ((false == inGameManager.Players[c_01].mValidState))
                            {
                                continue;
                            }
                            if ((inGameManager.Players[c_01].AvatarInfo.mPartyName != AvatarInfo.mPartyName))
                            {
                                continue;
                            }
                            // A party member with action 59 and a nonzero skill index defines four
                            // formation positions. GET_PARTY_SKILL_MEMBER_LOCATION returns
                            // position 1 to 4 from that member's action info.
                            if ((59 == inGameManager.Players[c_01].AvatarInfo.mG_ACTION_INFO.mIndex) && (0 != inGameManager.Players[c_01].AvatarInfo.mG_ACTION_INFO.mSkillIndex))
                            {
                                // c_02 becomes the first position within 0.5 units of this avatar,
                                // or 4 if the avatar stands on none of them.
                                for (c_02 = 0; c_02 < 4; c_02++)
                                {
                                    if (Vector3.Distance(GetCoord1(), S04_UTILITY_OBJECT.Instance.GET_PARTY_SKILL_MEMBER_LOCATION(c_02 + 1, inGameManager.Players[c_01].AvatarInfo.mG_ACTION_INFO)) < (0.5f))
                                    {
                                        break;
                                    }
                                }
                                // The avatar stands on position c_02 + 1. If that position is
                                // already taken, the scan moves on to the next party member; if
                                // nothing is sent at all, control continues into the combat logic.
                                if (c_02 < 4)
                                {
                                    // Checks whether another party member already holds the same
                                    // position, meaning action 59, skill index 0 and within 0.5
                                    // units of it. This avatar is excluded from the check.
                                    for (c_03 = 0; c_03 < 300; c_03++)
                                    {
                                        if (c_03 == ClientIndex)
                                        {
                                            continue;
                                        }
                                        if ((false == inGameManager.Players[c_03].mValidState))
                                        {
                                            continue;
                                        }
                                        if ((inGameManager.Players[c_03].AvatarInfo.mPartyName != AvatarInfo.mPartyName))
                                        {
                                            continue;
                                        }
                                        if ((59 == inGameManager.Players[c_03].AvatarInfo.mG_ACTION_INFO.mIndex) && (0 == inGameManager.Players[c_03].AvatarInfo.mG_ACTION_INFO.mSkillIndex) && (Vector3.Distance(inGameManager.Players[c_03].GetCoord1(), S04_UTILITY_OBJECT.Instance.GET_PARTY_SKILL_MEMBER_LOCATION(c_02 + 1, inGameManager.Players[c_01].AvatarInfo.mG_ACTION_INFO)) < (0.5f)))
                                        {
                                            break;
                                        }
                                    }
                                    // c_03 equal to 300 means the position is free. The avatar
                                    // joins by sending action 59 in place, with speed 0 and both
                                    // coordinates set to its current position.
                                    if (c_03 == 300)
                                    {
                                        G_ACTION_INFO g_action_info = new G_ACTION_INFO();
                                        g_action_info.mIndex = 59;
                                        // This GET_FRONT_ANGLE overload takes object sort 1 plus
                                        // the member's ObjectIndex and UniqueNumber, the same
                                        // identifiers used for player targets in the switch below.
                                        g_action_info.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, 1, inGameManager.Players[c_01].ObjectIndex, inGameManager.Players[c_01].UniqueNumber);
                                        g_action_info.mCoord_1 = new float[3];
                                        g_action_info.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                                        g_action_info.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                                        g_action_info.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                                        g_action_info.mCoord_2 = new float[3];
                                        g_action_info.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                                        g_action_info.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                                        g_action_info.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                                        g_action_info.mSpeed = 0.0f;
                                        g_action_info.mSkillIndex = 0;
                                        g_action_info.mTargetObjectSort = 0;
                                        g_action_info.mTargetObjectServerIndex = 0;
                                        g_action_info.mTargetObjectUniqueNumber = 0;
                                        // The method returns whether or not the send succeeds.
                                        // Unlike the auto-move step, this branch neither assigns
                                        // the local action nor plays a motion.
                                        if (false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(g_action_info.mIndex, g_action_info.mFront, g_action_info.mCoord_1[0], g_action_info.mCoord_1[1], g_action_info.mCoord_1[2], g_action_info.mCoord_2[0], g_action_info.mCoord_2[1], g_action_info.mCoord_2[2], g_action_info.mSpeed, g_action_info.mSkillIndex, g_action_info.mTargetObjectSort, g_action_info.mTargetObjectServerIndex, g_action_info.mTargetObjectUniqueNumber))
                                        {
                                            return;
                                        }
                                        return;
                                    }
                                }
                            }
                        }
                    }

                    // Auto-combat path. A selection of sort 4 on the manager takes priority over
                    // every buff, skill and attack.
                    if (true == inGameManager.mAUTO_COMBAT_STATE)
                    {
                        // Sort 4 is the kind handled by the item case in the switch below. Storing
                        // it here means a later call takes the stored-target branch, and nothing
                        // else is tried now.
                        if (4 == inGameManager.TargetForActorObjectSort)
                        {
                            AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = inGameManager.TargetForActorObjectSort;
                            AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = inGameManager.TargetForActorObjectIndex;
                            AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = inGameManager.TargetForActorObjectUniqNumber;

                            return;
                        }
                        else
                        {
                            // Nothing is attempted while CHECK_NETWORK_LOCK_FOR_ACTION reports a
                            // lock. Control then falls to the end of the method with nothing sent
                            // and the fields unchanged.
                            if (true != S02_NETWORK_OBJECT.Instance.CHECK_NETWORK_LOCK_FOR_ACTION())
                            {
                                // The empty branches work as one test. Buffs are cast only when
                                // none of rows 1, 2, 4, 5 and 8 has both a positive first column
                                // and a second column above 10. For example, row 8 at {15, 30}
                                // skips buffing, while {15, 8} lets it through.
                                if ((0 < AvatarInfo.mSkillBuffInfo[1, 0]) && (10 < AvatarInfo.mSkillBuffInfo[1, 1]))
                                {
                                }
                                else if ((0 < AvatarInfo.mSkillBuffInfo[2, 0]) && (10 < AvatarInfo.mSkillBuffInfo[2, 1]))
                                {
                                }
                                else if ((0 < AvatarInfo.mSkillBuffInfo[4, 0]) && (10 < AvatarInfo.mSkillBuffInfo[4, 1]))
                                {
                                }
                                else if ((0 < AvatarInfo.mSkillBuffInfo[5, 0]) && (10 < AvatarInfo.mSkillBuffInfo[5, 1]))
                                {
                                }
                                else if ((0 < AvatarInfo.mSkillBuffInfo[8, 0]) && (10 < AvatarInfo.mSkillBuffInfo[8, 1]))
                                {
                                }
                                else
                                {
                                    // First buff attempt. It requires GetUseManaPotionSlotIndex to
                                    // return something other than -1 and CheckSkillExist to pass;
                                    // a successful DO_SKILL ends the method.
                                    while (true)
                                    {
                                        if ((-1 != GetUseManaPotionSlotIndex()))
                                        {
                                            c_01 = s03DataObj.GetTribeCommonBuffSkillIndex(AvatarInfo.mTribe[0]);
                                            if (true == CheckSkillExist(c_01))
                                            {
                                                c_01 = s03DataObj.GetTribeCommonBuffSkillIndex(AvatarInfo.mTribe[0]);
                                                if (true == DO_SKILL(c_01, false, false, 1))
                                                {
                                                    return;
                                                }
                                            }
                                        }

                                        break;
                                    }
                                    // Second buff attempt, using the weapon buff index for the
                                    // avatar's tribe and weapon and gated the same way. A failed
                                    // DO_SKILL just moves on to the attack rotation.
                                    while (true)
                                    {
                                        if ((-1 != GetUseManaPotionSlotIndex()))
                                        {
                                            c_01 = s03DataObj.GetWeaponBuffSkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon);
                                            if (true == CheckSkillExist(c_01))
                                            {
                                                c_01 = s03DataObj.GetWeaponBuffSkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon);
                                                if (true == DO_SKILL(c_01, false, false, 1))
                                                {
                                                    return;
                                                }
                                            }
                                        }

                                        break;
                                    }
                                }

                                // One-pass rotation. Each inner block either returns after a
                                // successful action or breaks to the next option, in the order
                                // charge or berserk skill, other attack skill, normal attack.
                                while (true)
                                {
                                    // The lock is checked again after the buff attempts, before
                                    // any attack is tried.
                                    if (true == S02_NETWORK_OBJECT.Instance.CHECK_NETWORK_LOCK_FOR_ACTION())
                                    {
                                        break;
                                    }

                                    while (true)
                                    {
                                        // The configured skill is read from mAutoHuntInfo by
                                        // weapon: weapon 1 reads slot 1, weapon 2 slot 3, and any
                                        // other weapon slot 5.
                                        if (1 == AvatarInfo.mWeapon)
                                        {
                                            c_01 = s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[1];
                                        }
                                        else if (2 == AvatarInfo.mWeapon)
                                        {
                                            c_01 = s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[3];
                                        }
                                        else
                                        {
                                            c_01 = s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[5];
                                        }
                                        // The configured skill is used only if it is the Attack03
                                        // or Attack08 skill for this tribe and weapon. For these,
                                        // DO_SKILL receives mAutoHuntInfo[7] as its last argument
                                        // instead of 1.
                                        if (c_01 == s03DataObj.GetAttack03SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) || c_01 == s03DataObj.GetAttack08SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon))
                                        {
                                            if (true == DO_SKILL(c_01, false, false, s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[7]))
                                            {
                                                // The skill button UI is notified only after
                                                // DO_SKILL reports success, and only if both UI
                                                // objects exist.
                                                if ((null != UIInGame.Instance && null != UIInGame.Instance.UISkillBtns))
                                                {
                                                    UIInGame.Instance.UISkillBtns.ACT_SKILL(c_01);
                                                }

                                                return;
                                            }
                                        }

                                        break;
                                    }
                                    while (true)
                                    {
                                        // The second option reads slot 0, 2 or 4 by weapon and
                                        // accepts any of the remaining eight attack skills for
                                        // this tribe and weapon.
                                        if (1 == AvatarInfo.mWeapon)
                                        {
                                            c_01 = s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[0];
                                        }
                                        else if (2 == AvatarInfo.mWeapon)
                                        {
                                            c_01 = s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[2];
                                        }
                                        else
                                        {
                                            c_01 = s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[4];
                                        }
                                        if (c_01 == s03DataObj.GetAttack01SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) ||
                                            c_01 == s03DataObj.GetAttack02SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) ||
                                            c_01 == s03DataObj.GetAttack04SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) ||
                                            c_01 == s03DataObj.GetAttack05SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) ||
                                            c_01 == s03DataObj.GetAttack06SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) ||
                                            c_01 == s03DataObj.GetAttack07SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) ||
                                            c_01 == s03DataObj.GetAttack09SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) ||
                                            c_01 == s03DataObj.GetAttack10SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon))
                                        {
                                            // The third argument is false on this no-target path;
                                            // the monster-target path below passes true.
                                            if (true == DO_SKILL(c_01, false, false, 1))
                                            {
                                                if ((null != UIInGame.Instance && null != UIInGame.Instance.UISkillBtns))
                                                {
                                                    UIInGame.Instance.UISkillBtns.ACT_SKILL(c_01);
                                                }

                                                return;
                                            }
                                        }

                                        break;
                                    }
                                    // A normal attack is the last resort. If it also fails, the
                                    // rotation ends with nothing sent.
                                    while (true)
                                    {
                                        if (true == DO_NORMAL_ATTACK(false, false))
                                        {
                                            return;
                                        }

                                        break;
                                    }

                                    break;
                                }

                                // Returns even when nothing started, so the manual target logic is
                                // never reached from auto-combat without a target.
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Without auto-combat, the manager's selection is copied only when it has
                        // sort 4. Any other selection clears the target fields, and no action is
                        // sent in either case.
                        if (4 == inGameManager.TargetForActorObjectSort)
                        {
                            AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = inGameManager.TargetForActorObjectSort;
                            AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = inGameManager.TargetForActorObjectIndex;
                            AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = inGameManager.TargetForActorObjectUniqNumber;
                        }
                        else
                        {
                            AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                            AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                            AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
                        }

                        return;
                    }
                }
                else
                {
                    // A stored target is looked up by server index and unique number in the slot
                    // array for its sort. Every break out of the switch leads to the common target
                    // reset after it.
                    switch (AvatarInfo.mG_ACTION_INFO.mTargetObjectSort)
                    {
                        // Player target. It is searched in 300 slots, skipping invalid slots and
                        // players whose mLifeInfo[1] is 0 or less.
                        case 1:
                            for (c_01 = 0; c_01 < 300; c_01++)
                            {
                                if (false == inGameManager.Players[c_01].mValidState)
                                {
                                    continue;
                                }
                                if ((inGameManager.Players[c_01].AvatarInfo.mLifeInfo[1] <= 0))
                                {
                                    continue;
                                }
                                if ((AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == inGameManager.Players[c_01].ObjectIndex) && (AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == inGameManager.Players[c_01].UniqueNumber))
                                {
                                    break;
                                }
                            }
                            // If the player is not found, or is found only dead, the target is
                            // dropped.
                            if (c_01 == 300)
                            {
                                break;
                            }

                            // CHECK_ATTACK_TARGET_POSSIBLE is given the sort, the index, the
                            // unique number and 0. A false result drops the target.
                            if (false == inGameManager.CHECK_ATTACK_TARGET_POSSIBLE(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber, 0))
                            {
                                break;
                            }

                            // Under auto-combat a player target is dropped, not chased.
                            if (true == inGameManager.mAUTO_COMBAT_STATE)
                            {
                                break;
                            }

                            // The target's position is used both for the reach test and as the end
                            // point of an approach move.
                            coord_02 = inGameManager.Players[c_01].GetCoord1();

                            // Reach is the attack radius of the pending skill plus the target's
                            // radius. With an attack radius of 3 and a target radius of 0.5, a
                            // distance of 3.6 sets check_01 so the avatar approaches, while 3.4
                            // clears it so the avatar attacks.
                            if (((AvatarInfo.mG_ACTION_INFO.mSkillIndex != s03DataObj.GetAttack03SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)) && (AvatarInfo.mG_ACTION_INFO.mSkillIndex != s03DataObj.GetAttack08SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon))))
                            {
                                //  일반공격, 스킬공격
                                if ((s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex) + inGameManager.Players[c_01].GetObjectRadius()) < Vector3.Distance(GetCoord1(), coord_02))
                                {
                                    check_01 = true;
                                }
                                else
                                {
                                    check_01 = false;
                                }
                            }
                            else
                            {
                                //  차징공격, 광폭화공격
                                if ((s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex) * 0.7f + inGameManager.Players[c_01].GetObjectRadius()) < Vector3.Distance(GetCoord1(), coord_02))
                                {
                                    // These two skills use only 70 percent of the attack radius.
                                    // With radius 3 and target radius 0.5, the reach is 2.6, so
                                    // the avatar closes in further before using them.
                                    check_01 = true;
                                }
                                else
                                {
                                    check_01 = false;
                                }
                            }

                            // A blocked straight line to the target drops it. Approach moves are
                            // single straight segments with no waypoint planning.
                            if (false == S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(GetCoord1(), coord_02))
                            {
                                break;
                            }

                            // Out of reach, so a move toward the target's current position is
                            // sent.
                            if (true == check_01)
                            {
                                G_ACTION_INFO g_action_info = new G_ACTION_INFO();
                                // The move index follows the weapon: weapon 1 sends 7, weapon 2
                                // sends 8 and weapon 3 sends 9.
                                g_action_info.mIndex = 7 + (AvatarInfo.mWeapon - 1);
                                g_action_info.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
                                g_action_info.mCoord_1 = new float[3];
                                g_action_info.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                                g_action_info.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                                g_action_info.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                                g_action_info.mCoord_2 = new float[3];
                                g_action_info.mCoord_2[0] = coord_02.x;
                                g_action_info.mCoord_2[1] = coord_02.y;
                                g_action_info.mCoord_2[2] = coord_02.z;
                                g_action_info.mSpeed = 5.0f * (1.0f + AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f);
                                // The pending skill and target are sent along with the move and
                                // stored by Assign. A later call, once in reach, can then use the
                                // same skill on the same target.
                                g_action_info.mSkillIndex = AvatarInfo.mG_ACTION_INFO.mSkillIndex;
                                g_action_info.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
                                g_action_info.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
                                g_action_info.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;
                                if (false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(g_action_info.mIndex, g_action_info.mFront, g_action_info.mCoord_1[0], g_action_info.mCoord_1[1], g_action_info.mCoord_1[2], g_action_info.mCoord_2[0], g_action_info.mCoord_2[1], g_action_info.mCoord_2[2], g_action_info.mSpeed, g_action_info.mSkillIndex, g_action_info.mTargetObjectSort, g_action_info.mTargetObjectServerIndex, g_action_info.mTargetObjectUniqueNumber))
                                {
                                    return;
                                }
                                // As with the auto-move step, local state changes only after the
                                // network layer accepts the move.
                                AvatarInfo.mG_ACTION_INFO.Assign(g_action_info);

                                PLAY_MOTION(false, false, true, false, false);

                                // Always true here because of the guard at the top of the method.
                                // Chasing a target cancels any auto-move.
                                if (0 == ClientIndex) { s01GlobalObj.mAUTO_MOVE_STATE = false; }
                            }
                            else
                            {
                                // In reach with a lock or attack skill pending,
                                // GetSkillMotionIndex turns the skill into the action index, which
                                // is sent in place with speed 0.
                                if ((true == CheckLockSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex)) || (true == CheckAttackSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex)))
                                {
                                    G_ACTION_INFO g_action_info = new G_ACTION_INFO();
                                    g_action_info.mIndex = GetSkillMotionIndex(AvatarInfo.mG_ACTION_INFO.mSkillIndex);
                                    g_action_info.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
                                    g_action_info.mCoord_1 = new float[3];
                                    g_action_info.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                                    g_action_info.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                                    g_action_info.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                                    g_action_info.mCoord_2 = new float[3];
                                    g_action_info.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                                    g_action_info.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                                    g_action_info.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                                    g_action_info.mSpeed = 0.0f;
                                    g_action_info.mSkillIndex = AvatarInfo.mG_ACTION_INFO.mSkillIndex;
                                    g_action_info.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
                                    g_action_info.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
                                    g_action_info.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;
                                    // On success, neither Assign nor PLAY_MOTION runs in this
                                    // branch, unlike the approach move.
                                    if (false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(g_action_info.mIndex, g_action_info.mFront, g_action_info.mCoord_1[0], g_action_info.mCoord_1[1], g_action_info.mCoord_1[2], g_action_info.mCoord_2[0], g_action_info.mCoord_2[1], g_action_info.mCoord_2[2], g_action_info.mSpeed, g_action_info.mSkillIndex, g_action_info.mTargetObjectSort, g_action_info.mTargetObjectServerIndex, g_action_info.mTargetObjectUniqueNumber))
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    // Otherwise a basic attack is sent. Random.Range(1, 4) on ints
                                    // returns 1, 2 or 3, which picks one of three consecutive
                                    // action indices for the weapon.
                                    G_ACTION_INFO g_action_info = new G_ACTION_INFO();

                                    if ((1 == AvatarInfo.mWeapon))
                                    {
                                        // Weapon 1 sends 16, 17 or 18.
                                        c_01 = UnityEngine.Random.Range(1, 3 + 1);
                                        if ((1 == c_01))
                                        {
                                            g_action_info.mIndex = 16;
                                        }
                                        else if (2 == c_01)
                                        {
                                            g_action_info.mIndex = 17;
                                        }
                                        else
                                        {
                                            g_action_info.mIndex = 18;
                                        }
                                    }
                                    else if ((2 == AvatarInfo.mWeapon))
                                    {
                                        // Weapon 2 sends 20, 21 or 22.
                                        c_01 = UnityEngine.Random.Range(1, 3 + 1);
                                        if ((1 == c_01))
                                        {
                                            g_action_info.mIndex = 20;
                                        }
                                        else if (2 == c_01)
                                        {
                                            g_action_info.mIndex = 21;
                                        }
                                        else
                                        {
                                            g_action_info.mIndex = 22;
                                        }
                                    }
                                    else
                                    {
                                        // Any other weapon value sends 24, 25 or 26.
                                        c_01 = UnityEngine.Random.Range(1, 3 + 1);
                                        if ((1 == c_01))
                                        {
                                            g_action_info.mIndex = 24;
                                        }
                                        else if (2 == c_01)
                                        {
                                            g_action_info.mIndex = 25;
                                        }
                                        else
                                        {
                                            g_action_info.mIndex = 26;
                                        }
                                    }
                                    g_action_info.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
                                    g_action_info.mCoord_1 = new float[3];
                                    g_action_info.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                                    g_action_info.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                                    g_action_info.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                                    g_action_info.mCoord_2 = new float[3];
                                    g_action_info.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                                    g_action_info.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                                    g_action_info.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                                    g_action_info.mSpeed = 0.0f;
                                    // Skill index 0 marks this as a basic attack, while the target
                                    // fields are still sent.
                                    g_action_info.mSkillIndex = 0;
                                    g_action_info.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
                                    g_action_info.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
                                    g_action_info.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;
                                    if (false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(g_action_info.mIndex, g_action_info.mFront, g_action_info.mCoord_1[0], g_action_info.mCoord_1[1], g_action_info.mCoord_1[2], g_action_info.mCoord_2[0], g_action_info.mCoord_2[1], g_action_info.mCoord_2[2], g_action_info.mSpeed, g_action_info.mSkillIndex, g_action_info.mTargetObjectSort, g_action_info.mTargetObjectServerIndex, g_action_info.mTargetObjectUniqueNumber))
                                    {
                                        return;
                                    }
                                }
                            }

                            // Returns so that the target survives. Only the breaks above reach the
                            // reset after the switch.
                            return;

                        // NPC target. It is searched in 100 slots by validity and identifiers
                        // only, with no life check and no CHECK_ATTACK_TARGET_POSSIBLE call.
                        case 2:
                            for (c_01 = 0; c_01 < 100; c_01++)
                            {
                                if (false == inGameManager.Npcs[c_01].mValidState)
                                {
                                    continue;
                                }
                                if ((AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == inGameManager.Npcs[c_01].ObjectIndex) && (AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == inGameManager.Npcs[c_01].UniqueNumber))
                                {
                                    break;
                                }
                            }
                            if (c_01 == 100)
                            {
                                break;
                            }

                            // As with players, an NPC target is dropped under auto-combat.
                            if (true == inGameManager.mAUTO_COMBAT_STATE)
                            {
                                break;
                            }

                            // The reach test below uses the same two radius rules as for players,
                            // with the NPC's object radius.
                            coord_02 = inGameManager.Npcs[c_01].GetCoord1();

                            if (((AvatarInfo.mG_ACTION_INFO.mSkillIndex != s03DataObj.GetAttack03SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)) && (AvatarInfo.mG_ACTION_INFO.mSkillIndex != s03DataObj.GetAttack08SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon))))
                            {
                                //  일반공격, 스킬공격
                                if ((s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex) + inGameManager.Npcs[c_01].GetObjectRadius()) < Vector3.Distance(GetCoord1(), coord_02))
                                {
                                    check_01 = true;
                                }
                                else
                                {
                                    check_01 = false;
                                }
                            }
                            else
                            {
                                //  차징공격, 광폭화공격
                                if ((s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex) * 0.7f + inGameManager.Npcs[c_01].GetObjectRadius()) < Vector3.Distance(GetCoord1(), coord_02))
                                {
                                    check_01 = true;
                                }
                                else
                                {
                                    check_01 = false;
                                }
                            }

                            // A blocked straight line to the NPC drops the target.
                            if (false == S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(GetCoord1(), coord_02))
                            {
                                break;
                            }

                            if (true == check_01)
                            {
                                G_ACTION_INFO g_action_info = new G_ACTION_INFO();
                                // The approach index is again 7 plus the weapon minus 1, and the
                                // pending skill and target travel with the move.
                                g_action_info.mIndex = 7 + (AvatarInfo.mWeapon - 1);
                                g_action_info.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
                                g_action_info.mCoord_1 = new float[3];
                                g_action_info.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                                g_action_info.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                                g_action_info.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                                g_action_info.mCoord_2 = new float[3];
                                g_action_info.mCoord_2[0] = coord_02.x;
                                g_action_info.mCoord_2[1] = coord_02.y;
                                g_action_info.mCoord_2[2] = coord_02.z;
                                g_action_info.mSpeed = 5.0f * (1.0f + AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f);
                                g_action_info.mSkillIndex = AvatarInfo.mG_ACTION_INFO.mSkillIndex;
                                g_action_info.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
                                g_action_info.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
                                g_action_info.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;
                                if (false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(g_action_info.mIndex, g_action_info.mFront, g_action_info.mCoord_1[0], g_action_info.mCoord_1[1], g_action_info.mCoord_1[2], g_action_info.mCoord_2[0], g_action_info.mCoord_2[1], g_action_info.mCoord_2[2], g_action_info.mSpeed, g_action_info.mSkillIndex, g_action_info.mTargetObjectSort, g_action_info.mTargetObjectServerIndex, g_action_info.mTargetObjectUniqueNumber))
                                {
                                    return;
                                }
                                // The approach is stored locally only after a successful send.
                                AvatarInfo.mG_ACTION_INFO.Assign(g_action_info);

                                PLAY_MOTION(false, false, true, false, false);

                                // Approaching an NPC also ends auto-move.
                                if (0 == ClientIndex) { s01GlobalObj.mAUTO_MOVE_STATE = false; }
                            }
                            else
                            {
                                // In reach with a lock or attack skill pending, the skill's motion
                                // index is sent in place.
                                if ((true == CheckLockSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex)) || (true == CheckAttackSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex)))
                                {
                                    G_ACTION_INFO g_action_info = new G_ACTION_INFO();
                                    g_action_info.mIndex = GetSkillMotionIndex(AvatarInfo.mG_ACTION_INFO.mSkillIndex);
                                    g_action_info.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
                                    g_action_info.mCoord_1 = new float[3];
                                    g_action_info.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                                    g_action_info.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                                    g_action_info.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                                    g_action_info.mCoord_2 = new float[3];
                                    g_action_info.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                                    g_action_info.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                                    g_action_info.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                                    g_action_info.mSpeed = 0.0f;
                                    g_action_info.mSkillIndex = AvatarInfo.mG_ACTION_INFO.mSkillIndex;
                                    g_action_info.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
                                    g_action_info.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
                                    g_action_info.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;
                                    if (false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(g_action_info.mIndex, g_action_info.mFront, g_action_info.mCoord_1[0], g_action_info.mCoord_1[1], g_action_info.mCoord_1[2], g_action_info.mCoord_2[0], g_action_info.mCoord_2[1], g_action_info.mCoord_2[2], g_action_info.mSpeed, g_action_info.mSkillIndex, g_action_info.mTargetObjectSort, g_action_info.mTargetObjectServerIndex, g_action_info.mTargetObjectUniqueNumber))
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    // Otherwise one of three basic attack indices is chosen at
                                    // random for the weapon, as in the player case.
                                    G_ACTION_INFO g_action_info = new G_ACTION_INFO();

                                    if ((1 == AvatarInfo.mWeapon))
                                    {
                                        c_01 = UnityEngine.Random.Range(1, 3 + 1);
                                        if ((1 == c_01))
                                        {
                                            g_action_info.mIndex = 16;
                                        }
                                        else if (2 == c_01)
                                        {
                                            g_action_info.mIndex = 17;
                                        }
                                        else
                                        {
                                            g_action_info.mIndex = 18;
                                        }
                                    }
                                    else if ((2 == AvatarInfo.mWeapon))
                                    {
                                        c_01 = UnityEngine.Random.Range(1, 3 + 1);
                                        if ((1 == c_01))
                                        {
                                            g_action_info.mIndex = 20;
                                        }
                                        else if (2 == c_01)
                                        {
                                            g_action_info.mIndex = 21;
                                        }
                                        else
                                        {
                                            g_action_info.mIndex = 22;
                                        }
                                    }
                                    else
                                    {
                                        c_01 = UnityEngine.Random.Range(1, 3 + 1);
                                        if ((1 == c_01))
                                        {
                                            g_action_info.mIndex = 24;
                                        }
                                        else if (2 == c_01)
                                        {
                                            g_action_info.mIndex = 25;
                                        }
                                        else
                                        {
                                            g_action_info.mIndex = 26;
                                        }
                                    }
                                    g_action_info.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
                                    g_action_info.mCoord_1 = new float[3];
                                    g_action_info.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                                    g_action_info.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                                    g_action_info.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                                    g_action_info.mCoord_2 = new float[3];
                                    g_action_info.mCoord_2[0] = coord_02.x;
                                    g_action_info.mCoord_2[1] = coord_02.y;
                                    g_action_info.mCoord_2[2] = coord_02.z;
                                    g_action_info.mSpeed = 0.0f;
                                    g_action_info.mSkillIndex = 0;
                                    g_action_info.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
                                    g_action_info.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
                                    g_action_info.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;
                                    if (false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(g_action_info.mIndex, g_action_info.mFront, g_action_info.mCoord_1[0], g_action_info.mCoord_1[1], g_action_info.mCoord_1[2], g_action_info.mCoord_2[0], g_action_info.mCoord_2[1], g_action_info.mCoord_2[2], g_action_info.mSpeed, g_action_info.mSkillIndex, g_action_info.mTargetObjectSort, g_action_info.mTargetObjectServerIndex, g_action_info.mTargetObjectUniqueNumber))
                                    {
                                        return;
                                    }
                                }
                            }

                            // Returns so the NPC target is kept for later calls.
                            return;

                        // Monster target. It is searched in 300 Enemys slots, skipping invalid
                        // slots and monsters whose mLifeInfo[1] is 0 or less.
                        case 3:
                            for (c_01 = 0; c_01 < 300; c_01++)
                            {
                                if (false == inGameManager.Enemys[c_01].mValidState)
                                {
                                    continue;
                                }
                                if ((inGameManager.Enemys[c_01].MonsterInfo.mLifeInfo[1] <= 0))
                                {
                                    continue;
                                }
                                if ((AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == inGameManager.Enemys[c_01].ObjectIndex) && (AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == inGameManager.Enemys[c_01].UniqueNumber))
                                {
                                    break;
                                }
                            }
                            // A monster that is missing or dead drops the target.
                            if (c_01 == 300)
                            {
                                break;
                            }

                            // A monster the manager reports as not attackable drops the target.
                            if (false == inGameManager.CHECK_ATTACK_TARGET_POSSIBLE(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber, 0))
                            {
                                break;
                            }

                            // Unlike players and NPCs, a monster target is kept under auto-combat
                            // and fought with the same rotation as the no-target path. The flag
                            // argument that is false there is passed as true here, to both
                            // DO_SKILL and DO_NORMAL_ATTACK.
                            if (true == inGameManager.mAUTO_COMBAT_STATE)
                            {
                                while (true)
                                {
                                    // A held network lock ends the rotation with nothing sent, and
                                    // the target is kept.
                                    if (true == S02_NETWORK_OBJECT.Instance.CHECK_NETWORK_LOCK_FOR_ACTION())
                                    {
                                        break;
                                    }

                                    while (true)
                                    {
                                        // The slot choice is the same as before: mAutoHuntInfo
                                        // slot 1, 3 or 5 by weapon for the charge or berserk
                                        // option.
                                        if (1 == AvatarInfo.mWeapon)
                                        {
                                            c_01 = s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[1];
                                        }
                                        else if (2 == AvatarInfo.mWeapon)
                                        {
                                            c_01 = s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[3];
                                        }
                                        else
                                        {
                                            c_01 = s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[5];
                                        }
                                        // The configured skill is used only when it matches
                                        // Attack03 or Attack08 for this tribe and weapon, with
                                        // mAutoHuntInfo[7] as the last argument.
                                        if (true == (c_01 == s03DataObj.GetAttack03SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) || c_01 == s03DataObj.GetAttack08SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)))
                                        {
                                            if (true == DO_SKILL(c_01, false, true, s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[7]))
                                            {
                                                if ((null != UIInGame.Instance && null != UIInGame.Instance.UISkillBtns))
                                                {
                                                    UIInGame.Instance.UISkillBtns.ACT_SKILL(c_01);
                                                }

                                                return;
                                            }
                                        }

                                        break;
                                    }
                                    // The second option reads slot 0, 2 or 4 and accepts the other
                                    // eight attack skills, each started with a last argument of 1.
                                    while (true)
                                    {
                                        if (1 == AvatarInfo.mWeapon)
                                        {
                                            c_01 = s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[0];
                                        }
                                        else if (2 == AvatarInfo.mWeapon)
                                        {
                                            c_01 = s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[2];
                                        }
                                        else
                                        {
                                            c_01 = s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[4];
                                        }
                                        if (c_01 == s03DataObj.GetAttack01SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) ||
                                            c_01 == s03DataObj.GetAttack02SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) ||
                                            c_01 == s03DataObj.GetAttack04SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) ||
                                            c_01 == s03DataObj.GetAttack05SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) ||
                                            c_01 == s03DataObj.GetAttack06SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) ||
                                            c_01 == s03DataObj.GetAttack07SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) ||
                                            c_01 == s03DataObj.GetAttack09SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) ||
                                            c_01 == s03DataObj.GetAttack10SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon))
                                        {
                                            if (true == DO_SKILL(c_01, false, true, 1))
                                            {
                                                if ((null != UIInGame.Instance && null != UIInGame.Instance.UISkillBtns))
                                                {
                                                    UIInGame.Instance.UISkillBtns.ACT_SKILL(c_01);
                                                }

                                                return;
                                            }
                                        }

                                        break;
                                    }
                                    // A normal attack is the last resort against the monster.
                                    while (true)
                                    {
                                        if (true == DO_NORMAL_ATTACK(false, true))
                                        {
                                            return;
                                        }

                                        break;
                                    }

                                    break;
                                }

                                // Returns after the rotation whether or not anything started, so
                                // the reach logic below runs only without auto-combat.
                                return;
                            }

                            // The monster's position is used for the reach test and for any
                            // approach move.
                            coord_02 = inGameManager.Enemys[c_01].GetCoord1();

                            // The reach rules are the same as for players: the full attack radius,
                            // or 70 percent of it for Attack03 and Attack08, plus the monster's
                            // radius.
                            if (((AvatarInfo.mG_ACTION_INFO.mSkillIndex != s03DataObj.GetAttack03SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)) && (AvatarInfo.mG_ACTION_INFO.mSkillIndex != s03DataObj.GetAttack08SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon))))
                            {
                                //  일반공격, 스킬공격
                                if ((s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex) + inGameManager.Enemys[c_01].GetObjectRadius()) < Vector3.Distance(GetCoord1(), coord_02))
                                {
                                    check_01 = true;
                                }
                                else
                                {
                                    check_01 = false;
                                }
                            }
                            else
                            {
                                //  차징공격, 광폭화공격
                                if ((s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex) * 0.7f + inGameManager.Enemys[c_01].GetObjectRadius()) < Vector3.Distance(GetCoord1(), coord_02))
                                {
                                    check_01 = true;
                                }
                                else
                                {
                                    check_01 = false;
                                }
                            }

                            // A blocked straight line to the monster drops the target.
                            if (false == S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(GetCoord1(), coord_02))
                            {
                                break;
                            }

                            // Out of reach, a straight move toward the monster is sent with the
                            // weapon-based index 7 to 9.
                            if (true == check_01)
                            {
                                G_ACTION_INFO g_action_info = new G_ACTION_INFO();
                                g_action_info.mIndex = 7 + (AvatarInfo.mWeapon - 1);
                                g_action_info.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
                                g_action_info.mCoord_1 = new float[3];
                                g_action_info.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                                g_action_info.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                                g_action_info.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                                g_action_info.mCoord_2 = new float[3];
                                g_action_info.mCoord_2[0] = coord_02.x;
                                g_action_info.mCoord_2[1] = coord_02.y;
                                g_action_info.mCoord_2[2] = coord_02.z;
                                g_action_info.mSpeed = 5.0f * (1.0f + AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f);
                                g_action_info.mSkillIndex = AvatarInfo.mG_ACTION_INFO.mSkillIndex;
                                g_action_info.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
                                g_action_info.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
                                g_action_info.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;
                                if (false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(g_action_info.mIndex, g_action_info.mFront, g_action_info.mCoord_1[0], g_action_info.mCoord_1[1], g_action_info.mCoord_1[2], g_action_info.mCoord_2[0], g_action_info.mCoord_2[1], g_action_info.mCoord_2[2], g_action_info.mSpeed, g_action_info.mSkillIndex, g_action_info.mTargetObjectSort, g_action_info.mTargetObjectServerIndex, g_action_info.mTargetObjectUniqueNumber))
                                {
                                    return;
                                }
                                // The approach is stored locally only after a successful send.
                                AvatarInfo.mG_ACTION_INFO.Assign(g_action_info);

                                PLAY_MOTION(false, false, true, false, false);

                                // Chasing a monster also ends auto-move.
                                if (0 == ClientIndex) { s01GlobalObj.mAUTO_MOVE_STATE = false; }
                            }
                            else
                            {
                                // In reach with a lock or attack skill pending, the skill's motion
                                // index is sent in place.
                                if ((true == CheckLockSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex)) || (true == CheckAttackSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex)))
                                {
                                    G_ACTION_INFO g_action_info = new G_ACTION_INFO();
                                    g_action_info.mIndex = GetSkillMotionIndex(AvatarInfo.mG_ACTION_INFO.mSkillIndex);
                                    g_action_info.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
                                    g_action_info.mCoord_1 = new float[3];
                                    g_action_info.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                                    g_action_info.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                                    g_action_info.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                                    g_action_info.mCoord_2 = new float[3];
                                    g_action_info.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                                    g_action_info.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                                    g_action_info.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                                    g_action_info.mSpeed = 0.0f;
                                    g_action_info.mSkillIndex = AvatarInfo.mG_ACTION_INFO.mSkillIndex;
                                    g_action_info.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
                                    g_action_info.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
                                    g_action_info.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;
                                    if (false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(g_action_info.mIndex, g_action_info.mFront, g_action_info.mCoord_1[0], g_action_info.mCoord_1[1], g_action_info.mCoord_1[2], g_action_info.mCoord_2[0], g_action_info.mCoord_2[1], g_action_info.mCoord_2[2], g_action_info.mSpeed, g_action_info.mSkillIndex, g_action_info.mTargetObjectSort, g_action_info.mTargetObjectServerIndex, g_action_info.mTargetObjectUniqueNumber))
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    // Otherwise a random basic attack index for the weapon is sent
                                    // in place, with skill index 0.
                                    G_ACTION_INFO g_action_info = new G_ACTION_INFO();

                                    if ((1 == AvatarInfo.mWeapon))
                                    {
                                        c_01 = UnityEngine.Random.Range(1, 3 + 1);
                                        if ((1 == c_01))
                                        {
                                            g_action_info.mIndex = 16;
                                        }
                                        else if (2 == c_01)
                                        {
                                            g_action_info.mIndex = 17;
                                        }
                                        else
                                        {
                                            g_action_info.mIndex = 18;
                                        }
                                    }
                                    else if ((2 == AvatarInfo.mWeapon))
                                    {
                                        c_01 = UnityEngine.Random.Range(1, 3 + 1);
                                        if ((1 == c_01))
                                        {
                                            g_action_info.mIndex = 20;
                                        }
                                        else if (2 == c_01)
                                        {
                                            g_action_info.mIndex = 21;
                                        }
                                        else
                                        {
                                            g_action_info.mIndex = 22;
                                        }
                                    }
                                    else
                                    {
                                        c_01 = UnityEngine.Random.Range(1, 3 + 1);
                                        if ((1 == c_01))
                                        {
                                            g_action_info.mIndex = 24;
                                        }
                                        else if (2 == c_01)
                                        {
                                            g_action_info.mIndex = 25;
                                        }
                                        else
                                        {
                                            g_action_info.mIndex = 26;
                                        }
                                    }
                                    g_action_info.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
                                    g_action_info.mCoord_1 = new float[3];
                                    g_action_info.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                                    g_action_info.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                                    g_action_info.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                                    g_action_info.mCoord_2 = new float[3];
                                    g_action_info.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                                    g_action_info.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                                    g_action_info.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                                    g_action_info.mSpeed = 0.0f;
                                    g_action_info.mSkillIndex = 0;
                                    g_action_info.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
                                    g_action_info.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
                                    g_action_info.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;
                                    if (false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(g_action_info.mIndex, g_action_info.mFront, g_action_info.mCoord_1[0], g_action_info.mCoord_1[1], g_action_info.mCoord_1[2], g_action_info.mCoord_2[0], g_action_info.mCoord_2[1], g_action_info.mCoord_2[2], g_action_info.mSpeed, g_action_info.mSkillIndex, g_action_info.mTargetObjectSort, g_action_info.mTargetObjectServerIndex, g_action_info.mTargetObjectUniqueNumber))
                                    {
                                        return;
                                    }
                                }
                            }

                            // Returns so the monster target is kept.
                            return;

                        // Item target. An item counts only if its slot is valid,
                        // CHECK_PICK_POSSIBLE passes and CHECK_INVENTORY_SPACE accepts its
                        // mITEM_FACTOR.
                        case 4:
                            for (c_01 = 0; c_01 < 100; c_01++)
                            {
                                if (false == inGameManager.Items[c_01].mValidState)
                                {
                                    continue;
                                }
                                if (false == inGameManager.Items[c_01].CHECK_PICK_POSSIBLE())
                                {
                                    continue;
                                }
                                if (false == CHECK_INVENTORY_SPACE(inGameManager.Items[c_01].ItemInfo.mITEM_FACTOR))
                                {
                                    continue;
                                }
                                if ((AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == inGameManager.Items[c_01].ObjectIndex) && (AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == inGameManager.Items[c_01].UniqueNumber))
                                {
                                    break;
                                }
                            }
                            // An item that is gone, cannot be picked up or has no inventory room
                            // drops the target.
                            if (c_01 == 100)
                            {
                                break;
                            }

                            coord_02 = inGameManager.Items[c_01].GetCoord1();

                            // A blocked straight line to the item drops the target.
                            if (false == S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(GetCoord1(), coord_02))
                            {
                                break;
                            }

                            // The pickup range is 1.0 unit in 3D. At 1.3 units a move is sent; at
                            // 0.8 units the pickup action is sent.
                            if (Vector3.Distance(GetCoord1(), coord_02) > 1.0f)
                            {
                                G_ACTION_INFO g_action_info = new G_ACTION_INFO();
                                // Item approaches use the same weapon-based move index as combat
                                // approaches.
                                g_action_info.mIndex = 7 + (AvatarInfo.mWeapon - 1);
                                g_action_info.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
                                g_action_info.mCoord_1 = new float[3];
                                g_action_info.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                                g_action_info.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                                g_action_info.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                                g_action_info.mCoord_2 = new float[3];
                                g_action_info.mCoord_2[0] = coord_02.x;
                                g_action_info.mCoord_2[1] = coord_02.y;
                                g_action_info.mCoord_2[2] = coord_02.z;
                                g_action_info.mSpeed = 5.0f * (1.0f + AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f);
                                // The skill index is always 0 for item approaches, so no attack
                                // follows on arrival.
                                g_action_info.mSkillIndex = 0;
                                g_action_info.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
                                g_action_info.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
                                g_action_info.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;
                                if (false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(g_action_info.mIndex, g_action_info.mFront, g_action_info.mCoord_1[0], g_action_info.mCoord_1[1], g_action_info.mCoord_1[2], g_action_info.mCoord_2[0], g_action_info.mCoord_2[1], g_action_info.mCoord_2[2], g_action_info.mSpeed, g_action_info.mSkillIndex, g_action_info.mTargetObjectSort, g_action_info.mTargetObjectServerIndex, g_action_info.mTargetObjectUniqueNumber))
                                {
                                    return;
                                }
                                AvatarInfo.mG_ACTION_INFO.Assign(g_action_info);

                                PLAY_MOTION(false, false, true, false, false);

                                // Moving toward an item also ends auto-move.
                                if (0 == ClientIndex) { s01GlobalObj.mAUTO_MOVE_STATE = false; }
                            }
                            else
                            {
                                // Within range, action 39 is sent in place, with speed 0, both
                                // coordinates at the current position and the target fields kept.
                                G_ACTION_INFO g_action_info = new G_ACTION_INFO();
                                g_action_info.mIndex = 39;
                                g_action_info.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
                                g_action_info.mCoord_1 = new float[3];
                                g_action_info.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                                g_action_info.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                                g_action_info.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                                g_action_info.mCoord_2 = new float[3];
                                g_action_info.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                                g_action_info.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                                g_action_info.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                                g_action_info.mSpeed = 0.0f;
                                g_action_info.mSkillIndex = 0;
                                g_action_info.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
                                g_action_info.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
                                g_action_info.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;
                                if (false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(g_action_info.mIndex, g_action_info.mFront, g_action_info.mCoord_1[0], g_action_info.mCoord_1[1], g_action_info.mCoord_1[2], g_action_info.mCoord_2[0], g_action_info.mCoord_2[1], g_action_info.mCoord_2[2], g_action_info.mSpeed, g_action_info.mSkillIndex, g_action_info.mTargetObjectSort, g_action_info.mTargetObjectServerIndex, g_action_info.mTargetObjectUniqueNumber))
                                {
                                    return;
                                }
                            }

                            // Returns so the item target survives.
                            return;

                        // An unrecognised target sort falls straight through to the reset.
                        default:
                            break;
                    }

                    // Common reset for every dropped target. It clears the skill and the three
                    // target fields, so the next call takes the no-target branch.
                    AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
                    AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                    AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                    AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
                }
            }
        }
    }
    #endregion
}
