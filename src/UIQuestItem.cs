/*
 * Holds Inspector references for one quest row: a title label, two reward name and count label
 * pairs, two reward sprites and a receive button.
 */
using UnityEngine;

public class UIQuestItem : MonoBehaviour
{
    public UILabel LBQuestTitle;
    public UILabel LBRewardName_1;
    public UILabel LBRewardName_2;
    public UILabel LBRewardCount_1;
    public UILabel LBRewardCount_2;
    public UISprite USReward_1;
    public UISprite USReward_2;
    public GameObject ReciveBtn;
}
