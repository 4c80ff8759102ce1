/*
 * Guild creation form. Players pick an emblem from a scroll view, whose icon clicks arrive as
 * GUILD_CLICK_GUILDICON broadcasts, tint it through a color picker and type a name.
 * OnClick_CreateButton trims the name, then checks funds, emptiness, encoded length, listed
 * characters and the bad-word list in that order, stopping at the first failure with a message. A
 * name that passes is sent to the network object with the emblem index and packed color.
 */
using UnityEngine;

public class UIGuildCreate : MonoBehaviour
{
    private UIGuildJoinCreate ownerPage;
    //----------------------------------컬러선택------------------------------
    public GameObject Obj_SelectColor;
    public TweenPosition TP_ColorWindow;
    public TweenAlpha TA_ColorBG;
    public UISprite Sp_SelectColor;
    //--------------------------------------------------------------------------
    public UISprite Sp_GuildIcon;
    public UISprite Sp_TribeBg;
    public UIInput Input_Name;
    public UILabel Lb_GuildName;
    public UILabel Lb_GuildLimitLv;
    public UILabel Lb_GuildCreateSilver;
    public UIGuildCreateIconScrollview Scrollview;
    /// <summary>
    /// Emblem used if no icon click has arrived yet.
    /// </summary>
    private int markIndex = 1;
    #region UNITY_FUNC
    void OnEnable()
    {
        BroadCastMessenger<int>.AddListener(BroadCastEventType.GUILD_CLICK_GUILDICON, OnClick_GuildIcon);
    }
    void OnDisable()
    {
        BroadCastMessenger<int>.RemoveListener(BroadCastEventType.GUILD_CLICK_GUILDICON, OnClick_GuildIcon);
    }
    #endregion
    public void Init(UIGuildJoinCreate owner)
    {
        ownerPage = owner;
        Scrollview.Initialize();
    }
    public void OnActivateUI()
    {
        // The cost is shown with group separators, so 100000 becomes "100,000" under an English
        // culture.
        Lb_GuildLimitLv.text = string.Format("{0}성 이상", UtilitySetting.GUILD_CREATE_LV);
        Lb_GuildCreateSilver.text = UtilitySetting.GUILD_CREATE_SILVER.ToString("n0");
        Scrollview.Reset();
        Obj_SelectColor.SetActive(false);

        Change_TribeBG();
    }
    public void OnClick_SelectColor()
    {
        Obj_SelectColor.SetActive(true);

        // Rewinding both tweens before enabling them replays the slide and fade every time the
        // picker opens.
        TP_ColorWindow.ResetToBeginning();
        TP_ColorWindow.enabled = true;

        TA_ColorBG.ResetToBeginning();
        TA_ColorBG.enabled = true;
    }
    public void OnValueChange_Color()
    {
        // UIColorPicker.current is the picker firing this callback. The swatch and the emblem
        // preview share its color, and creation reads the swatch.
        Sp_SelectColor.color = UIColorPicker.current.value;
        Sp_GuildIcon.color = UIColorPicker.current.value;
    }
    public void OnClick_CloseSelectColor()
    {
        Obj_SelectColor.SetActive(false);
    }
    public void OnClick_CreateButton()
    {
        //금전적 확인.
        //이름 확인.
        //마크 확인.
        string markName = Input_Name.value;
        // Trimming first means a name of only spaces is caught by the empty check.
        markName = markName.Trim();
        // Funds are checked before the name, so a player short on silver sees no name errors.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney < UtilitySetting.GUILD_CREATE_SILVER)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("문파 생성 비용이 부족합니다.", Color.white);
            return;
        }
        if (markName == string.Empty)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("생성할 문파 이름을 입력하세요.", Color.white);
            return;
        }
        else if (IsLength(markName))
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("문파명은 한글 6자, 영어 12자까지 가능합니다.", Color.white);
            return;
        }
        else
        {
            if (CheckMarkName(markName))
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("특수문자를 사용할 수 없습니다.", Color.white);
                return;
            }

            if (S03_DATA_OBJECT.Instance.CheckBadLANGUAGE((markName)) == true)
            { S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("비속어를 사용할 수 없습니다.", Color.white); return; }
        }
        // Packs RGB into decimal groups of three digits: (255, 128, 0) gives 255128000, and the
        // maximum 255255255 fits in an int. Alpha is dropped.
        Color32 clr32 = (Color32)Sp_SelectColor.color;
        int color = (clr32.r) * 1000000 + (clr32.g) * 1000 + (clr32.b);

        // The returned flag does not change the outcome here, since the method ends either way.
        if (S02_NETWORK_OBJECT.Instance.T_GUILD_CREATE(markName, markIndex, color) == true)
            return;
    }
    public void OnClick_GuildIcon(int iconIndex)
    {
        markIndex = iconIndex;
        if (Sp_GuildIcon != null)
        {
            // D2 pads to two digits, so icon 7 gives "SIMBOL_07_W100X100".
            Sp_GuildIcon.spriteName = string.Format("SIMBOL_{0}_W100X100", iconIndex.ToString("D2"));
        }
    }
    void Change_TribeBG()
    {
        // The background follows the avatar's first tribe entry; any other value leaves the sprite
        // unchanged.
        switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])
        {
            case (int)eTRIBE_TYPE.TRIBE_1:
                Sp_TribeBg.spriteName = "UI_ICON_AMBLEM_BLUE"; break;
            case (int)eTRIBE_TYPE.TRIBE_2:
                Sp_TribeBg.spriteName = "UI_ICON_AMBLEM_PURPLE"; break;
            case (int)eTRIBE_TYPE.TRIBE_3:
                Sp_TribeBg.spriteName = "UI_ICON_AMBLEM_RED"; break;
        }
    }
    bool CheckMarkName(string name)
    {
        // Returns true as soon as the name contains any one character from this set.
        char[] data = "[~!@\\#$%^&*\\()\\=+|\\\\/:;?\"<>' ],".ToCharArray();
        for (int i = 0; i < data.Length; i++)
        {
            if (name.Contains(data[i].ToString()))
            {
                return true;
            }
        }
        return false;
    }
    bool IsLength(string name)
    {
        // Counts EUC-KR bytes, where Hangul syllables take 2 bytes and ASCII takes 1. The 12-byte
        // limit therefore allows 6 Hangul or 12 Latin letters, and 4 Hangul plus 4 Latin (12
        // bytes) also passes. The method returns true when the name is too long.
        int strLength = System.Text.Encoding.GetEncoding("euc-kr").GetByteCount(name.ToCharArray());
        if (strLength > 12)
            return true;
        else
            return false;
    }
}
