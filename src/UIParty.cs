/*
 * Sets up the party window of the play scene. On Initialize it registers the object with the play
 * scene, fills the static labels from the message table and then runs the base UIObj setup. reset
 * fixes the member count at 3 and marks the player as party owner before any labelling, since the
 * leave-button text and the member-count label read those two fields. loadFriendsList can fill
 * PartyListRootTransform with one row prefab per counted member, built from sample values derived
 * from each row index.
 */
using System.Text;
using UnityEngine;

public class UIParty : UIObj
{
    public UILabel MenuLabel = null;                      // 메뉴 라벨
    public UILabel BtnPartyDeleteLabel = null;            // 파티 탈퇴 버튼
    public UILabel BtnPartyTalkLabel = null;              // 파티원  버튼 (귓속말 보내기)
    public UILabel CurrPartyCntLabel = null;              // 현재 파티원 몇 명인지
    public UILabel PartyNickNameLabel = null;             // 파티원 닉네임 
    public UILabel PartyCurrZoneLabel = null;             // 진입 가능한 존 
    public UILabel PartyGuildNameLabel = null;            // 길드 이름 

    public Transform PartyListRootTransform = null;       // 파티 목록이 표시되는 영역

    /// <summary>
    /// Chooses between messages 162 and 163 for the leave button, and is passed to each row as type
    /// 1 or 0.
    /// </summary>
    private bool isPartyOwner = false;

    /// <summary>
    /// Number of members shown in the count label and number of rows loadFriendsList creates.
    /// </summary>
    private int tempPartyCnt = 0;

    public override void Initialize(int depth)
    {
        setData(UtilitySetting.E_SCENE_TYPE.PLAY, gameObject);

        // Labels are set before base.Initialize runs.
        initialize();

        base.Initialize(depth);
    }

    public override void DeInitialize()
    {
        base.DeInitialize();
    }

    public override void ActivateUI()
    {
        setactivate(true);

        base.ActivateUI();
    }

    public override void DeActivateUI()
    {
        setactivate(false);

        base.DeActivateUI();
    }

    private void initialize()
    {
        reset();
    }

    private void loadFriendsList()
    {
        string prefabName = string.Empty;

        // In asset bundle mode the prefab is found by bare name; otherwise a folder path is
        // included.
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            prefabName = "Party_FriendsItem";
        }
        else
        {
            prefabName = "PartyFriendsItem/Party_FriendsItem";
        }

        GameObject obj = null;

        for (int i = 0; i < tempPartyCnt; ++i)
        {
            obj = AssetLoad.CreateUIPrefabLoad(prefabName);

            if (null != obj)
            {
                // Position, rotation and scale are reset after parenting so each row sits at the
                // root's origin at unit scale.
                obj.transform.parent = PartyListRootTransform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localRotation = Quaternion.identity;
                obj.transform.localScale = Vector3.one;
                // Row i gets tribe i % 3 + 1, level i + 1, name i + 1, an empty zone and guild
                // letter char 64 + i; for i = 1 that is tribe 2, level 2, name "2" and guild "A".
                obj.GetComponent<UIParty_Friends_Item>().SetPartyData(i % 3 + 1, i + 1, (i + 1).ToString(), string.Empty, ((char)(64 + i)).ToString(), isPartyOwner ? 1 : 0);
            }
        }
    }

    private void friendsNickNameLabel()
    {
        if (null != PartyNickNameLabel)
        {
            UtilitySetting.SET_LABEL(PartyNickNameLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(158), Color.white);
        }
    }

    private void friendsCurrZoneLabel()
    {
        if (null != PartyCurrZoneLabel)
        {
            UtilitySetting.SET_LABEL(PartyCurrZoneLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(159), Color.white);
        }
    }

    private void friendGuildNameLabel()
    {
        if (null != PartyGuildNameLabel)
        {
            UtilitySetting.SET_LABEL(PartyGuildNameLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(160), Color.white);
        }
    }

    private void setCurrFriendCntLabel()
    {
        StringBuilder tempStr = new StringBuilder();
        tempStr.Append(S03_DATA_OBJECT.Instance.GET_MESSAGE(116));
        // The message is used as a format string; with 3 members the placeholders become "3/"
        // followed by LIMIT_PARTY_LIST.
        tempStr.Append(" {0}/{1}");
        
        if (null != CurrPartyCntLabel)
        {
            UtilitySetting.SET_LABEL(CurrPartyCntLabel, string.Format(tempStr.ToString(), tempPartyCnt, UtilitySetting.LIMIT_PARTY_LIST), Color.white);
        }
    }

    private void setBtnFriendWisperLabel()
    {
        if (null != BtnPartyTalkLabel)
        {
            UtilitySetting.SET_LABEL(BtnPartyTalkLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(164), Color.white);
        }
    }

    private void setBtnPartyDeleteLabel()
    {
        if (null != BtnPartyDeleteLabel)
        {
            if (isPartyOwner)
            {
                UtilitySetting.SET_LABEL(BtnPartyDeleteLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(162), Color.white);
            }
            else
            {
                UtilitySetting.SET_LABEL(BtnPartyDeleteLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(163), Color.white);
            }
        }
    }

    private void setMenuLabel()
    {
        if (null != MenuLabel)
        {
            UtilitySetting.SET_LABEL(MenuLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(116), Color.white);
        }
    }

    private void reset()
    {
        // Set before the label calls, which read both fields.
        tempPartyCnt = 3;
        isPartyOwner = true;

        setMenuLabel();
        setBtnPartyDeleteLabel();
        setBtnFriendWisperLabel();
        setCurrFriendCntLabel();
        friendsNickNameLabel();
        friendsCurrZoneLabel();
        friendGuildNameLabel();
    }
}
