/*
 * Holds the label and sprite widget references for one ranking row.
 */
using UnityEngine;
using LitJson;

public class UIRankingItem : MonoBehaviour
{
    public UILabel LBRanking;
    public UISprite USGuildIcon;
    public UILabel LBGuildName;
    public UILabel LBRankingPoint;
}
