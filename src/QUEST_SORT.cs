/// <summary>
/// Quest type held in mQuestInfo[2].
/// </summary>
public enum QUEST_SORT
{
    VISIT = 5,
}
