using UnityEngine;

/// <summary>
/// One row of the level or combat ranking list.
/// </summary>
public class LevelCombatRankInfo
{
    public int Tribe_1;           // 소속주 종족 
    public int Tribe_2;           // 거주구 종족
    public string GuildName;    // 길드 이름
    public string NickName;     // 캐릭터 이름
    public int Point;           // 점수
}
