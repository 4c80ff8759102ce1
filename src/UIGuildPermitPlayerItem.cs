using UnityEngine;
using System.Linq;

public class UIGuildPermitPlayerItem : MonoBehaviour
{
    public UISprite Sp_TribeIcon;
    public UILabel Lb_CharName;
    public UILabel Lb_Lv;

    private string nickname = null;

    /// <summary>
    /// The nickname is stored before the empty check, so the click handlers see an empty name for a
    /// hidden row.
    /// </summary>
    public void SetItem(string name, int lv)
    {
        nickname = name;

        if(name == string.Empty)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);
        // The tribe icon comes from the current avatar, not from the applicant.
        Sp_TribeIcon.spriteName = UtilitySetting.Get_TribeSpriteName(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]);
        Lb_CharName.text = name;
        Lb_Lv.text = string.Format("{0}성", lv);
    }

    public void OnClick_OK()
    {
        G_GUILD_INFO temp = S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO;

        int markCount = UtilitySetting.GUILD_DAN_MEMBERAMOUNT;

        // The member cap depends on guild grade: grade 1 and 2 have their own caps, and any other
        // grade uses the third cap.
        if(temp.mGrade == 1)
        {
            markCount = UtilitySetting.GUILD_DAN_MEMBERAMOUNT;
        }
        else if(temp.mGrade == 2)
        {
            markCount = UtilitySetting.GUILD_HOE_MEMBERAMOUNT;
        }
        else
        {
            markCount = UtilitySetting.GUILD_MOON_MEMBERAMOUNT;
        }

        // The member count skips empty names, since the member array keeps empty slots.
        if(temp.mMemberName.Count(x => x != string.Empty) == markCount)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("문파 인원이 가득차 더 이상 가입신청을 수락 할 수 없습니다.");
            return;
        }
        else
        {
            // The request is accepted only if the name is still in the pending list, so a request
            // cancelled by the applicant is caught here and the list is refreshed.
            if (temp.mPermitNameInfo.Count(x => x == nickname) == 0)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("가입 신청 취소한 플레이어입니다.");
                BroadCastMessenger.Broadcast((int)eMESSAGE.REFRESH_USER_GUILDPERMITCHECK);
                return;
            }

            if (!S02_NETWORK_OBJECT.Instance.T_GUILD_PERMIT_ANSWER(nickname, 1))
            {
                return;
            }
        }
        
    }

    public void OnClick_Refuse()
    {
        // Refusing needs exactly one pending entry for the name; zero or duplicate entries are
        // both treated as a cancelled request.
        if (S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mPermitNameInfo.Count(x => x == nickname) != 1)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("가입 신청 취소 한 플레이어입니다.");
            BroadCastMessenger.Broadcast((int)eMESSAGE.REFRESH_USER_GUILDPERMITCHECK);
            return;
        }

        if (!S02_NETWORK_OBJECT.Instance.T_GUILD_PERMIT_ANSWER(nickname, 2))
        {
            return;
        }
    }
}
