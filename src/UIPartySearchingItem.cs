/*
 * Fills one row of the party search list with the item-distribution rule, members received against
 * capacity, and one slot per member showing name, level and a leader or member icon. Clicking
 * sends a join request for the party name stored by Initialize, so Initialize must run before a
 * click.
 */
using UnityEngine;

public class UIPartySearchingItem : MonoBehaviour
{
    private string currPartyName;
    private int currPartyMaxNum;
    private int currItemIndex;

    public UILabel partyDescLabel;
    public UILabel partyMemberCntLabel;
    public GameObject[] MemberObj;
    public UILabel[] Name;
    public UILabel[] Level;
    public UISprite[] Icon;

    public void Initialize(int index, C_PartyInfo partyInfo)
    {
        // Hides every member slot first; slots are then shown in MemberList order, so slots left
        // over from a previous party stay hidden.
        reset();

        currItemIndex = index;
        currPartyName = partyInfo.PartyInfo.mPartyName;
        currPartyMaxNum = partyInfo.PartyInfo.mMemberNum;

        setPartyInfoLabel(partyInfo);

        for (int i = 0; i < partyInfo.MemberList.Count; i++)
        {
            setPartyMemberData(i, partyInfo.MemberList[i]);
        }
    }

    public void Reset()
    {
        reset();
    }
  
    public void OnClickPartyEnter()
    {
        Debug.Log("!!!!! 파티 참여 " + currPartyName);

        S02_NETWORK_OBJECT.Instance.T_PARTY_ENTER(currPartyName);
    }

    #region private
    private void initialize()
    {
        reset();
    }

    private void setPartyMemberData(int index, C_PartyMemberInfo memberInfo)
    {
        MemberObj[index].SetActive(true);

        Name[index].text = memberInfo.tMemberName;
        Level[index].text = string.Format("{0}{1}", memberInfo.tLevel, UtilitySetting.GetAvatarLevelDesc(memberInfo.tLevel));

        // 파티장
        if(memberInfo.IsPartyOwner)
        {
            Icon[index].spriteName = "UI_ICON_GROUP_KING";
        }
        else
        {
            Icon[index].spriteName = "UI_ICON_GROUP";
        }

        Icon[index].MakePixelPerfect();
    }

    private void setPartyInfoLabel(C_PartyInfo info)
    {
        if (null != partyDescLabel)
        {
            // mItemRule above 1 shows random distribution; 0 or 1 shows sequential.
            partyDescLabel.text = string.Format("아이템분배 : {0}", info.PartyInfo.mItemRule > 1 ? "랜덤" : "순차");
        }

        if (null != partyMemberCntLabel)
        {
            // The count is the member records received, not the filled slots of the party record:
            // 2 records against capacity 4 shows "2/4".
            UtilitySetting.SET_LABEL(partyMemberCntLabel, string.Format("{0}/{1}", info.MemberList.Count, currPartyMaxNum), Color.white);
        }
    }

    private void reset()
    {
        for (int i = 0; i < MemberObj.Length; i++)
        {
            MemberObj[i].SetActive(false);
        }
    }
    #endregion
}
