/*
 * Contribution donation panel. A calculator fills ContributionLabel with an amount capped at the
 * avatar's contribution points, and the request button validates that amount and sends it as a
 * guild safe deposit.
 */
using UnityEngine;

public class UIGuild_Contribution : MonoBehaviour
{
    public UILabel ActivityLabel;
    public UILabel ContributionLabel;
    public UICalculator Calculator;
    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
        // Reset runs only when hiding, so the amount and calculator cap are fresh for the next
        // open; the points label updates in both cases.
        if (active == false)
            Reset();
        int Activity = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mContributionPoint;
        ActivityLabel.text = Activity.ToString("n0");
    }
    public void OnClick_ContributionRequest()
    {
        // The label text is the source of the amount, so it must hold a plain integer such as the
        // "0" that Reset writes.
        int value = int.Parse(ContributionLabel.text);
        int myMoney = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mContributionPoint;
        // Zero or negative amounts, and amounts above the current points, are rejected before any
        // request.
        if (value <= 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("기여도가 부족합니다.");
            return;
        }
        else if (value > myMoney)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("가지고 있는 기여도가 부족합니다.");
            return;
        }
        // A true result ends here; false falls through to the retry error.
        if (S02_NETWORK_OBJECT.Instance.T_GUILD_SAFE_MONEY((int)NETWORK_ENUM_2.GUILD_2, value) == true)
            return;

        S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("네트워크 통신 중 에러가 발생했습니다. 다시 시도해주세요.", Color.red);
    }
    public void Reset()
    {
        ContributionLabel.text = "0";
        Calculator.Reset();
        int Contribution = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mContributionPoint;
        Calculator.SetMaxValue(Contribution);
    }
}
