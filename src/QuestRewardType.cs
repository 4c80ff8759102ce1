/// <summary>
/// Kind of a quest reward (first column of QUEST_DATA.mReward); 0 is none, 1 gold, which the
/// reward slot does not show.
/// </summary>
public enum QuestRewardType
{
    RT_ADENA = 1,
    RT_ITEM = 2,
    RT_GP = 3,
    RT_EXP = 4,
}
