using UnityEngine;

/// <summary>
/// One row in the map party list; the icon shows whether the member leads the party.
/// </summary>
public class UIMapPartyMemberItem : MonoBehaviour
{
    public UISprite partyMemberIconSpr = null;
    public UILabel partyMemberNameLabel = null;
    public UILabel partyMemberLvLabel = null;

    /// <summary>
    /// Initialize the specified partyMemberName, partyMemberLv and isPartyKing.
    /// </summary>
    /// <param name="partyMemberName">Party member name.</param>
    /// <param name="partyMemberLv">Party member lv.</param>
    /// <param name="isPartyKing">If set to <c>true</c> is party king.</param>
    public void Initialize(string partyMemberName, int partyMemberLv, bool isPartyKing)
    {
        // The parameters are not applied here; reset currently does nothing, so the labels and
        // icon keep their previous values.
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
    /// Initialize this instance.
    /// </summary>
    private void initialize()
    {
        reset();
    }

    /// <summary>
    /// Sets the party member icon.
    /// </summary>
    /// <param name="isPartyKing">If set to <c>true</c> is party king.</param>
    private void setPartyMemberIcon(bool isPartyKing)
    {
        if (null != partyMemberIconSpr)
        {
            if (isPartyKing)
            {
                partyMemberIconSpr.spriteName = "UI_ICON_GROUP_KING";
            }
            else
            {
                partyMemberIconSpr.spriteName = "UI_ICON_GROUP";
            }
        }
    }

    /// <summary>
    /// Sets the party member name label.
    /// </summary>
    /// <param name="partyMemberName">Party member name.</param>
    private void setPartyMemberNameLabel(string partyMemberName)
    {
        if (null != partyMemberNameLabel)
        {
            UtilitySetting.SET_LABEL(partyMemberNameLabel, partyMemberName, Color.white);
        }
    }

    /// <summary>
    /// Sets the party member lv label.
    /// </summary>
    /// <param name="partyMemberLv">Party member lv.</param>
    private void setPartyMemberLvLabel(int partyMemberLv)
    {
        if (null != partyMemberLvLabel)
        {
            // The level text is the object level string followed by the avatar level description,
            // both built from the same level.
            UtilitySetting.SET_LABEL(partyMemberLvLabel, UtilitySetting.GetObjectLv(partyMemberLv) + UtilitySetting.GetAvatarLevelDesc(partyMemberLv), Color.white);
        }
    }

    /// <summary>
    /// Reset this instance.
    /// </summary>
    private void reset()
    {
    }
}
