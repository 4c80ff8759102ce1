/*
 * A single channel button in a channel list. SetChannelData stores a 1-based channel number and
 * sets up the name label, the collider and the selection sprite. A click runs a chain of guard
 * checks before it arms the change cooldown and sends T_ZONE_1. Each check shows a message and
 * returns. Every frame, Update redraws channel 6 only. In zones 50–64 it shows a plain numbered
 * label; elsewhere it shows a "peace channel" label with an mm:ss countdown of the avatar's
 * mPeaceChannelTime.
 */
using UnityEngine;

public class UIChannelState : MonoBehaviour
{
    public UILabel          ChannelNameLabel;
    public UILabel          ChannelStateLabel;
    public UISprite         ChannelSelectSpr;
    public BoxCollider      ChannelActiveCollider;

    /// <summary>
    /// One-based channel number (index + 1), compared with mCHANNEL_NUMBER and sent to T_ZONE_1. It
    /// stays 0 until SetChannelData runs, so UpdateChannelState does nothing before then.
    /// </summary>
    private int             currChannelIndex;
    /// <summary>
    /// Last mPeaceChannelTime that was drawn outside zones 50–64. Labels are rebuilt only when the
    /// live value differs from it, not on every frame.
    /// </summary>
    private int             peaceChannelEnterTime;

    private void Update()
    {
        UpdateChannelState();
    }

    /// <summary>
    /// The index is 0-based, so index 5 becomes channel 6, the peace channel that setChannelName
    /// and UpdateChannelState treat specially.
    /// </summary>
    public void SetChannelData(int index, bool isActive)
    {
        currChannelIndex = index + 1;

        // setChannelName forces the collider and sprite on for channel 6 in zones 50–64. The two
        // calls after it then apply isActive, so for that case the final state is isActive until
        // the next Update turns both on again.
        setChannelName(index, isActive);
        setBoxCollider(isActive);
        setActiveSelectSpr(isActive);
    }

    public void OnClickCurrChannel()
    {
        // The mini map and chat are reset before any check, so they are reset even when the move
        // is then refused.
        if (null != UIInGame.Instance)
        {
            UIInGame.Instance.UIMiniMap.Reset();
        }

        if (null != UIInGame.Instance)
        {
            UIInGame.Instance.UIIngameChat.Reset();
        }

        // 현상금 획득중인 사용자에 대한 체널 이동 제한 메시지 출력.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawPoint > 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(545), Color.red);    //"현상금에 동의하셨을 경우 체널 이동을 할 수 없습니다."
            return;
        }

