/// <summary>
/// Kind of a quest reward as the quest window reads it (same column as QuestRewardType).
/// </summary>
public enum E_ITEM_TYPE
{
    CASH = 1,
    ITEM = 2,
}
