/*
 * Runs the guild shop tab, which shows the shop step, the points still needed for the next step,
 * the step's remaining time and the avatar's contribution points. While enabled it listens for
 * shop update, item click, buy result, guild search info and shop refresh messages. Each
 * successful path ends in UpdateUI, which also tells the scroll view to redraw its items. A
 * successful purchase closes the buy popup and requests the current guild's info.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGuildShopTab : MonoBehaviour
{ 
    public UIGuildShopBuyPopup BuyPopup;
    public UIGuildShopScrollView GuildShopScrollView;

    public UILabel GuildShopLevelLabel; //상점 단계 레이블
    public UILabel ActivityLabel;       //상점 기여도 레이블

    public List<SHOP_SILVER_FACTOR> ListGuildShopItem;

    /// <summary>
    /// Points needed for each shop step, looked up by the current step against the guild's
    /// mScore[1]; the step must stay between 0 and 5 for the lookup.
    /// </summary>
    int[] shopStepPointArr = { 500, 1000, 1500, 2000, 2500, 4900 };

    int GuildShopStep = 0;
    int GuildShopMaxLevel = 0;

    public int GuildActivityValue = 0;

    private void OnEnable()
    {
        BroadCastMessenger.AddListener((int)ServerMsg.SC_GUILD_SHOP_UPDATE, SetGuildShopInfo);
        BroadCastMessenger<int, int, int, bool, UIAtlas>.AddListener((int)eINTERFACE.BUY_GUILDSHOPITEM, OnClickBuyItem);
        BroadCastMessenger<int, int>.AddListener((int)ServerMsg.SC_GUILD_BUYITEM, ServerBuySuccess);
        BroadCastMessenger<G_GUILD_INFO>.AddListener((int)ServerMsg.SC_GUILD_SEARCH_INFO, Search_GuildSearchInfo);
        BroadCastMessenger<int, int>.AddListener((int)ServerMsg.SC_GUILD_SHOP_REFRESH, ServerUpdate);
    }

    private void OnDisable()
    {
        BroadCastMessenger.RemoveListener((int)ServerMsg.SC_GUILD_SHOP_UPDATE, SetGuildShopInfo);
        BroadCastMessenger<int, int, int, bool, UIAtlas>.RemoveListener((int)eINTERFACE.BUY_GUILDSHOPITEM, OnClickBuyItem);
        BroadCastMessenger<int, int>.RemoveListener((int)ServerMsg.SC_GUILD_BUYITEM, ServerBuySuccess);
        BroadCastMessenger<G_GUILD_INFO>.RemoveListener((int)ServerMsg.SC_GUILD_SEARCH_INFO, Search_GuildSearchInfo);
        BroadCastMessenger<int, int>.RemoveListener((int)ServerMsg.SC_GUILD_SHOP_REFRESH, ServerUpdate);
    }

    public void ActivateUI()
    {
        gameObject.SetActive(true);
        SetGuildShopInfo();
    }

    void SetGuildShopInfo()
    {
        GuildShopStep = S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mShopStep;

        // The top step is fixed at 4.
        GuildShopMaxLevel = 4;

        UpdateUI();
    }

    void UpdateUI()
    {
        // Capped at the top step: step 2 gives 3, and steps 3 and 4 both give 4.
        int nextLevel = GuildShopMaxLevel <= (GuildShopStep + 1) ? GuildShopMaxLevel : GuildShopStep + 1;

        //상점 오픈, 등록된 상점 리스트 보여줌

        GuildShopScrollView.SetGuildShopItemInfo();

        //상점 레벨 유지 시간
        int remainTime = S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mShopTime;
        System.TimeSpan sTime = UtilitySetting.SetRemainTime(remainTime);
        // Formats the time as two-digit day:hour:minute, so 1 day 3 hours 7 minutes becomes
        // 01:03:07. Negative parts from an expired time are shown as 00.
        string strRemainTime_Day = string.Format("{0}", sTime.Days.ToString("00"));

        if (sTime.Days <= 0) { strRemainTime_Day = "00"; }

        string strRemainTime_Hour = string.Format("{0}", sTime.Hours.ToString("00"));
        if ((sTime.Hours <= 0) && (sTime.Days <= 0)) { strRemainTime_Hour = "00"; }

        string strRemainTime_Min = string.Format("{0}", sTime.Minutes.ToString("00"));
        if (sTime.Minutes < 0) { strRemainTime_Min = "00"; }

        // Example: step 1 with a score of 700 needs 1000 - 700 = 300. A score of 1200 gives a
        // negative value, which is clamped to 0.
        int needPoint = shopStepPointArr[GuildShopStep] - S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mScore[1];
        needPoint = needPoint <= 0 ? 0 : needPoint;
        GuildShopLevelLabel.text = string.Format("현재 문파상점 {0}단계 > [F9E06DFF]다음 문파상점 {1}단계[-](확장 시 필요한  기여도 {2})",
                                                GuildShopStep.ToString(), nextLevel.ToString(), needPoint.ToString());

        // The remaining-time line is added only from step 1 upward. At the top step, the whole
        // text is replaced by the maximum-step message.
        if (GuildShopStep > 0)
        {
            GuildShopLevelLabel.text += string.Format("\n문파상점 단계 유지 시간: {0}:{1}:{2}", strRemainTime_Day, strRemainTime_Hour, strRemainTime_Min);
        }

        if (GuildShopStep == GuildShopMaxLevel)
        {
            GuildShopLevelLabel.text = string.Format("현재 문파상점 {0}단계, 최대 레벨입니다.\n문파상점 단계 유지 시간 : {1}:{2}:{3}",
                                                     GuildShopStep.ToString(),
                                                     strRemainTime_Day, strRemainTime_Hour, strRemainTime_Min);
        }

        int rp = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mContributionPoint;
        ActivityLabel.text = rp.ToString("n0");
    }

    public void OnClickBuyItem(int index, int itemIndex, int amount, bool isImpossibleBuy, UIAtlas atlas)
    {
        if (isImpossibleBuy) { return; }
        BuyPopup.OpenBuyPopup(index, itemIndex, atlas);
    }

    public void ServerBuySuccess(int result, int itemIdx)
    {
        if (result == 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("아이템 구매 성공!");
            BuyPopup.gameObject.SetActive(false);

            UpdateUI();
            // Requests the current guild's info after a successful purchase; any
            // SC_GUILD_SEARCH_INFO message that arrives calls UpdateUI again.
            S02_NETWORK_OBJECT.Instance.T_GUILD_SEARCH(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mGuildName, 1, 0);
        }
        else
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("아이템 구매에 실패하였습니다. 잠시 후 다시 시도 해주세요.");
        }
    }

    public void ServerUpdate(int result, int itemIdx)
    {
        if (result == 0)
        {
            UpdateUI();
        }
        else
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("문파상점 갱신에 실패하였습니다. 잠시 후 다시 시도 해주세요.");
        }
    }
    void Search_GuildSearchInfo(G_GUILD_INFO info)
    {
        UpdateUI();
    }

    /// <summary>
    /// Requests the current guild's info with the same arguments as after a successful purchase.
    /// </summary>
    public void GuildRemainTimeEnd()
    {
        S02_NETWORK_OBJECT.Instance.T_GUILD_SEARCH(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mGuildName, 1, 0);
    }
}