        //chanel check
        if (S01_GLOBAL_OBJECT.Instance.mCHANNEL_NUMBER == currChannelIndex)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 같은 채널로는 이동 할 수 없습니다.", Color.red);
            return;
        }        

        // Blocks only moves to channel 1, and only while zone 22 reports
        // mTribeOccupationBattleState 2. Moves to other channels from that zone pass this check.
        if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 22 &&  // 용폭진
            S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeOccupationBattleState == 2 && // 진행상태
            currChannelIndex == 1)    // 1채널
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("용폭진 진행중에는 귀향곡에서 채널을 이동할 수 없습니다.", Color.red);
            return;
        }

        // Any zone from 86 to 99 inclusive refuses every channel move.
        if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER >= 86 && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 99)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("규환뇌옥에서는 채널을 이동할 수 없습니다.", Color.red);
            return;
        }

        // Channel 6 is gated only from zones below 50. The avatar needs peace time above 0, and
        // its first tribe must equal the tribe TribeByZoneNumber gives for the zone. From zone 50
        // and above, both checks are skipped.
        if (currChannelIndex == 6 && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER < 50)
        {
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPeaceChannelTime <= 0)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("이용 시간이 부족합니다.(매일 24시 초기화)", Color.red);
                return;
            }

            //타 세력 채널 이동을 만들기전 [자신의 지역이고 평화채널이 아니면 이동불가로 메시지]
            int zoneTribe = UtilitySetting.TribeByZoneNumber(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);

            if ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] != zoneTribe )
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("타세력 지역에서는 평화 채널 이동이 불가능합니다.");
                return;
            }
        }

        // Player 0 is null-checked step by step before its buff table is read. Any positive value
        // in mSkillBuffInfo[11, 0] refuses the move.
        if (null != InGameManager.Instance && InGameManager.Instance.Players != null &&
            null != InGameManager.Instance.Players[0] && InGameManager.Instance.Players[0].mValidState &&
            InGameManager.Instance.Players[0].AvatarInfo.mSkillBuffInfo[11, 0] > 0)
        {
            //무적버프 때문에 체널 이동 못함.
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(565), Color.white);
            return;
        }

        if (UtilitySetting.AVATAR_IS_BATTLE_STATE)
        {
            //전투 중이면서 기능상의 버프가 걸려있으면 채널 이동 못함.
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(566), Color.white);
            return;
        }
        
        // Zones 1, 2 and 3 refuse every move.
        if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 1 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 2 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 3)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 마을에서는 채널을 이동 할 수 없습니다.", Color.red);
            return;
        }

        // 무리한 체널 이동 방지
        if (UtilitySetting.DELTA_CHANNEL_CHANGE_T > 0f)
        {
            // A positive DELTA_CHANNEL_CHANGE_T means an earlier accepted move is still in its
            // cooldown.
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(544), Color.red);    //"이동이 불가능한 상태입니다.");
            return;
        }

        // The cooldown is armed only after every check has passed, so refused clicks never restart
        // it. Once set, the check above refuses further clicks until the value is back at 0 or
        // below.
        UtilitySetting.DELTA_CHANNEL_CHANGE_T = UtilitySetting.LIMIT_CHANNEL_CHNANGE_DELTAY_T;

        // Channel State Active false로 변경
        setActiveSelectSpr(false);

        // Sent last, after the selection sprite is hidden. The first argument is 1 and the second
        // is the 1-based channel number.
        S02_NETWORK_OBJECT.Instance.T_ZONE_1(1, currChannelIndex);
    }

    #region Private Method
    private void setActiveSelectSpr(bool isActive)
    {
        if (null != ChannelSelectSpr)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, ChannelSelectSpr.gameObject);
        }
    }

    /// <summary>
    /// Runs only when ChannelStateLabel exists, yet it also writes ChannelNameLabel. When inactive,
    /// both labels turn gray. When active, mPeaceChannelTime is treated as seconds: 125 gives 125 /
    /// 60 = 2 and 125 % 60 = 5, shown as "(02:05)". D2 pads only up to two digits, so 6000 seconds
    /// shows "(100:00)".
    /// </summary>
    private void setChannelState(bool isActive)
    {
        if (null != ChannelStateLabel)
        {
            if (isActive == false)
            {
                UtilitySetting.SET_LABEL(ChannelNameLabel, "평화 채널", Color.gray);
                UtilitySetting.SET_LABEL(ChannelStateLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(311), Color.gray);     //"매일 24시에 초기화 됩니다.");
            }
            else
            {
                int deltaM = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPeaceChannelTime / 60;
                int deltaS = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPeaceChannelTime % 60;

                UtilitySetting.SET_LABEL(ChannelStateLabel, "(" + string.Format("{0:D2}", deltaM) + ":" + string.Format("{0:D2}", deltaS) + ")", Color.cyan);
            }
        }
    }

    /// <summary>
    /// Called from every Update. It only affects channel 6, so other channel buttons keep whatever
    /// SetChannelData drew.
    /// </summary>
    private void UpdateChannelState()
    {
        if (currChannelIndex != 6) return;

        // In zones 50–64, channel 6 is shown as an ordinary numbered channel, "06". It is forced
        // selectable and visible whatever isActive was. The state label is hidden and the name is
        // centred again. This runs every frame with no change check.
        if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER >= 50 && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 64)
        {
            string ChannelLabel = S03_DATA_OBJECT.Instance.GET_MESSAGE(293);        //채널
            UtilitySetting.SET_LABEL(ChannelNameLabel, ChannelLabel + string.Format("{0:D2}", (6)), Color.white);
            setBoxCollider(true);
            setActiveSelectSpr(true);
            ChannelStateLabel.gameObject.SetActive(false);
            ChannelNameLabel.transform.localPosition = Vector3.zero;
        }
        else
        {
            // Outside zones 50–64, the labels are rebuilt only when the remaining time has
            // changed. The name is lifted 15 units to leave room for the countdown under it.
            if (peaceChannelEnterTime != S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPeaceChannelTime)
            {
                peaceChannelEnterTime = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPeaceChannelTime;

                int deltaM = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPeaceChannelTime / 60;
                int deltaS = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPeaceChannelTime % 60;

                UtilitySetting.SET_LABEL(ChannelStateLabel, "(" + string.Format("{0:D2}", deltaM) + ":" + string.Format("{0:D2}", deltaS) + ")", Color.cyan);
                UtilitySetting.SET_LABEL(ChannelNameLabel, "평화 채널", Color.cyan);

                ChannelStateLabel.gameObject.SetActive(true);
                ChannelNameLabel.transform.localPosition = new Vector3(0f, 15f, 0f);
            }
        }
    }

    /// <summary>
    /// Null-safe toggle of the collider's enabled flag. SetChannelData, setChannelName and
    /// UpdateChannelState all go through it.
    /// </summary>
    private void setBoxCollider(bool isActive)
    {
        if (null != ChannelActiveCollider)
        {
            ChannelActiveCollider.enabled = isActive;
        }
    }

    /// <summary>
    /// Other indices get message 293 plus a two-digit number, e.g. index 2 gives "03". The colour
    /// is white when active and gray otherwise. Index 5 depends on the zone, as in
    /// UpdateChannelState.
    /// </summary>
    private void setChannelName(int index, bool isActive)
    {
        string ChannelLabel = S03_DATA_OBJECT.Instance.GET_MESSAGE(293);        //채널

        if (null != ChannelNameLabel)
        {
            if (index == 5) // 평화 채널
            {
                if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER >= 50 && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 64)
                {
                    UtilitySetting.SET_LABEL(ChannelNameLabel, ChannelLabel + string.Format("{0:D2}", (index + 1)), isActive == true ? Color.white : Color.gray);
                    ChannelStateLabel.gameObject.SetActive(false);
                    ChannelNameLabel.transform.localPosition = Vector3.zero;
                    setBoxCollider(true);
                    setActiveSelectSpr(true);
                }
                else
                {
                    // The name is set cyan first. setChannelState then turns it gray when the
                    // channel is inactive.
                    UtilitySetting.SET_LABEL(ChannelNameLabel, "평화 채널", Color.cyan);
                    setChannelState(isActive);

                    ChannelStateLabel.gameObject.SetActive(true);
                    ChannelNameLabel.transform.localPosition = new Vector3(0f, 15f, 0f);
                }
            }
            else
            {
                UtilitySetting.SET_LABEL(ChannelNameLabel, ChannelLabel + string.Format("{0:D2}", (index + 1)), isActive == true ? Color.white : Color.gray);
            }
        }
    }
    #endregion
}
