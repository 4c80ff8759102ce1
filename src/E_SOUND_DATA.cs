/// <summary>
/// Extra sound numbers of the enhance and trade screens.
/// </summary>
public enum E_SOUND_DATA
{
    TabOn = 3,
    Reinforcement_Success_01 = 410,
    Reinforcement_Success_02 = 411,
    Reinforcement_Success_03 = 412,
    Reinforcement_Fail_01 = 413,
}
