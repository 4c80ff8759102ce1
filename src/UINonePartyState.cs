/*
 * Acts as the party panel shown when the player has no party. It turns button clicks into popup
 * requests on a UIPartyCreate child, or into party search and quick-join network calls. Initialize
 * must run first, because reset and the search click both use the owning UIPartyMatching. reset
 * then reloads the party info list from that owner, and GetPartyInfo and GetPartyInfoMaxCnt read
 * that list.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class UINonePartyState : MonoBehaviour {
    public UIPartyCreate partyCreate = null;

    private UIPartyMatching ownerPartyMatch = null;
    /// <summary>
    /// Replaced by the owner's list on each reset, so reads reflect the owner's list as of the last
    /// Initialize or Reset.
    /// </summary>
    private List<C_PartyInfo> partyInfoList = new List<C_PartyInfo>();

    public void Initialize(UIPartyMatching owner)
    {
        ownerPartyMatch = owner;

        initialize();
    }

    public void Reset()
    {
        reset();
    }

    public void OnClickPartyCreate()
    {
        if (null != partyCreate)
        {
            // Main type 0 with owner rights on; UIPartyCreate closes any open popup first.
            partyCreate.CreatePartyCreatePopup(0, true);
        }
    }

    public void OnClickPartySearch()
    {
        // The owner's party list is re-initialized before the search request is sent.
        ownerPartyMatch.InitPartyInfoList();

        S02_NETWORK_OBJECT.Instance.T_PARTY_SEARCH();
    }

    public void OnClickPartyQuickJoin()
    {
        S02_NETWORK_OBJECT.Instance.T_PARTY_INSERT();
    }

    public void ClosePartyCreatePopup()
    {
        if (null != partyCreate)
        {
            partyCreate.ClosePartyCreatePopup();
        }
    }

    public void SetPopupOpenPartyLists(List<C_PartyInfo> pratyInfo = null)
    {
        if (null != partyCreate)
        {
            partyCreate.CreatePartyListPopup(pratyInfo);
        }
    }

    public C_PartyInfo GetPartyInfo(int index)
    {
        if (null == partyInfoList)
        {
            return null;
        }

        // Any index outside 0..Count-1 yields null, e.g. index 3 on a three-entry list.
        if (index < 0)
        {
            return null;
        }

        if (index >= partyInfoList.Count)
        {
            return null;
        }

        return partyInfoList[index];
    }

    public int GetPartyInfoMaxCnt()
    {
        if (null == partyInfoList)
        {
            return 0;
        }

        return partyInfoList.Count;
    }

    public void SetActive(bool isActive)
    {
        setActive(isActive);
    }

    private void initialize()
    {
        reset();
    }

    private void setActive(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
    }

    private void reset()
    {
        if (null != partyCreate)
        {
            partyCreate.Initialize();
        }

        partyInfoList = ownerPartyMatch.GetPartyInfoList();
    }
}
