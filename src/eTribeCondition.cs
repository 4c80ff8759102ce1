/// <summary>
/// Tribe info of a skill; Null means no tribe condition. The conditions start at 2 (tribes 2..4,
/// weapons 2..10, UtilitySetting.FindCurrCharacterSkillTribeCondition), and the weapon skill list
/// takes 1 as any.
/// </summary>
public enum eTribeCondition
{
    Null = 1,
}
