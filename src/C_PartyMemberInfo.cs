using UnityEngine;

/// <summary>
/// One party member's details as the member-info packet gives them. A struct whose fields are all
/// set one by one by UIPartyMatching, so no field may be added without setting it there.
/// </summary>
public struct C_PartyMemberInfo
{
    public string tPartyName;
    public string tMemberName;
    public int tTribe_1;
    public int tTribe_2;
    public int tLevel;
    public int tZoneNumber;
    public Vector3 Pos;
    public int tLifeInfo_1;
    public int tLifeInfo_2;
    public bool IsPartyOwner;   // 파티 이름과 멤버 이름이 같으면 리더
}
