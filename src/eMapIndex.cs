/// <summary>
/// Zone numbers of each tribe's fields: village fields 4-6, 7-9 and 10-12, boss fields 13-15,
/// 16-18 and 19-21, and the shared zone 22.
/// </summary>
public enum eMapIndex
{
    BangRangRe = 4,
    GyungCheon = 7,
    YunHwa = 10,
    BangRangReTribe = 13,
    GyungCheonTribe = 16,
    YunHwaTribe = 19,
    KwonHWaa = 22,
}
