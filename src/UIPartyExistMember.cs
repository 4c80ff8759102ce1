using UnityEngine;

/// <summary>
/// Root of a party row's filled-member look; UIPartyUserItem shows it for a member and hides it
/// for an empty slot, and hands itself over on Initialize.
/// </summary>
public class UIPartyExistMember : MonoBehaviour
{
    private UIPartyUserItem ownerItem;

    public void Initialize(UIPartyUserItem owner)
    {
        ownerItem = owner;
    }
}
