using System.Collections.Generic;

/// <summary>
/// A party seen by the party screens: its record from the server and the members whose details
/// have arrived. A class, so an entry taken from a list is changed in place.
/// </summary>
public class C_PartyInfo
{
    public G_PARTY_INFO PartyInfo;
    public List<C_PartyMemberInfo> MemberList = new List<C_PartyMemberInfo>();
}
