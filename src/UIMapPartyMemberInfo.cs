using UnityEngine;

/// <summary>
/// Map panel listing party members; requests member data from the server and rebuilds the list.
/// </summary>
public class UIMapPartyMemberInfo : MonoBehaviour
{
    public UIMapPartyMemberScrollView scrollView = null;

    /// <summary>
    /// Initialize this instance.
    /// </summary>
    public void Initialize()
    {
        reset();
    }

    /// <summary>
    /// Reset this instance.
    /// </summary>
    public void Reset()
    {
        reset();
    }

    /// <summary>
    /// Refreshes the list when the data belongs to the current party.
    /// </summary>
    /// <param name="partyName">Party name.</param>
    /// <param name="partyMemberName">Party member name.</param>
    /// <param name="tribeIndex_1">Tribe index_1.</param>
    /// <param name="tribeIndex_2">Tribe index_2.</param>
    /// <param name="partyMemberLv">Party member lv.</param>
    /// <param name="zoneNumber">Zone number.</param>
    /// <param name="partyMemberPos">Party member position.</param>
    public void AddPartyMemberData(string partyName, string partyMemberName, int tribeIndex_1, int tribeIndex_2, int partyMemberLv, int zoneNumber, Vector3 partyMemberPos)
    {
        // Data for another party is ignored; only the current party refreshes the list.
        if (false == S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mPartyName.Equals(partyName))
            return;

        if (null != scrollView)
            scrollView.Reset();
    }

    /// <summary>
    /// Sets the active.
    /// </summary>
    /// <param name="isActive">If set to <c>true</c> is active.</param>
    public void SetActive(bool isActive)
    {
        setActive(isActive);
    }

    /// <summary>
    /// Initialize this instance.
    /// </summary>
    private void initialize()
    {
        reset();
    }

    /// <summary>
    /// Sets the active.
    /// </summary>
    /// <param name="isActive">If set to <c>true</c> is active.</param>
    private void setActive(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
    }

    /// <summary>
    /// Reset this instance.
    /// </summary>
    private void reset()
    {
        // The server is asked for members only when the avatar has a party name.
        if (false == string.IsNullOrEmpty(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName))
        {
            // 파티원들 데이터 가져오기!
            S02_NETWORK_OBJECT.Instance.T_PARTY_MEMBER();
        }

        // The scroll view is rebound on every reset, which also rebuilds its list.
        if (null != scrollView)
        { scrollView.Initialize(this); }
    }
}
