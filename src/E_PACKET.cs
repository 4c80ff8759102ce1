/// <summary>
/// Request ids the T_ functions write first. They run 1..13 in the order of the senders; the
/// literal ids that follow start at 15. 14 asks the locate server for the server list.
/// Not public: the server stand-in compiles this same file, and the tests see both assemblies.
/// </summary>
enum E_PACKET
{
    CG_LOGIN = 1,
    CG_CREATE_AVATAR,
    CG_REMOVE_AVATAR,
    CG_ZONE_LOAD_1,
    CG_ZONE_LOAD_2,
    CG_ZONE_G_ACTION_INFO_1,
    CG_ZONE_G_ACTION_INFO_2,
    CG_ZONE_COORD,
    CG_ZONE_HIT,
    CG_ZONE_REVIVE,
    CG_USE_STAT_POINT,
    CG_USE_SKILL_POINT,
    CG_OUTLAW_STATE,
    CL_LOCATE,
}
